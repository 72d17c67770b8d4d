using UnityEngine;

/// <summary>
/// Carries the race's rules for the level: the runner's speed (LevelControl keeps it equal to
/// game_rules.speed) and the points of each obstacle; initiate puts them into game_rules when a
/// race starts, and again to give back the speed after a hit.
/// </summary>
public class game_rules_refresh : MonoBehaviour {

	public float speed;
	public float cone1_good, cone1_bad, cone1_hit;
	public float cone2_good, cone2_bad, cone2_hit;
	public float pennant_left_good, pennant_left_bad, pennant_left_hit;
	public float pennant_right_good, pennant_right_bad, pennant_right_hit;
	public float fenceTall_good, fenceTall_bad;
	public float fenceDown_good, fenceDown_bad;

	public void initiate(){
		game_rules.speed = speed;
		game_rules.cone1_good = cone1_good; game_rules.cone1_bad = cone1_bad; game_rules.cone1_hit = cone1_hit;
		game_rules.cone2_good = cone2_good; game_rules.cone2_bad = cone2_bad; game_rules.cone2_hit = cone2_hit;
		game_rules.pennant_left_good = pennant_left_good; game_rules.pennant_left_bad = pennant_left_bad; game_rules.pennant_left_hit = pennant_left_hit;
		game_rules.pennant_right_good = pennant_right_good; game_rules.pennant_right_bad = pennant_right_bad; game_rules.pennant_right_hit = pennant_right_hit;
		game_rules.fenceTall_good = fenceTall_good; game_rules.fenceTall_bad = fenceTall_bad;
		game_rules.fenceDown_good = fenceDown_good; game_rules.fenceDown_bad = fenceDown_bad;
	}
}
