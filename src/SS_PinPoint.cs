/*
 * Pin point super shot: PerformShoot picks a corner target from the shoot region, marks it with a
 * spawned destiny_marker and curves the ball there through an anchor at the region's extreme x and
 * y at middle depth. A delayed Invoke plays the direction-change sound, and the base movement's
 * end reports the hit and removes the shot.
 */
using System;
using UnityEngine;

public class SS_PinPoint : SS_Basic_Movement
{
	public ParticleSystem ps;

	public ParticleSystem ps_hit;

	public GameObject destiny_marker;

	public PS_stop_and_destroy PS_stop_control;

	public GameObject goal_effect;

	public float seconds_to_finish_move;

	public float seconds_to_wait_after_move;

	/// <summary>
	/// Delay after the shot starts before change_dir_sound plays.
	/// </summary>
	public float seconds_to_sound;

	public AudioClip change_dir_sound;

	private NetGameControl ng_control;

	public void Awake()
	{
		enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		this.ng_control = gm_control;
		transform.position = current_position;
		this.ps_hit.transform.parent = transform.parent;
		this.ps.Play();
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		shoot_region_provider region_provider = GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>();
		Vector3 pinPointCorner = region_provider.GetPinPointCorner();
		GameObject marker = Instantiate(this.destiny_marker) as GameObject;
		marker.transform.parent = transform.parent;
		marker.transform.position = pinPointCorner;
		// The anchor's x is extreme_right's x or its mirror, chosen at random, so the bend side
		// does not depend on which corner is targeted.
		this.MoveBezierTo(current_position, new Vector3(region_provider.GetExtremeX(), region_provider.GetExtremeY(), region_provider.GetMiddleZ()), pinPointCorner, this.seconds_to_finish_move);
		enabled = true;
		Invoke("Sound", this.seconds_to_sound);
	}

	private void Sound()
	{
		audio.PlayOneShot(this.change_dir_sound);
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
		// Detached from main_go so the destroy below leaves the particle stopper in place.
		this.PS_stop_control.transform.parent = this.main_go.parent;
		this.PS_stop_control.Execute();
		this.ng_control.SuperShootFinishingTime(this.seconds_to_wait_after_move);
		Destroy(this.main_go.gameObject);
	}

	public void OnTriggerEnter(Collider col)
	{
		Debug.LogError("DefenseBroken");
	}
}
