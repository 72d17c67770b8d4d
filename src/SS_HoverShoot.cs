/*
 * Hover super shot, run as three states: the ball curves up to a high far point, waits there for a
 * set time while its rotation is changed, then flies straight to one side of the goal. Invoke
 * carries it from hovering back into movement, and MovementEnd branches on the state to either
 * start the hover or finish the shot.
 */
using System;
using UnityEngine;

public class SS_HoverShoot : SS_Basic_Movement
{
	public GameObject trail;

	public ParticleSystem ps_hover;

	public ParticleSystem ps_hover2;

	public GameObject goal_effect;

	public float seconds_to_finish_move1;

	public float seconds_to_finish_move2;

	public float seconds_to_wait_after_move1;

	public float seconds_to_wait_after_move2;

	public AudioClip spin;

	public AudioClip final_shoot;

	/// <summary>
	/// Starts at moving_up, the enum's default, and is never set back, so each instance runs the
	/// sequence once.
	/// </summary>
	private Type_SS_HoverShoot_State status;

	private NetGameControl ng_control;

	private shoot_region_provider region_provider;

	public void Awake()
	{
		enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		this.ng_control = gm_control;
		transform.position = current_position;
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		this.region_provider = GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>();
		Vector3 farHighPosition = this.region_provider.GetFarHighPosition();
		// The anchor shares the target's x and z but keeps the starting height.
		this.MoveBezierTo(current_position, new Vector3(farHighPosition.x, current_position.y, farHighPosition.z), farHighPosition, this.seconds_to_finish_move1);
		enabled = true;
	}

	public override void MovementEnd()
	{
		switch (this.status)
		{
		case Type_SS_HoverShoot_State.moving_up:
			audio.clip = this.spin;
			audio.Play();
			this.ps_hover.Play();
			// Fires 0.25 seconds before the hover ends: with seconds_to_wait_after_move1 of 1.5
			// the final sound plays at 1.25.
			Invoke("ShootFinalSound", this.seconds_to_wait_after_move1 - 0.25f);
			this.status = Type_SS_HoverShoot_State.hovering;
			this.rotation_control.ModifyRotationSpeed(2f);
			Invoke("HoveringEnd", this.seconds_to_wait_after_move1);
			// Disabling Update holds the ball in place during the hover.
			enabled = false;
			break;
		case Type_SS_HoverShoot_State.moving_down:
			this.ng_control.HitObtained(transform.position);
			GameObject effect = Instantiate(this.goal_effect) as GameObject;
			effect.transform.parent = transform.parent;
			effect.transform.position = transform.position;
			this.DestroySS();
			enabled = false;
			break;
		}
	}

	private void ShootFinalSound()
	{
		audio.clip = this.final_shoot;
		audio.Play();
		this.ps_hover2.Play();
	}

	public void HoveringEnd()
	{
		Destroy(this.trail);
		this.status = Type_SS_HoverShoot_State.moving_down;
		// Needed because the climb left its overshoot in accumulated_time.
		this.ResetAccumulatedTime();
		Vector3 side = this.region_provider.GetSide();
		this.MoveStraightTo(transform.position, side, this.seconds_to_finish_move2);
		enabled = true;
	}

	public override void DestroySS()
	{
		this.ng_control.SuperShootFinishingTime(this.seconds_to_wait_after_move2);
		Destroy(this.main_go.gameObject);
	}

	private enum Type_SS_HoverShoot_State
	{
		moving_up,
		hovering,
		moving_down
	}
}
