/*
 * Holds a ship's passive and active behaviour lists, an accumulated time value and an action flag.
 */
using UnityEngine;

public class PC_spaceship : MonoBehaviour {


	public PC_spaceship_behaviour[] pasive_behaviours;
	public PC_spaceship_behaviour[] active_behaviours;

	public float accumulated_time;

	public bool perform_action;
}
