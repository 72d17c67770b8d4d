using UnityEngine;

/// <summary>
/// Base of the Tweener* actions: the targets each run updates and the timing of a run. Every
/// Tweener drives its own Update from these values.
/// </summary>
public class PC_Tween : PC_ActionScheduled {

	public PC_MustUpdateField[] parameters_to_update;

	public float seconds_to_complete;
	public float random_seconds_to_complete;

	public float initial_accumulated_time;
	public bool use_initial_only_on_boot;
}
