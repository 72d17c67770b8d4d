using System;
using UnityEngine;

/// <summary>
/// Two-leg super shot: curve up to a far high point, hover, then a straight drop to a goal side.
/// </summary>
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

	private SS_HoverShoot.Type_SS_HoverShoot_State status;

	private NetGameControl ng_control;

	private shoot_region_provider region_provider;

	public void Awake()
	{
		base.enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		this.ng_control = gm_control;
		base.transform.position = current_position;
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		this.region_provider = GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>();
		Vector3 farHighPosition = this.region_provider.GetFarHighPosition();
		// The control point shares the start height, so the ball travels outward before climbing.
		this.MoveBezierTo(current_position, new Vector3(farHighPosition.x, current_position.y, farHighPosition.z), farHighPosition, this.seconds_to_finish_move1);
		base.enabled = true;
	}

	public override void MovementEnd()
	{
		switch (this.status)
		{
		// The first leg's end starts the hover; Update is disabled until HoveringEnd restarts
		// movement.
		case SS_HoverShoot.Type_SS_HoverShoot_State.moving_up:
			base.audio.clip = this.spin;
			base.audio.Play();
			this.ps_hover.Play();
			// Plays the final sound a quarter second before the hover ends; a wait under 0.25
			// gives a negative delay.
			base.Invoke("ShootFinalSound", this.seconds_to_wait_after_move1 - 0.25f);
			this.status = SS_HoverShoot.Type_SS_HoverShoot_State.hovering;
			this.rotation_control.ModifyRotationSpeed(2f);
			base.Invoke("HoveringEnd", this.seconds_to_wait_after_move1);
			base.enabled = false;
			break;
		case SS_HoverShoot.Type_SS_HoverShoot_State.moving_down:
			this.ng_control.HitObtained(base.transform.position);
			GameObject gameObject = UnityEngine.Object.Instantiate(this.goal_effect) as GameObject;
			gameObject.transform.parent = base.transform.parent;
			gameObject.transform.position = base.transform.position;
			this.DestroySS();
			base.enabled = false;
			break;
		}
	}

	private void ShootFinalSound()
	{
		base.audio.clip = this.final_shoot;
		base.audio.Play();
		this.ps_hover2.Play();
	}

	public void HoveringEnd()
	{
		UnityEngine.Object.Destroy(this.trail);
		this.status = SS_HoverShoot.Type_SS_HoverShoot_State.moving_down;
		// Clears leftover progress from the first leg so the drop starts at its beginning.
		this.ResetAccumulatedTime();
		Vector3 side = this.region_provider.GetSide();
		this.MoveStraightTo(base.transform.position, side, this.seconds_to_finish_move2);
		base.enabled = true;
	}

	public override void DestroySS()
	{
		this.ng_control.SuperShootFinishingTime(this.seconds_to_wait_after_move2);
		UnityEngine.Object.Destroy(this.main_go.gameObject);
	}

	private enum Type_SS_HoverShoot_State
	{
		moving_up,
		hovering,
		moving_down
	}
}
