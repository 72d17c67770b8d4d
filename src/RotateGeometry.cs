/*
 * Spins a transform at a random speed every frame while enabled. The enabled flag is the on/off
 * switch, since Update runs only while it is true.
 */
using UnityEngine;

// Just rotate the geometry

public class RotateGeometry : MonoBehaviour {
	public Transform geometry_to_rotate;
	public Vector3 initial_rotation;
	public Vector2 min_max_speed_per_second;
	Vector3 current_rotation_per_second;
	
	/// <summary>
	/// Starts off, so nothing turns until StartRotation.
	/// </summary>
	void Awake () { enabled = false; }
	
	public void ResetRotation () {
		enabled = false;
		geometry_to_rotate.eulerAngles = initial_rotation;
	}
	public void StartRotation () {
		// x and y speeds are drawn separately from the min/max range, in degrees per second, and z
		// is zero. For example, a range of (10, 30) might give (12, 27, 0).
		current_rotation_per_second = new Vector3(
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			0);
		enabled = true;
	}

	public virtual void ModifyRotationSpeed (float multiplier) {
		// Scales the current speed; for example, 0.5 halves it. The next StartRotation replaces it
		// with a fresh random value.
		current_rotation_per_second *= multiplier;
	}
	
	public void StopRotationNow () {
		enabled = false;
	}

	public void SetRotation (Vector3 eu_angles) {
		geometry_to_rotate.eulerAngles = eu_angles;
	}
	
	void Update () {
		// Rotate the geometry
		geometry_to_rotate.Rotate(current_rotation_per_second * Time.deltaTime);
	}
}
