/*
 * Moves the object in random bursts. After a random delay, Init picks a velocity and a duration,
 * and Update advances a normalised time from 0 to 1. Each frame, ExecuteStep moves the object by
 * that velocity scaled by velocity_curve at the current time. Init is then scheduled again.
 * Followers (synch_with_other_behaviour true) never schedule or enable themselves; a leader calls
 * their Init and ExecuteStep.
 */
using UnityEngine;

public class behaviour_change_velocity : PC_spaceship_behaviour {

	public Vector2 min_rnd_seconds_to_start;
	public Vector2 min_rnd_seconds_to_repeat;
	public AnimationCurve velocity_curve;
	public Vector3 min_velocity_change;
	public Vector3 max_velocity_change;
	public Vector2 min_rnd_seconds_to_complete;

	private Vector3 velocity_to_apply;

	private float accumulated_time;
	private float time_multiplier;



	void Awake () {
		if(!synch_with_other_behaviour){
			// Delays use x as a minimum plus up to y extra; for example, (2, 3) gives 2 to 5
			// seconds.
			Invoke("Init",min_rnd_seconds_to_start.x + Random.value*min_rnd_seconds_to_start.y);
		}
		this.enabled = false;
	}

	public override void Init (){
		accumulated_time = 0;
		Velocity();
		SynchInit();
		// Followers stay disabled, so their own Update never runs.
		if(!synch_with_other_behaviour){
			this.enabled = true;
		}
	}

	public override void ExecuteStep(float accumulated_time){
		transform.Translate(velocity_to_apply*Time.deltaTime*velocity_curve.Evaluate(accumulated_time));
	}

	void Update () {
		accumulated_time += Time.deltaTime*time_multiplier;
		// Clamping to 1 makes the last step evaluate the curve at its end; the Invoke still fires
		// while the component is disabled.
		if(accumulated_time >= 1){ 
			accumulated_time = 1;
			Invoke("Init",min_rnd_seconds_to_repeat.x + Random.value*min_rnd_seconds_to_repeat.y);
			this.enabled = false;
		}

		ExecuteStep(accumulated_time);
		SynchBehaviours(accumulated_time);

	}

	public void Velocity () {
		velocity_to_apply = new Vector3(Random.Range(min_velocity_change.x, max_velocity_change.x),Random.Range(min_velocity_change.y, max_velocity_change.y),Random.Range(min_velocity_change.z, max_velocity_change.z));
		// The duration uses the same minimum-plus-random form, and the multiplier converts seconds
		// into a 0 to 1 rate.
		time_multiplier = 1f / (min_rnd_seconds_to_complete.x + Random.value*min_rnd_seconds_to_complete.y);
	}
}
