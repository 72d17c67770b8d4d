using UnityEngine;

/// <summary>
/// Says how the velocity board is seen; game_control reads it when a race starts.
/// </summary>
public class ARor2D : MonoBehaviour {

	public MyGameType type;
}
