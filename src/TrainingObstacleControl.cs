using UnityEngine;

/// <summary>
/// Moves the obstacle back along a curve when hit by a ball, and ends the hitting player's game
/// once it reaches the finish gizmo.
/// </summary>
public class TrainingObstacleControl : MonoBehaviour {
	public PowerShooterGameControl power_game_control;
	public Type_TurnGame_Current_Player player_using_obstacle;
	public Transform main_go;
	public Transform gizmo_finish_position;
	public Vector2 min_max_seconds_to_complete_per_power = new Vector2(0.02f,0.08f); // shows the time in secs to complete the animation depending on the power used
	public float distance_to_move_per_power_unity = 1.0f;// shows the distance the object moves depending on the power (0.1 equals a min power=10)
	public float anchor_height_max_power = 1.0f; // shows where the anchor point will be located depending on a power 10, so a bigger value makes the bezier have a biger height before achiving the destiny point

	private Vector3 initial_position;
	private Vector3 new_position;
	private Vector3 anchor;
	private float accumulated_time;
	private float time_multiplier;
	private float power_to_time_multiplier;
	public ParticleSystem hit_ps;

	// Use this for initialization
	void Awake () {
		// Range of the completion time across powers; with the defaults this is 0.08 - 0.02 =
		// 0.06.
		power_to_time_multiplier =  min_max_seconds_to_complete_per_power.y - min_max_seconds_to_complete_per_power.x;
		// Stays disabled until MoveBack starts an animation, so Update runs only while the
		// obstacle is moving.
		enabled = false; // disable the update
	}

	public void MoveBack(float power){
		// ps
		hit_ps.Play();

		initial_position = main_go.transform.position;
		new_position = main_go.transform.position + Vector3.back * power * distance_to_move_per_power_unity;
		// The control point sits midway between start and end and is raised in proportion to
		// power, so a stronger hit gives a higher arc.
		anchor = ( new_position + main_go.transform.position ) / 2.0f + Vector3.up * anchor_height_max_power * power;

		accumulated_time = 0.0f;

		// Progress speed is 1 / (max time - power * range), never below 10. With the defaults and
		// power 1 this is 1 / 0.02 = 50; at power 0 it is 1 / 0.08 = 12.5. Powers near 1.33 make
		// the divisor zero or negative, where the floor of 10 applies.
		time_multiplier = Mathf.Max( 10 , 1 / ( min_max_seconds_to_complete_per_power.y - ( power * power_to_time_multiplier ) ) );

		enabled = true;
	}
	
	// Update is called once per frame
	public void Update () {
		accumulated_time += Time.deltaTime * time_multiplier;
		if( accumulated_time >= 1.0f ){
			// Clamps progress so the final position is exactly new_position rather than an
			// overshoot.
			accumulated_time = 1.0f;

			main_go.transform.position = new_position;
			
			// Tests this component's own transform, not main_go, against the finish line; hits
			// push the obstacle towards -z, so it has passed the line once it is at or beyond it.
			if( transform.position.z <= gizmo_finish_position.position.z ){
				power_game_control.NotifyPlayerEnd( player_using_obstacle );

			}
			// Only this branch disables the update, so a new MoveBack is needed for the next
			// movement.
			enabled = false;
		} else{
			main_go.transform.position = Bezier.CCBezier3( initial_position , anchor , new_position , accumulated_time  );
		}
	}
}
