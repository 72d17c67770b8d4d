/*
 * Moves the ball in the target-shooting minigame. Once the kick animation reaches contact, the
 * ball follows a Bezier path, keeps flying straight past its end, and bounces back on touching the
 * wall or a prop. Target hits are found through targets_handler and reported to
 * SharpShooterGameControl; for networked shots, remote results are replayed by timed calls
 * instead. When the ball has faded out, the kick finishes, the ball resets, and ShootEnd receives
 * the result and time. The component is disabled between shots.
 */
using UnityEngine;


public class sharpshootergame_ball_movement : generic_ball_movement
{
    public SharpShooterGameControl SSG_controller;
    public Transform geometry_to_move;
    public RotateGeometry rotate_geometry_controller;
    public Transform initial_position;
    public Renderer rend;
	public Collider wall;
	public Collider game_zone;
	public targets_handler target_control;

	public AnimationCurve hide_curve;


	public AudioClip sound_wall;
	public AudioClip sound_largecan;
	public AudioClip sound_pole;
	public AudioClip sound_success;

	public GameObject hit_icon;

	float time_multiplier_transp=0.8f;

	bool use_anchor;

	Vector3 ini;
	Vector3 anchor;
	Vector3 dest;

	/// <summary>
	/// Selects Update's behaviour: to_hit_target flies onward, rebound follows the bounce path
	/// while fading, and outside flies onward while fading faster.
	/// </summary>
	Type_SharpShooterGame_Ball_Status status;

	float accumulated_time;
	float accumulated_time_transp;

	float time_multiplier;

	Vector3 free_movement;


	Animation anim;
	string hitting_animation;
	string idle_animation;

	float seconds_to_hit;

	Type_MGShoot_Result shoot_result;

	/// <summary>
	/// Holds the shot start time until a scoring hit, then the seconds from shot start to that hit.
	/// </summary>
	float time_metter;

	/// <summary>
	/// Lets only the first target hit of a local shot count; networked results turn it off.
	/// </summary>
	bool can_score=false;

	void Awake()
	{
		this.enabled=false;
	}
	/// <summary>
	/// For example, a 1.2 s clip with anim_percent_to_hit 0.5 gives seconds_to_hit 0.6, the delay
	/// before the ball starts moving.
	/// </summary>
	public override void SetBallHittingCharacter(Animation animat,string hitting_animation_name,string idle_animation_name,string nouse,string nouse2,float anim_percent_to_hit)
	{

		anim=animat;
		hitting_animation=hitting_animation_name;
		idle_animation=idle_animation_name;

		seconds_to_hit=(animat[hitting_animation_name].length) * anim_percent_to_hit;
	}


	public override void MoveToDestiny(bool u_anchor,Vector3 initial_pos,Vector3 anchor_pos,Vector3 destiny_pos,float seconds_to_complete)
	{
		can_score=true;
		time_metter=Time.time;
		shoot_result=Type_MGShoot_Result.out_of_field;
		
		status=Type_SharpShooterGame_Ball_Status.to_hit_target;

		if(anim.IsPlaying(hitting_animation))
		{
			anim.Play(hitting_animation);
		}
		else
		{
			anim.CrossFade(hitting_animation);
		}

		accumulated_time=0;
		accumulated_time_transp=0;

		ini=initial_pos;
		anchor=anchor_pos;
		dest=destiny_pos;
		
		use_anchor=u_anchor;
		
		// Progress per second; a 2 s shot gives 0.5 and reaches the path end after 2 s.
		time_multiplier=1/seconds_to_complete;



		// This is the velocity used after the path ends. The last 1% of the curve times 100
		// approximates the end tangent, and dividing by seconds_to_complete turns it into units
		// per second, matching the on-curve speed.
		free_movement= (100/seconds_to_complete) * (Bezier.CCBezier3(ini,anchor,dest,1)-Bezier.CCBezier3(ini,anchor,dest,0.99f));

		anim.CrossFade(hitting_animation);

		Invoke("ActivateMovement",seconds_to_hit);

	}
	/// <summary>
	/// Only the three target results schedule a remote hit; any other result schedules nothing.
	/// </summary>
	public override void SetNetShootResult(Type_MGShoot_Result result,float seconds_to_result)
	{
		can_score=false;

		Debug.LogError("Net Shoot");

		Debug.LogError(result);

		Debug.LogError(seconds_to_result);

		switch (result) {
			case Type_MGShoot_Result.big_target:
			Invoke("RemoteHit_Big",seconds_to_result);
				break;
			case Type_MGShoot_Result.medium_target:
			Invoke("RemoteHit_Medium",seconds_to_result);
				break;
			case Type_MGShoot_Result.tiny_target:
			Invoke("RemoteHit_Tiny",seconds_to_result);
				break;
		
		}
	}
	void RemoteHit_Big()
	{
		Vector4 target_data=target_control.CheckHit(geometry_to_move);
		// Keeps the target's position from CheckHit but forces w to the big-target score of 5
		// (medium uses 10, tiny 30).
		target_data=new Vector4(target_data.x,target_data.y,target_data.z,5);
		audio.PlayOneShot(sound_success);
		SSG_controller.HitObtained (target_data);
	}
	void RemoteHit_Medium()
	{
		Vector4 target_data=target_control.CheckHit(geometry_to_move);
		target_data=new Vector4(target_data.x,target_data.y,target_data.z,10);
		audio.PlayOneShot(sound_success);
		SSG_controller.HitObtained (target_data);
	}
	void RemoteHit_Tiny()
	{
		Vector4 target_data=target_control.CheckHit(geometry_to_move);
		target_data=new Vector4(target_data.x,target_data.y,target_data.z,30);
		audio.PlayOneShot(sound_success);
		
		SSG_controller.HitObtained (target_data);
	}
	/// <summary>
	/// Invoked when the kick reaches contact; enabling the component starts Update.
	/// </summary>
	public void ActivateMovement()
	{
		audio.Play();
		rotate_geometry_controller.StartRotation();
		this.enabled=true;
	}
	void Update()
	{

		// Progress is not clamped, so from 1 onward the switch below takes over from the curve.
		accumulated_time+=Time.deltaTime*time_multiplier;

		if(accumulated_time>=1)
		{



		switch (status) {
		case Type_SharpShooterGame_Ball_Status.to_hit_target:

				geometry_to_move.position+=free_movement*Time.deltaTime;
				
					break;
				case Type_SharpShooterGame_Ball_Status.rebound:

					
			geometry_to_move.position=Bezier.CCBezier3(ini,anchor,dest,accumulated_time);

			if(rend.material.color.a <=0)
			{
				BackToIdleAnimation();
				
				this.enabled=false;
			}
				break;
				case Type_SharpShooterGame_Ball_Status.outside:

				geometry_to_move.position+=free_movement*Time.deltaTime;
				
				// Fades at twice the rebound rate.
				accumulated_time_transp+=Time.deltaTime*time_multiplier_transp*2;
				
				
				// Alpha comes from hide_curve, so the shot ends only once the curve yields 0 or
				// less.
				rend.material.color=rend.material.color.GetColorNewA(hide_curve.Evaluate(accumulated_time_transp));
				
				
				if(rend.material.color.a <=0)
			{
				BackToIdleAnimation();
				
				this.enabled=false;
			}
				break;
			}

		}
		else
		{
			geometry_to_move.position=Bezier.CCBezier3(ini,anchor,dest,accumulated_time);



			if(status==Type_SharpShooterGame_Ball_Status.rebound)
			{
				accumulated_time_transp+=Time.deltaTime*time_multiplier_transp;
				

				
				rend.material.color=rend.material.color.GetColorNewA(hide_curve.Evaluate(accumulated_time_transp));

				if(rend.material.color.a <=0)
				{
					BackToIdleAnimation();
					
					this.enabled=false;
				}

			}



		}

	}

	/// <summary>
	/// Lets the kick clip finish before idling. For example, at 0.4 s into a 1.0 s clip, idle
	/// starts 0.6 s later.
	/// </summary>
	void BackToIdleAnimation()
	{
		if(anim[hitting_animation].time<anim[hitting_animation].length)
		{
			Invoke("IdleAnimation",anim[hitting_animation].length-anim[hitting_animation].time);
		}
		else
		{
			IdleAnimation();
		}

	}
	
	public void IdleAnimation()
	{
		anim.Play(idle_animation);
		ResetPosition();
		
	}

	/// <summary>
	/// Restores position, rotation and full opacity before reporting, so the next shot starts from
	/// a visible ball.
	/// </summary>
	void ResetPosition()
	{
		
		
		geometry_to_move.position=initial_position.position;
		rotate_geometry_controller.ResetRotation();
		rend.material.color=new Color(rend.material.color.r,rend.material.color.g,rend.material.color.b,1f);
		
		SSG_controller.ShootEnd(shoot_result,time_metter);
	}

	private void OnTriggerEnter(Collider col)
	{
		

		// Only colliders named Wall, LargeCan or Pole bounce the ball. Each plays its own sound,
		// and a wall hit also spawns hit_icon at the ball's position.
		if(col.collider.name=="Wall" || col.collider.name =="LargeCan" || col.collider.name =="Pole")
		{

			switch (col.collider.name) {
				case "Wall":

				audio.PlayOneShot(sound_wall);
				GameObject hit_ic_gameobj= Instantiate(hit_icon) as GameObject;
				hit_ic_gameobj.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				hit_ic_gameobj.transform.parent=transform.parent;

				break;
				case "LargeCan":

				audio.PlayOneShot(sound_largecan);

				break;
				case "Pole":

				audio.PlayOneShot(sound_pole);

				break;
			
			}
			if(can_score)
			{

			Vector4 target_data=target_control.CheckHit(geometry_to_move);

				// A zero vector means no target was in reach. Otherwise w carries the score, which
				// is mapped back to the result: 5 big, 10 medium, 30 tiny.
				if(target_data!=Vector4.zero)
				{
					time_metter=Time.time-time_metter;
					audio.PlayOneShot(sound_success);
					SSG_controller.HitObtained (target_data);
					can_score=false;

					if(target_data.w==5)
					{
						shoot_result=Type_MGShoot_Result.big_target;
					}
					else if(target_data.w==10)
					{
						shoot_result=Type_MGShoot_Result.medium_target;
					}
					else if(target_data.w==30)
					{
						shoot_result=Type_MGShoot_Result.tiny_target;
					}
				}
			}


			// Builds the bounce path from the contact point back toward the start's height and
			// depth. Its x lies twice the shot's x travel from the start, e.g. ini.x 0 and dest.x
			// 3 give a new dest.x of 6. The anchor sits midway, raised by eight times the new
			// destination's y.
			Vector3 temp= ini;
			float x = dest.x - ini.x;


			accumulated_time=0;
			ini=geometry_to_move.position;
			dest= temp + (Vector3.right*(x*2));
			anchor=(dest+ini)/2;
			anchor.y+=dest.y*8;
			use_anchor=true;

			status=Type_SharpShooterGame_Ball_Status.rebound;

			// Halves the progress rate, so the bounce takes twice as long as the shot.
			time_multiplier=time_multiplier*(0.5f);


		}

	}

	/// <summary>
	/// Leaving game_zone switches to outside, which fades the ball while it keeps moving.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col==game_zone)
		{
				status=Type_SharpShooterGame_Ball_Status.outside;
		}
	}
}
