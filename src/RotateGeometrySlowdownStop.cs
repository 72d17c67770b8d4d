using UnityEngine;

// Rotate the geometry, then slow it down to a stop

public class RotateGeometrySlowdownStop : MonoBehaviour {
	public Transform geometry_to_rotate;
	public Vector2 min_max_speed_per_second;

	Vector3 initial_rotation_per_second;
	Vector3 current_rotation_per_second;
	Vector2 accumulated_time_to_start;
	float accumulated_time;
	float time_multiplier;
	bool slowdown;
	
	/// <summary>
	/// Starts disabled so Update does not run before StartRotation sets speeds.
	/// </summary>
	void Awake () { enabled = false; }

	/// <summary>
	/// Spins at a random speed, starts slowing after accumulated_time_to_start seconds and stops
	/// after seconds_to_finish more; seconds_to_finish must not be 0.
	/// </summary>
	public void StartRotation (float accumulated_time_to_start, float seconds_to_finish) {
		// A new run replaces the timed calls of an earlier one.
		CancelInvoke ();
		slowdown = false;
		initial_rotation_per_second = new Vector3(
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			0);
		current_rotation_per_second = new Vector3(
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			Random.Range(min_max_speed_per_second.x, min_max_speed_per_second.y),
			0);
		// The slowdown lerps from the speed the geometry spins at, so it starts without a jump.
		initial_rotation_per_second = current_rotation_per_second;
		enabled = true;
		accumulated_time = 0;
		// Scales elapsed time so the lerp factor hits 1 after seconds_to_finish, e.g. 2 s gives
		// 0.5 per second.
		time_multiplier = 1f / seconds_to_finish;
		Invoke ("StartStop", accumulated_time_to_start);
		Invoke ("StopFinished", accumulated_time_to_start + seconds_to_finish);
	}
	
	void StartStop () {
		slowdown = true;
	}

	void StopFinished () {
		enabled = false;
	}

	void Update () {
		if (slowdown) {
			// Lerp clamps the factor at 1, so the speed stays zero if Update runs after the end.
			accumulated_time += Time.deltaTime * time_multiplier;
			current_rotation_per_second = Vector3.Lerp(initial_rotation_per_second, Vector3.zero, accumulated_time);
		}
		// Rotate the geometry
		geometry_to_rotate.Rotate(current_rotation_per_second * Time.deltaTime);
	}
}
