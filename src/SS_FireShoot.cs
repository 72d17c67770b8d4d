/*
 * Fire super shot: PerformShoot flies the ball in a straight line to a random point near the shoot
 * region's center, and when the base movement finishes it reports the hit, spawns the goal effect
 * and removes the shot.
 */
using UnityEngine;

public class SS_FireShoot : SS_Basic_Movement
{
	public GameObject power_area;

	public ParticleSystem ps;

	public PS_stop_and_destroy PS_stop_control;

	public GameObject goal_effect;

	public float seconds_to_finish_move;

	public float seconds_to_wait_after_move;

	public AudioClip fire;

	private NetGameControl ng_control;

	/// <summary>
	/// Keeps the inherited Update idle until PerformShoot has set a target.
	/// </summary>
	public void Awake()
	{
		enabled = false;
	}

	public override void PerformShoot(NetGameControl gm_control, Vector3 current_position, Vector3 current_rotation)
	{
		audio.PlayOneShot(this.fire);
		this.ng_control = gm_control;
		transform.position = current_position;
		// Lifts power_area up to this object's parent so it stops following this transform.
		this.power_area.transform.parent = transform.parent;
		this.ps.Play();
		this.rotation_control.SetRotation(current_rotation);
		this.rotation_control.StartRotation();
		this.MoveStraightTo(current_position, GameObject.FindGameObjectWithTag("ShootRegionProvider").GetComponent<shoot_region_provider>().GetAroundCenterNoCenter(), this.seconds_to_finish_move);
		enabled = true;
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
		// Moved out of main_go first, so destroying main_go does not take the particle stopper
		// with it.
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
