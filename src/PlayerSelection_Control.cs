using UnityEngine;

/// <summary>
/// The velocity game's character menu; game_control_full hides it when a race starts.
/// </summary>
public class PlayerSelection_Control : MonoBehaviour {

	public bool showMenu;
}
