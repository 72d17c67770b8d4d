/*
 * Spins the object by a random local rotation in repeated cycles. Init picks a signed turn per
 * axis and a duration. Each frame rotates by turn_to_perform times the change in normalised time,
 * so a full 0 to 1 cycle adds up to exactly turn_to_perform, however the frames fall. Followers
 * get the leader's normalised time through ExecuteStep and work out their own change from it.
 */
using UnityEngine;

public class behaviour_local_rotation : PC_spaceship_behaviour {

	public Vector2 min_rnd_seconds_to_start;
	public Vector2 min_rnd_seconds_to_repeat;
	public Vector3 min_turn;
	public Vector3 rnd_turn;
	public Type_Turn_Mode turn_mode;
	public Vector2 min_rnd_seconds_to_complete;
	
	private Vector3 destiny_rot;
	private Vector3 accumulated_rot;

	private Vector3 turn_to_perform;

	private float delta_accumulated_time;
	private float last_accumulated_time;
	private float accumulated_time;
	private float time_multiplier;



	/// <summary>
	/// random picks each axis sign separately, clockwise keeps them all positive and anticlockwise
	/// makes them all negative.
	/// </summary>
	public enum Type_Turn_Mode {random, clockwise, anticlockwise};
	
	void Awake () {
		if(!synch_with_other_behaviour){
			Invoke("Init",min_rnd_seconds_to_start.x + Random.value*min_rnd_seconds_to_start.y);
		}
		this.enabled = false;
	}

	public override void Init (){
		accumulated_time = 0;
		// last_accumulated_time is reset so the first change is measured from 0; otherwise the
		// leftover 1 would make the first frame turn backwards.
		last_accumulated_time = accumulated_time;
		DestinyLocalRotationAndVelocity();
		SynchInit();
		if(!synch_with_other_behaviour){
			this.enabled = true;
		}
	}

	public override void ExecuteStep(float accumulated_time){
		// A follower keeps its own last time, so across one leader cycle its changes also add up
		// to its full turn.
		delta_accumulated_time = accumulated_time - last_accumulated_time;
		last_accumulated_time = accumulated_time;
		transform.Rotate(turn_to_perform*delta_accumulated_time);
	}
	
	void Update () {
		accumulated_time += Time.deltaTime*time_multiplier;

		if(accumulated_time >= 1){ 
			accumulated_time = 1;
			Invoke("Init",min_rnd_seconds_to_repeat.x + Random.value*min_rnd_seconds_to_repeat.y);
			this.enabled = false;
		}
		// Update performs the same change-based rotation as ExecuteStep, using its own fields.
		delta_accumulated_time = accumulated_time - last_accumulated_time;
		last_accumulated_time = accumulated_time;
		transform.Rotate(turn_to_perform*delta_accumulated_time);
		SynchBehaviours(accumulated_time);
	}


	public void DestinyLocalRotationAndVelocity () {
		int is_positive_mode_x = 1;
		int is_positive_mode_y = 1;
		int is_positive_mode_z = 1;

		if(turn_mode == Type_Turn_Mode.clockwise){
		}
		else if(turn_mode == Type_Turn_Mode.anticlockwise){
			is_positive_mode_x = -1;
			is_positive_mode_y = -1;
			is_positive_mode_z = -1;
		}
		else{
			// Each sign is positive with about even odds, chosen separately per axis.
			if(Random.value >= 0.5f){is_positive_mode_x = 1;}
			else{is_positive_mode_x = -1;}

			if(Random.value >= 0.5f){is_positive_mode_y = 1;}
			else{is_positive_mode_y = -1;}

			if(Random.value >= 0.5f){is_positive_mode_z = 1;}
			else{is_positive_mode_z = -1;}
		}

		// Each axis turns by min_turn plus a random share of rnd_turn; for example, min 30, rnd 60
		// and random 0.5 give 60 degrees over the cycle.
		turn_to_perform = new Vector3(is_positive_mode_x*(min_turn.x + Random.value*rnd_turn.x),is_positive_mode_y*(min_turn.y + Random.value*rnd_turn.y),is_positive_mode_z*(min_turn.z + Random.value*rnd_turn.z));

		// Duration is min_rnd_seconds_to_complete.x plus up to .y seconds, turned into a
		// per-second rate.
		time_multiplier = 1f / (min_rnd_seconds_to_complete.x + Random.value*min_rnd_seconds_to_complete.y);		
	}
}
