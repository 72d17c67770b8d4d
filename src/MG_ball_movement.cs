/*
 * Drives one shot of the ball. The shooter's kick clip starts first, and after seconds_to_hit the
 * ball follows Bezier.CCBezier3 from ini through anchor to dest. Past the end of the curve it
 * drifts, rebounds, stops, hides or fades, depending on status. Update runs only while the
 * component is enabled, which Awake clears and ActivateBallMovement sets. Triggers and goalkeeper
 * callbacks set status and result, while replayed shots bypass the triggers through
 * SetNetShootResult. The goal, rebound and catch paths end in IdleAnimation, which resets the ball
 * and reports to MG_controller.ShootEnd.
 */
using UnityEngine;
public class MG_ball_movement : supershoot_enabled_ball_movement {

public NetGameControl MG_controller;
public Transform geometry_to_move;
public RotateGeometry ball_rotation_control;
public Transform initial_position;
public Renderer rend;
public Collider goal_zone,game_zone,goalkeeper;
public Collider[] chars;
public Collider ball_collider;
public AnimationCurve hide_curve;
public GameObject goal_effect,fail_effect;
public Transform effects_center;
public string fire_shoot_ball_effect;
public string mirage_shot_ball_effect;
public AudioClip[] sound_kick;
public AudioClip sound_rebound_obstacle;
public AudioClip sound_goal;
public Collider porteria_collider,vallas_collider;

public GameObject porteria_hit_fx,vallas_hit_fx,other_hit_fx;
bool use_anchor;
Vector3 ini,anchor,dest;
Type_MainGame_Ball_Status status;
/// <summary>
/// Progress along the current curve: 0 at the start, reaching 1 after 1/time_multiplier seconds.
/// From 1 onward Update switches to the per-status behaviour.
/// </summary>
float accumulated_time;
float accumulated_time_transp;
float time_multiplier;
float time_multiplier_transp=0.8f;
Vector3 free_movement;
Animation anim;
string hitting_animation;
string idle_animation;
string goal_animation;
string fail_animation;
float seconds_to_hit;
Vector3 last_pos;
bool hitted_obstacle;
Type_MGShoot_Result result;
/// <summary>
/// Holds Time.time when the shot starts. The first goal, hit or catch replaces it with the elapsed
/// seconds, and ShootEnd receives whatever it holds at that point.
/// </summary>
float time_metter;

void Awake()
{
	// Keeps the ball still until ActivateBallMovement runs at the kick's contact point.
	enabled=false;
}

public override void SetBallHittingCharacter ( Animation animat, string hitting_animation_name, string idle_animation_name, string goal_anim, string fail_anim, float anim_percent_to_hit )
{
	anim=animat;
	hitting_animation=hitting_animation_name;
	idle_animation=idle_animation_name;
	goal_animation=goal_anim;
	fail_animation=fail_anim;
	// Example: a 2 s kick clip with anim_percent_to_hit 0.4 gives 0.8 s between the start of the
	// kick and the ball moving.
	seconds_to_hit=animat[hitting_animation_name].length*anim_percent_to_hit;
}
public void ToSpecialShootMode()
{
	geometry_to_move.gameObject.SetActive(false);
}
public void ToStandarShootMode()
{
	geometry_to_move.gameObject.SetActive(true);
}

public override void MoveToDestiny ( bool u_anchor, Vector3 initial_pos, Vector3 anchor_pos, Vector3 destiny_pos, float seconds_to_complete )
{
	ball_collider.enabled=true;
	time_metter=Time.time;
	// Out of field is the default outcome. A goal, hit or catch overwrites it.
	result=Type_MGShoot_Result.out_of_field;
	status=Type_MainGame_Ball_Status.to_hit_target;
	hitted_obstacle=false;
	if(anim.IsPlaying(hitting_animation)==false)
		anim.CrossFade(hitting_animation);
	else
		anim.Play(hitting_animation);
	accumulated_time=0;
	accumulated_time_transp=0;
	ini=initial_pos;
	anchor=anchor_pos;
	dest=destiny_pos;
	use_anchor=u_anchor;
	
	// Example: seconds_to_complete 2 gives time_multiplier 0.5, so accumulated_time reaches 1
	// after two seconds of flight.
	time_multiplier=1/seconds_to_complete;
	// The chord over the last 1% of the curve, times 100 and divided by the duration, approximates
	// the ball's final velocity per second. Update keeps the ball moving at that velocity after
	// the curve ends.
	free_movement=100*(1f/seconds_to_complete)*(Bezier.CCBezier3(ini,anchor,dest,1) - Bezier.CCBezier3(ini,anchor,dest,0.99f));
	ActivateShootAnimation();
	
	// The time passed to the goalkeeper includes the kick wind-up seconds_to_hit as well as the
	// flight.
	if(gk_player!=null && gk_player.gameObject.activeInHierarchy)
		gk_player.NotifyBallDestiny ( destiny_pos , seconds_to_complete+seconds_to_hit );
}

public override void SetNetShootResult(Type_MGShoot_Result result,float seconds_to_result)
{
	Debug.LogError("BallSimulation");
	// With the collider off, local triggers cannot decide a replayed shot. RemoteHit turns the
	// collider back on.
	ball_collider.enabled=false;
    switch(result)
	{
	case Type_MGShoot_Result.goal:
		Debug.LogError("SIMULATE GOAL");
		// No trigger runs on a replay, so the goal's result and time are set here.
		this.result=result;
		time_metter=seconds_to_result;
		Invoke("Goal",seconds_to_result);
		break;
	// A goalkeeper result schedules nothing here.
	case Type_MGShoot_Result.goalkeeper:
		break;
	case Type_MGShoot_Result.hit:
		Debug.LogError("SIMULATE HIT");
		Invoke("RemoteHit",seconds_to_result);
		break;
	case Type_MGShoot_Result.out_of_field:
		Debug.LogError("SIMULATE OOF");
		Invoke("RemoteOutOfField",seconds_to_result);
		break;
	}
}
public void Goal()
{
	audio.clip=sound_goal;
	audio.Play();
	anim.CrossFade(goal_animation);
	// IdleAnimation runs when the goal clip ends. It resets the ball and reports the result.
	Invoke("IdleAnimation",anim[goal_animation].length);
	MG_controller.HitObtained(geometry_to_move.transform.position);
	GameObject go=Instantiate(goal_effect) as GameObject;
	go.transform.parent=transform.parent;
	go.transform.position=transform.position;
	// Once accumulated_time reaches 1, Update makes the ball transparent and disables itself.
	status=Type_MainGame_Ball_Status.goal;
}

public void RemoteHit()
{
	// A null collider selects other_hit_fx and a left or right bounce based on the ball's last
	// sideways motion.
	Rebound(null);
	ball_collider.enabled=true;
}
public void RemoteOutOfField()
{
	// Update then drifts the ball along free_movement and fades it until alpha reaches 0.
	status=Type_MainGame_Ball_Status.outside;
}

public void ActivateShootAnimation()
{
	anim.CrossFade(hitting_animation);
	// The ball starts moving exactly at the contact point of the kick clip.
	Invoke("ActivateBallMovement",seconds_to_hit);
}
public override float ActivateSuperShootAnimation()
{
	anim.CrossFade(hitting_animation);
	// Returns the delay from the start of the kick to ball contact.
	return seconds_to_hit;
}
public void ActivateIdle()
{
	anim.Play(idle_animation);
}
public void ActivateBallMovement()
{
	ball_rotation_control.StartRotation();
	float luck=Random.value;
	// Each of the first two kick sounds is picked about half the time, so sound_kick needs at
	// least two entries.
	if(luck>0.5f)
		audio.clip=sound_kick[0];
	else
		audio.clip=sound_kick[1];
	audio.Play();
	enabled=true;
}

void Update ()
{
	accumulated_time+=Time.deltaTime*time_multiplier;
	if(accumulated_time>=1)
	{
		switch(status)
		{
		case Type_MainGame_Ball_Status.to_hit_target:
			// last_pos keeps the previous frame's position. Rebound and ReboundBack compare
			// against it to choose a left or right bounce.
			last_pos=geometry_to_move.position;
			geometry_to_move.position+=free_movement*Time.deltaTime;
			break;
		case Type_MainGame_Ball_Status.rebound:
			// A rebound that has already faded out returns the shooter to idle and stops.
			if(rend.material.color.a<=0)
			{
				BackToIdleAnimation();
				ball_rotation_control.ResetRotation();
				enabled=false;
			}
			last_pos=geometry_to_move.position;
			// A value of accumulated_time above 1 is passed to the curve as it stands.
			geometry_to_move.position=Bezier.CCBezier3(ini,anchor,dest,accumulated_time);
			break;
		case Type_MainGame_Ball_Status.stopped:
			ball_rotation_control.ResetRotation();
			enabled=false;
			break;
		case Type_MainGame_Ball_Status.goal:
			rend.material.color=rend.material.color.GetColorNewA(0);
			ball_rotation_control.ResetRotation();
			enabled=false;
			break;
		case Type_MainGame_Ball_Status.outside:
			geometry_to_move.position+=free_movement*Time.deltaTime;
			// Fades twice as fast as a rebound: with time_multiplier_transp 0.8, the curve input
			// grows by 1.6 per second.
			accumulated_time_transp+=Time.deltaTime*time_multiplier_transp*2;
			rend.material.color=rend.material.color.GetColorNewA(hide_curve.Evaluate(accumulated_time_transp));
			if(rend.material.color.a<=0)
			{
				ball_rotation_control.ResetRotation();
				enabled=false;
			}
			break;
		}

	}
	else
	{
		// Still on the curve, with accumulated_time below 1.
		geometry_to_move.position=Bezier.CCBezier3(ini,anchor,dest,accumulated_time);
		if(status==Type_MainGame_Ball_Status.rebound)
		{
			// A rebound fades while it flies. With the default 0.8 per second, the hide curve
			// input reaches 1 after 1.25 s.
			accumulated_time_transp+=Time.deltaTime*time_multiplier_transp;
			rend.material.color=rend.material.color.GetColorNewA(hide_curve.Evaluate(accumulated_time_transp));
			if(rend.material.color.a<=0)
			{
				ball_rotation_control.ResetRotation();
				enabled=false;
			}
		}
    }
}
	

void BackToIdleAnimation()
{
	// Idle waits for the rest of the kick clip. Example: a 2 s clip at time 1.5 waits 0.5 s, and a
	// clip already at its end switches at once.
	float diff=anim[hitting_animation].length-anim[hitting_animation].time;
	if(anim[hitting_animation].time<anim[hitting_animation].length)
		Invoke("IdleAnimation",diff);
	else
		IdleAnimation();
}
public void IdleAnimation()
{
	anim.Play(idle_animation);
	ResetPosition();
}

void ResetPosition()
{
	ball_rotation_control.ResetRotation();
	if(gk_player!=null && gk_player.gameObject.activeInHierarchy)
		gk_player.NotifyReset();
	geometry_to_move.position=initial_position.position;
	// Restores full opacity after a fade or a goal hid the ball.
	rend.material.color=new Color(rend.material.color.r,rend.material.color.g,rend.material.color.b,1);
	MG_controller.ShootEnd(result,time_metter);
}

public override bool CanBeCatched()
{
	if(status==Type_MainGame_Ball_Status.to_hit_target)
		return true;
	else
		return false;
}

public override void GoalKeeperCatchsBall()
{
	status=Type_MainGame_Ball_Status.stopped;
	result=Type_MGShoot_Result.goalkeeper;
    // Turns the start time into the elapsed seconds of flight.
    time_metter=Time.time-time_metter;
	// Setting hitted_obstacle stops a later goal trigger or rebound from changing the result.
	hitted_obstacle=true;
	anim.CrossFade(fail_animation);
	Invoke("IdleAnimation",anim[fail_animation].length);
}

void OnTriggerEnter(Collider col)
{
	if(col.collider==goal_zone)
	{
		// A goal counts only if nothing touched the ball first.
		if(hitted_obstacle==false)
		{
			time_metter=Time.time-time_metter;
			result=Type_MGShoot_Result.goal;
			Goal();
		}
	}
	else if(col.collider!=goalkeeper)
	{
		for(int i=0;i<chars.Length;i++)
		{
			if(col.collider==chars[i])
			{
				//is a character,then...
				Rebound(col);
				break;
			}
		}
	}
}

void Rebound(Collider col)
{
	// Only the first contact sets the result and time and starts the fail animation. Later bounces
	// only play effects and change the path.
	if(!hitted_obstacle)
	{
		result=Type_MGShoot_Result.hit;
		time_metter=Time.time-time_metter;
		hitted_obstacle=true;
		anim.CrossFade(fail_animation);
		Invoke("IdleAnimation",anim[fail_animation].length);
	}
	ball_rotation_control.StartRotation();
	GameObject fx;
	if(col==porteria_collider)
		fx=porteria_hit_fx;
	else if(col==vallas_collider)
		fx=vallas_hit_fx;
	else
		fx=other_hit_fx;
	GameObject go=Instantiate(fx) as GameObject;
	go.transform.parent=transform.parent;
	go.transform.position=transform.position;
	audio.clip=sound_rebound_obstacle;
	audio.Play();
	Vector3 final_pos=initial_position.position;
	// The sideways span of the old path is read before ini is overwritten. It sets how far to the
	// side the rebound lands.
	float x_dif=dest.x-ini.x;
	accumulated_time=0;
	ini=geometry_to_move.position;

	Vector3 dir;
	if(col!=null)
	{
		// Every collider in chars needs a Rebound_direction component. A front or back direction
		// is replaced with left or right, following the ball's motion in the last frame.
		dir=col.GetComponent<Rebound_direction>().ReboundDirection();
		if (dir==Vector3.back || dir==Vector3.forward) {
			//Si el resultado es frontal, determinamos si debe ser a derecha
			//o a izquierda en funcion de la anterior posicion de la bola
			//para dar un efecto mas realista
			if(geometry_to_move.position.x-last_pos.x>=0)
				dir=Vector3.right;
			else
				dir=Vector3.left;
		}
	}
	else {
		if(geometry_to_move.position.x-last_pos.x>=0)
			dir=Vector3.right;
		else
			dir=Vector3.left;
	}

	// Example: a shot from x 0 to x 3 whose collider says right lands at initial_position plus
	// (3,0,0). The anchor is the midpoint raised 8 units.
	dest=final_pos+dir*Mathf.Abs(x_dif);
	anchor=(dest+ini)/2;
	anchor.y+=8;
	use_anchor=true;
	        
	status=Type_MainGame_Ball_Status.rebound;
	// Halving the multiplier makes the rebound arc take twice as long as the original flight.
	time_multiplier=time_multiplier*0.5f;
}

public override void BallHittedByGoalKeeper()
{
	result=Type_MGShoot_Result.goalkeeper;
	// The result becomes goalkeeper even when the ball is no longer in flight. The rebound itself
	// happens only while the ball heads to its target.
	if(status==Type_MainGame_Ball_Status.to_hit_target)
	{
		time_metter=Time.time-time_metter;
		Debug.LogError(fail_animation);
		anim.CrossFade(fail_animation);
		Invoke("IdleAnimation",anim[fail_animation].length);
		ReboundBack();
	}
}

void ReboundBack()
{
	hitted_obstacle=true;
	ball_rotation_control.StartRotation();
	// Replays whichever clip the audio source last held.
	audio.Play();
	Vector3 final_pos=initial_position.position;
	float x_dif=dest.x-ini.x;
	accumulated_time=0;
	ini=geometry_to_move.position;
	Vector3 dir=Vector3.back;
	if(geometry_to_move.position.x-last_pos.x>=0)
		dir=Vector3.right;
	else
		dir=Vector3.left;
	dest=final_pos+dir*Mathf.Abs(x_dif);
	anchor=(dest+ini)/2;
	anchor.y+=8;
	use_anchor=true;
	
	status=Type_MainGame_Ball_Status.rebound;
	time_multiplier=time_multiplier*0.5f;
}

void OnTriggerExit(Collider col)
{
	// Leaving game_zone switches the ball to drifting and fading out.
	if(col==game_zone)
	{
		status=Type_MainGame_Ball_Status.outside;
	}
}
}
