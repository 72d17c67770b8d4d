/*
 * Mirage super shot: PerformShoot sends the ball straight to a point jittered within
 * deviation_in_center around the shoot region's center, and the base movement's end reports the
 * hit, spawns the goal effect at the ball and destroys the shot.
 */
using System;
using UnityEngine;

public class SS_MirageShoot : SS_Basic_Movement
{
	public ParticleSystem ps;

	public PS_stop_and_destroy PS_stop_control;

	public GameObject goal_effect;

	public float seconds_to_finish_move;

	public float seconds_to_wait_after_move;

	public AudioClip mirage;

	private NetGameControl ng_control;

	public void Awake()
	{
		enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		audio.PlayOneShot(this.mirage);
		this.ng_control = gm_control;
		transform.position = current_position;
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		this.MoveStraightTo(current_position, GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>().GetAroundCenter(), this.seconds_to_finish_move);
		enabled = true;
		this.ps.Play();
	}

	public override void MovementEnd()
	{
		Debug.LogError("Goal!!!");
		// Reports the position before DestroySS removes main_go, since both the report and the
		// effect read this transform.
		this.ng_control.HitObtained(transform.position);
		GameObject effect = Instantiate(this.goal_effect) as GameObject;
		effect.transform.parent = transform.parent;
		effect.transform.position = transform.position;
		this.DestroySS();
		enabled = false;
	}

	public override void DestroySS()
	{
		// Detaching from main_go keeps the particle stopper out of the destroy below.
		this.PS_stop_control.transform.parent = this.main_go.parent;
		this.PS_stop_control.Execute();
		this.ng_control.SuperShootFinishingTime(this.seconds_to_wait_after_move);
		Destroy(this.main_go.gameObject);
	}
}
