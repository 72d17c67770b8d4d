using UnityEngine;

/// <summary>
/// Carries the runner's speed for the level: LevelControl keeps it equal to game_rules.speed, and
/// initiate puts it into game_rules when a race starts.
/// </summary>
public class game_rules_refresh : MonoBehaviour {

	public float speed;

	public void initiate(){
		game_rules.speed = speed;
	}
}
