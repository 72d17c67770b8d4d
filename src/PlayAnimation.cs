/*
 * Plays a named clip on an Animation component at a set speed and wrap mode, restarting it if it
 * is already playing, and can start the next scheduled actions after one pass.
 */
using UnityEngine;

public class PlayAnimation : PC_ActionScheduled {

	public Animation anim;

	public string animation_name;

	public bool loop;

	public bool pingpong;

	public float speed = 1.0f;

	public override void ExecutionInitialization ()
	{

		anim [animation_name].speed = speed;

		// Pingpong wins over loop; with neither, ClampForever holds the last frame.
		if (pingpong) {

			anim [animation_name].wrapMode = WrapMode.PingPong;

		} else if (loop) {

			anim [animation_name].wrapMode = WrapMode.Loop;

		} else {

			anim [animation_name].wrapMode = WrapMode.ClampForever;

		}

		if (anim.IsPlaying (animation_name)) {

			anim [animation_name].time = 0f;

		} else {

			anim.Play (animation_name);

		}

		if (next_actions_schedule == Type_ActionSchedule.LaunchOnActionFinish) {
	
			// The delay is one pass at the set speed, even when looping: for example, a 2 s clip
			// at speed 0.5 waits 4 s.
			Invoke("ExecuteNextActions", anim[animation_name].length / anim[animation_name].speed);
	
		}


	}

}
