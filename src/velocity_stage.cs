/*
 * Ramps the global Time.timeScale along anim_curve over seconds_to_max_velocity of real time.
 * Progress uses realtimeSinceStartup, so the scaling it applies does not slow it down.
 */
using UnityEngine;
public class velocity_stage : MonoBehaviour {
public AnimationCurve anim_curve;
public float seconds_to_max_velocity;
public float accumulated_time;
public float time_multiplier;
public float initial_time;

void Start()
{
	accumulated_time=0;
	time_multiplier=1f/seconds_to_max_velocity;
	initial_time=Time.realtimeSinceStartup;
}
void Update()
{
	accumulated_time=(Time.realtimeSinceStartup-initial_time)*time_multiplier;
	// After the ramp ends, the curve's value at 1 holds.
	if(accumulated_time>1)
		accumulated_time=1;
	Time.timeScale=anim_curve.Evaluate(accumulated_time);
}
}
