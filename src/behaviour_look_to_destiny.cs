/*
 * Turns the object to face a random point. Init picks a target inside a box, records the current
 * and target rotations, and sets a duration from the angle between them. Update then slerps from
 * one to the other as the normalised time goes from 0 to 1. After that, Init is scheduled again,
 * or a leader drives it when synch_with_other_behaviour is set.
 */
using UnityEngine;

public class behaviour_look_to_destiny : PC_spaceship_behaviour {

	public Vector2 min_rnd_seconds_to_start;
	public Vector2 min_rnd_seconds_to_repeat;
	public float min_seconds;
	public float seconds_to_complete_180;
	public Vector3 max_dest_pos;
	public Vector3 min_dest_pos;

	private Vector3 destiny_position;
	private Quaternion initial_rot;
	private Quaternion destiny_rot;

	private float accumulated_time;
	private float time_multiplier;

	
	void Awake () {
		if(!synch_with_other_behaviour){
			Invoke("Init",min_rnd_seconds_to_start.x + Random.value*min_rnd_seconds_to_start.y);
		}
		this.enabled = false;
	}

	public override void Init (){
		accumulated_time = 0;
		DestinyRotationAndVelocity();
		SynchInit();
		if(!synch_with_other_behaviour){
			this.enabled = true;
		}
	}

	public override void ExecuteStep(float accumulated_time){
		// Quaternion.Slerp clamps its parameter to 0..1, so followers can't overshoot the target.
		transform.rotation = Quaternion.Slerp(initial_rot, destiny_rot, accumulated_time);
	}

	void Update () {
		accumulated_time += Time.deltaTime*time_multiplier;
		// Clamping to 1 makes the final frame land exactly on destiny_rot.
		if(accumulated_time >= 1){ 
			accumulated_time = 1;
			Invoke("Init",min_rnd_seconds_to_repeat.x + Random.value*min_rnd_seconds_to_repeat.y);
			this.enabled = false;
		}
		ExecuteStep(accumulated_time);
		SynchBehaviours(accumulated_time);
	}


	public void DestinyRotationAndVelocity () {
		// Each axis is drawn uniformly between min_dest_pos and max_dest_pos.
		destiny_position = new Vector3(Random.Range(min_dest_pos.x, max_dest_pos.x),Random.Range(min_dest_pos.y, max_dest_pos.y),Random.Range(min_dest_pos.z, max_dest_pos.z));

		// Starting from the current rotation keeps each cycle continuous with the last one.
		initial_rot = transform.rotation;

		destiny_rot = Quaternion.LookRotation(destiny_position - transform.position);

		// The angle maps to 0 when the rotations match and to 1 for a half turn, so 180 seconds are
		// added in full only there; for example min 1, a 90-degree turn and 4 s gives 3 s.
		float time_to_complete = min_seconds + (Quaternion.Angle(initial_rot, destiny_rot)/180f)*seconds_to_complete_180;
		// A zero or negative total falls back to a rate of 10, which finishes the turn in 0.1
		// seconds.
		if(time_to_complete > 0){
			time_multiplier = 1f / time_to_complete;
		}
		else {
			time_multiplier = 10;
		}
	}
}
