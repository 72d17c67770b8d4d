/*
 * Sonic super shot: the ball starts a straight move to a point near the shoot region's center, and
 * after seconds_to_move_instantaneally an Invoke jumps its progress so it appears most of the way
 * there at once. The base movement's end reports the hit, spawns the goal effect and destroys the
 * shot.
 */
using System;
using UnityEngine;

public class SS_SonicShoot : SS_Basic_Movement
{
	public GameObject ps_thunder;

	public ParticleSystem ps;

	public PS_stop_and_destroy PS_stop_control;

	public GameObject goal_effect;

	public float seconds_to_finish_move;

	public float seconds_to_move_instantaneally;

	public float seconds_to_wait_after_move;

	public AudioClip sonicboom;

	private NetGameControl ng_control;

	private GameObject destiny_sonic_marker;

	public void Awake()
	{
		enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		audio.PlayOneShot(this.sonicboom);
		this.ng_control = gm_control;
		transform.position = current_position;
		this.ps_thunder.transform.parent = transform.parent;
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		this.MoveStraightTo(current_position, GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>().GetAroundCenterNoCenter(), this.seconds_to_finish_move);
		enabled = true;
		Invoke("ReachDestinyInstantanealy", this.seconds_to_move_instantaneally);
	}

	/// <summary>
	/// Sets progress to 0.85 whatever it was: with a 2 second move and a 0.5 second delay, progress
	/// jumps from 0.25 to 0.85 and the last 0.15 takes 0.3 seconds.
	/// </summary>
	public void ReachDestinyInstantanealy()
	{
		SetAccumulatedTime(0.85f);
	}

	public override void MovementEnd()
	{
		Debug.LogError("Goal!!!");
		this.ng_control.HitObtained(transform.position);
		GameObject effect = Instantiate(this.goal_effect) as GameObject;
		effect.transform.parent = transform.parent;
		effect.transform.position = transform.position;
		this.DestroySS();
		enabled = false;
	}

	public override void DestroySS()
	{
		this.ng_control.SuperShootFinishingTime(this.seconds_to_wait_after_move);
		Destroy(this.main_go.gameObject);
	}

	public void OnTriggerEnter(Collider col)
	{
		Debug.LogError("DefenseBroken");
	}
}
