using UnityEngine;

/// <summary>
/// The runner's contact handler: an obstacle the runner touches reaches the runner and its
/// animation.
/// </summary>
public class collision_control : MonoBehaviour {

	public GameObject gameController;
	public PlayerControlAnimated playerControlAnimated;
	public PlayerControlAnimated_Remote playerControlAnimated_Remote;
	public GameObject soundHolder;
	public PlayerConnectionType playerConnectionType;
}
