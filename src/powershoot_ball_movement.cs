/*
 * Animates a shot ball. MoveToDestiny plays the shooter's hit animation, and the ball starts
 * moving at the hit moment, travels straight to the target and pushes the obstacle back with the
 * shot's power. It then flies back along a Bezier arc to initial_position and notifies the game
 * control. Update is enabled only while the ball moves, and accumulated_time runs from 0 to 1 at
 * time_multiplier per second. SetBallHittingCharacter has to be called before MoveToDestiny
 * because that method uses its animation.
 */
using System;
using UnityEngine;

public class powershoot_ball_movement : MonoBehaviour {
	public Transform main_go;
	public Type_TurnGame_Current_Player player;
	public TrainingObstacleControl obstacle_to_move;
	public PowerShooterGameControl power_game_control;
	public RotateGeometrySlowdownStop rotate_and_stop;
	public Transform initial_position;
	public Transform rebound_height_anchor;
	public Transform max_height_anchor;
	/// <summary>
	/// The rebound arc rises by (1 / power) * this value, so weaker shots bounce higher; power 2
	/// with 10 adds 5 units.
	/// </summary>
	public float power_to_height_multiplier = 10;
	/// <summary>
	/// Scales the return trip's progress rate, so 0.25 makes the return take four times as long as
	/// the outward trip.
	/// </summary>
	public float rebound_time_correction_multiplier = 0.25f; // rebound catchup time
	public AudioClip largecan_hit_01;
	public AudioClip largecan_hit_02;

	private bool use_anchor;
	private Vector3 ini;
	private Vector3 anchor;
	private Vector3 dest;

	private float accumulated_time;
	private float time_multiplier;
	private Vector3 free_movement;
	private Type_Movement type_movement;
	private float last_power_used;

	private Animation anim;

	private string hitting_animation;
	private string idle_animation;
	private float seconds_to_hit;
	private float rnd_val;

	// Use this for initialization
	void Awake () {
		enabled = false; // disable the update
	}

	public void SetInitialPosition( Vector3 initial_pos ){
		main_go.transform.position = initial_pos;
	}

	public void SetBallHittingCharacter( Animation animat , string hitting_animation_name , string idle_animation_name , float anim_percent_to_hit ){
		anim = animat;
		hitting_animation = hitting_animation_name;
		idle_animation = idle_animation_name;

		// For example, a 1.2-second clip hit at 0.5 starts the ball after 0.6 seconds; the clip
		// name has to exist in the Animation.
		seconds_to_hit = animat[ hitting_animation_name ].length * anim_percent_to_hit;
	}

	public void MoveToDestiny( float power , Vector3 initial_pos , Vector3 destiny_pos , float seconds_per_unit ){
		type_movement = Type_Movement.straight;

		last_power_used = power;
		
		ini = initial_pos;
		dest = destiny_pos;
		
		accumulated_time = 0.0f;

		anchor = dest;

		float dist = Vector3.Distance( destiny_pos , initial_pos );

		// Distance 5 at 0.2 seconds per unit gives a 1-second trip and a multiplier of 1.
		time_multiplier = 1 / ( ( dist * seconds_per_unit ) );

		// Taken from the curve between t 0.99 and 1, times 100 and divided by the trip duration;
		// it keeps the ball drifting after arrival.
		free_movement = ( 100 / ( dist * seconds_per_unit ) ) * ( ( Bezier.CCBezier3( ini , anchor , dest , 1.0f ) ) - ( Bezier.CCBezier3( ini , anchor , dest , 0.99f ) ) );

		// A hit that comes while the animation is still playing restarts it from 0 and cancels the
		// earlier BackToIdle, so it does not cut the new swing short.
		if( anim.IsPlaying( hitting_animation ) ){
			CancelInvoke( "BackToIdle" );
			anim[ hitting_animation ].time = 0.0f;
			anim.Play( hitting_animation );
		} else{
			anim.CrossFade( hitting_animation );
		}
		Invoke( "BackToIdle" , anim[ hitting_animation ].length );
		Invoke( "ActivateMovement" , seconds_to_hit );
	}

	public void BackToIdle(){
		anim.CrossFade( idle_animation );
	}

	public void ActivateMovement(){
		audio.Play();
		// The rotation lasts three times the trip's length in seconds (1 / time_multiplier).
		rotate_and_stop.StartRotation( ( 1.0f / time_multiplier ) * 3.0f ,  ( 1.0f / time_multiplier ) * 3.0f );
		enabled = true;
	}

	private void Update () {
		accumulated_time += Time.deltaTime * time_multiplier;
		// The arrival branch runs once per leg. Rebound resets accumulated_time to 0 after the
		// straight leg, and the parabolic arrival disables Update.
		if( accumulated_time >= 1.0f ){
			if( UnityEngine.Random.value > 0.5f ){
				audio.PlayOneShot( largecan_hit_01 );
			} else{
				audio.PlayOneShot( largecan_hit_02 );
			}
			main_go.position += free_movement * Time.deltaTime; // keeps moving it after arriving to destination simulating a smoth end

			// rebound
			switch( type_movement ){
			case Type_Movement.straight:
				obstacle_to_move.MoveBack( last_power_used );
				Rebound();
				break;
			case Type_Movement.parabolic:
				ResetPosition();
				enabled = false;
				break;
			default:
				break;
			}
		} else{
			//Update
			switch( type_movement ){
			case Type_Movement.straight:
				main_go.position = Vector3.Lerp( ini , dest , accumulated_time );
				break;
			case Type_Movement.parabolic:
				main_go.position = Bezier.CCBezier3( ini , anchor , dest , accumulated_time );
				break;
			default:
				break;
			}

		}
	}

	private void Rebound(){
		type_movement = Type_Movement.parabolic;

		// Starts from this component's own transform rather than main_go. The arc peak adds
		// rebound_height_anchor's y and the power term to the midpoint, and is capped at
		// max_height_anchor's y.
		ini = transform.position;
		dest = initial_position.position;
		accumulated_time = 0.0f;

		time_multiplier = time_multiplier * rebound_time_correction_multiplier;

		anchor = ( ini + dest ) / 2.0f + ( Vector3.up * rebound_height_anchor.position.y ) + ( Vector3.up *  ( 1.0f / last_power_used ) * power_to_height_multiplier );
		if( anchor.y > max_height_anchor.position.y ){
			anchor = new Vector3( anchor.x , max_height_anchor.position.y , anchor.z ); 
		}
	}

	private void ResetPosition(){
		// Snaps the ball home and tells the game control the shot is finished.
		main_go.position = initial_position.position;
		power_game_control.NotifyShootFinished( player );
	}
}
