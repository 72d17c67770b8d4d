/*
 * Stores a position and Euler angles as inspector-editable fields.
 */
using UnityEngine;

public class BallAnimationCorrection : MonoBehaviour {

	public Vector3 position;
	public Vector3 eulerAngles;

}
