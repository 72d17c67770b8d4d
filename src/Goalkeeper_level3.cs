/*
 * Puts the keeper at the ball the moment it arrives, in one step, then lets the body sink to the
 * floor. NotifyBallDestiny schedules two Invoke calls: MoveDown crossfades to a ready clip partway
 * through the flight, and StopBall fires when the ball is due. StopBall re-reads the ball's
 * position, picks a clip and a catching hand by height and side, moves the body there, handles the
 * catch and enables LateUpdate. LateUpdate then moves the body from the stop point down to y = 0,
 * taking longer for higher stops, and holds a caught ball in the chosen hand.
 */
using UnityEngine;

public class Goalkeeper_level3 : GoalKeeper
{
    public Transform player_to_move;
    public ParticleSystem movement_effect;
    /// <summary>
    /// Count emitted from movement_effect each time a save starts.
    /// </summary>
    public int particles_to_emit;
    public Transform hand_l;
    public Transform hand_r;
    public Animation anim;
    /// <summary>
    /// Descent time per world unit of stop height; a stop at y = 2 with 0.5 gives a 1 s descent.
    /// </summary>
    public float seconds_per_height_unit;
    public string idle_anim;
    public string idle_fast_anim;
    public string up_anim;
    public string center_anim;
    public string down_anim;
    public string up_left_anim;
    public string middle_left_anim;
    public string down_left_anim;
    public string up_right_anim;
    public string middle_right_anim;
    public string down_right_anim;
	public AudioClip max_points;
	public AudioClip low_points;
	public AudioClip catchball;
	public AudioClip teletransport;
	public GameObject ball_catch_ps;
	/// <summary>
	/// Fraction of the flight time after which MoveDown runs; 0.8 of a 1.5 s flight is 1.2 s.
	/// </summary>
	public float multiplier_to_get_ready = 0.8f;
    private Vector3 ball_destiny;
    /// <summary>
    /// End of the descent: the stop point's x and z at y = 0.
    /// </summary>
    private Vector3 floor_destiny;
    private float accumulated_time;
    private float time_multiplier;
    /// <summary>
    /// Hand chosen in StopBall; the caught ball and the catch effect follow it.
    /// </summary>
    private Transform hand_to_use;

    /// <summary>
    /// Shows idle and disables the component, so LateUpdate waits for StopBall.
    /// </summary>
    public void Awake()
    {

        
        anim.Play(idle_anim);
        this.enabled = false;
        
    }

    void Start()
    {
    }




    void ResetGK()
    {
    }

    /// <summary>
    /// Both Invoke calls are timed from this moment, so MoveDown runs before StopBall while
    /// multiplier_to_get_ready is below 1. The floor_destiny set here is replaced in StopBall.
    /// </summary>
    public override void NotifyBallDestiny(Vector3 destiny_, float seconds_to_complete)
    {
        accumulated_time = 0.0f;
        ball_destiny = destiny_;
        floor_destiny = new Vector3(ball_destiny.x, 0.0f, ball_destiny.z);

        if (pasive_mode)
        {
            GKG_controller.ShootLast_CheckDefenseResult(destiny_, probability_to_stop_center_and_down);
        }

        this.Invoke("MoveDown", seconds_to_complete * multiplier_to_get_ready);
        this.Invoke("StopBall", seconds_to_complete);
    }

    public override void NotifyObjectHit()
    {
        
    }

    public void MoveDown()
    {
        anim.CrossFade(idle_fast_anim, 0.2f);
    }

    /// <summary>
    /// Uses the ball's position at call time, not the announced destination, for both the OutOfGoal
    /// check and the catching stop point; nothing happens if either check fails.
    /// </summary>
    public void StopBall()
    {
        if (ball.CanBeCatched() && !OutOfGoal(ball.transform.position))
        {
            if (catches_ball)
            {
                position_to_perform_stop = ball.transform.position;
                floor_destiny = new Vector3(position_to_perform_stop.x, 0.0f, position_to_perform_stop.z);
            }
            else
            {
                position_to_perform_stop = gk_destiny;
                floor_destiny = new Vector3(position_to_perform_stop.x, 0.0f, position_to_perform_stop.z);
            }

            movement_effect.Emit(particles_to_emit);
            Type_GK_Stop_Height height = GetShootHeight(position_to_perform_stop);
            Type_GK_Stop_Side side = GetShootSide(position_to_perform_stop);

            // Left and middle stops use the right hand and right stops the left, except the low
            // middle stop, which uses the left.
            switch (height)
            {
                case Type_GK_Stop_Height.up:
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim.Play(up_left_anim);
                            hand_to_use = hand_r;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim.Play(up_anim);
                            hand_to_use = hand_r;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim.Play(up_right_anim);
                            hand_to_use = hand_l;
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.middle:
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim.Play(middle_left_anim);
                            hand_to_use = hand_r;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim.Play(center_anim);
                            hand_to_use = hand_r;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim.Play(middle_right_anim);
                            hand_to_use = hand_l;
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.down:
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim.Play(down_left_anim);
                            hand_to_use = hand_r;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim.Play(down_anim);
                            hand_to_use = hand_l;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim.Play(down_right_anim);
                            hand_to_use = hand_l;
                            break;
                    }
                    break;
            }
			// The body jumps straight to the stop point, with no path in between.
			player_to_move.transform.position = position_to_perform_stop;
			audio.PlayOneShot(teletransport);
			if(catches_ball){
				audio.PlayOneShot(catchball);
				ball.GoalKeeperCatchsBall();
				if (!pasive_mode)
                {
                    if (max_quality)
                    {
                        audio.PlayOneShot(max_points);
                    }
                    else {
                        audio.PlayOneShot(low_points);
                    }
                }
                GKG_controller.GKeeperCachesBall(max_quality);
                // The catch effect is parented to the hand at its origin, so it moves with the
                // hand.
                GameObject ball_catch_ps_instance = Instantiate(ball_catch_ps) as GameObject;
				ball_catch_ps_instance.transform.parent = hand_to_use.transform;
				ball_catch_ps_instance.transform.localPosition = Vector3.zero;
			}
            // The descent lasts player_to_move.position.y × seconds_per_height_unit seconds,
            // measured from the stop point the body was just moved to.
            time_multiplier = 1.0f / (player_to_move.position.y * seconds_per_height_unit);

            accumulated_time = 0.0f;
            this.enabled = true;
        }
    }

    public override void NotifyReset()
    {
        player_to_move.position = center_position.position;
        anim.Play(idle_anim);
        this.enabled = false;
    }

    /// <summary>
    /// Runs after animation has posed the hands each frame, so the ball pinned to hand_to_use
    /// follows the current pose. Nothing here disables the component: the body rests at
    /// floor_destiny, and a caught ball stays in the hand until NotifyReset.
    /// </summary>
    public void LateUpdate()
    {
        accumulated_time += Time.deltaTime * time_multiplier;

        if (catches_ball)
        {
            ball.transform.position = hand_to_use.transform.position;
            if (accumulated_time >= 1.0f)
            {
                // The catching slide starts from the teleport point, where the ball was caught.
                player_to_move.position = Vector3.Lerp(position_to_perform_stop, floor_destiny, 1.0f);
            }
            else
            {
                player_to_move.position = Vector3.Lerp(position_to_perform_stop, floor_destiny, accumulated_time);
            }
        }
        else
        {
            // Without a catch the body still sinks from the stop point to the floor, and the ball
            // is left alone.
            if (accumulated_time >= 1.0f)
            {
                player_to_move.position = Vector3.Lerp(position_to_perform_stop, floor_destiny, 1.0f);
            }
            else
            {
                player_to_move.position = Vector3.Lerp(position_to_perform_stop, floor_destiny, accumulated_time);
            }
        }
    }
}
