/*
 * Base for super-shot movers: a subclass sets a start, an end and an optional anchor, and Update
 * advances a 0-to-1 progress value each frame until it reaches the end and calls the overridable
 * MovementEnd.
 */
using System;
using UnityEngine;

public class SS_Basic_Movement : MonoBehaviour
{
	public Transform main_go;

	public Transform go_to_move;

	public RotateGeometry rotation_control;

	private Vector3 ini;

	private Vector3 anchor;

	private Vector3 dest;

	private float accumulated_time;

	/// <summary>
	/// Set to 1 divided by the move's length in seconds; 0.5 seconds gives 2, so a 0.02 second
	/// frame adds 0.04 of progress.
	/// </summary>
	private float time_multiplier;

	private bool use_anchor;

	public virtual void Config(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
	}

	public virtual void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
	}

	public void ResetAccumulatedTime()
	{
		this.accumulated_time = 0f;
	}

	public void SetAccumulatedTime(float new_ac)
	{
		this.accumulated_time = new_ac;
	}

	/// <summary>
	/// Neither setup method resets accumulated_time, so a second move starts from whatever progress
	/// is left unless ResetAccumulatedTime is called first.
	/// </summary>
	public void MoveStraightTo(Vector3 initial_point, Vector3 final_point, float seconds_to_reach)
	{
		this.ini = initial_point;
		this.dest = final_point;
		this.time_multiplier = 1f / seconds_to_reach;
		this.use_anchor = false;
	}

	public void MoveBezierTo(Vector3 initial_point, Vector3 anchor_point, Vector3 final_point, float seconds_to_reach)
	{
		this.ini = initial_point;
		this.dest = final_point;
		this.anchor = anchor_point;
		this.time_multiplier = 1f / seconds_to_reach;
		this.use_anchor = true;
	}

	public virtual void DestroySS()
	{
		Destroy(this.main_go.gameObject);
	}

	private void Update()
	{
		this.accumulated_time += Time.deltaTime * this.time_multiplier;
		// Snaps exactly to dest and keeps the overshoot, so a progress of 1.03 becomes 0.03.
		if (this.accumulated_time >= 1f)
		{
			this.go_to_move.position = this.dest;
			this.accumulated_time -= 1f;
			this.MovementEnd();
		}
		else if (!this.use_anchor)
		{
			this.go_to_move.position = Vector3.Lerp(this.ini, this.dest, this.accumulated_time);
		}
		else
		{
			this.go_to_move.position = Bezier.CCBezier3(this.ini, this.anchor, this.dest, this.accumulated_time);
		}
	}

	public virtual void MovementEnd()
	{
		enabled = false;
	}
}
