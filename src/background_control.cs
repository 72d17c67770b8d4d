using UnityEngine;

/// <summary>
/// The velocity game's background in 3D mode; game_control_full enables it when the race starts.
/// </summary>
public class background_control : MonoBehaviour {
}
