/*
 * Plans a save when a shot is announced and moves the keeper at the right moment, but only high
 * shots leave the ground. NotifyBallDestiny resets the phase and calls RejectBall, which picks
 * clips and a target by shot height and side and schedules StopBall. StopBall plays a move sound,
 * starts the clip and enables Update. For high shots Update runs a rise and then a 0.1 s fall to
 * the centre marker's height. For middle and low shots it slides the body at ground level to the
 * shot's x and z and stops there, with linear progress and no easing curve.
 */
using UnityEngine;


public class Goalkeeper_level2 : GoalKeeper {
	
    /// <summary>
    /// Transform moved by Update; on high saves, foot_marker_up_r's offset from it puts the marker,
    /// not this origin, on the stop point.
    /// </summary>
    public Transform player_to_move;
    public Animation anim;
    /// <summary>
    /// Clip names looked up in anim. Only the three high cases queue a falling clip; the others
    /// queue an empty name, which Update never plays because air_stop is false for them.
    /// </summary>
    public string idle_anim;
    public string up_anim;
    public string center_anim;
    public string down_anim;
    public string up_left_anim;
    public string middle_left_anim;
    public string down_left_anim;
    public string up_right_anim;
    public string middle_right_anim;
    public string down_right_anim;
    public string falling_left_anim;
    public string falling_right_anim;
	public Transform foot_marker_up_r;
	/// <summary>
	/// Fraction of a save clip's length at which contact happens: seconds_to_hit = clip length ×
	/// fraction.
	/// </summary>
	public float up_percent_to_hit;
	public float middle_percent_to_hit_1;
	public float middle_percent_to_hit_2;
	public float down_percent_to_hit;
	
	/// <summary>
	/// move plays when StopBall starts a save. max_points or low_points plays after a catch, picked
	/// by max_quality, and is skipped in pasive_mode.
	/// </summary>
	public AudioClip max_points;
	public AudioClip low_points;
	public AudioClip move;
    public AudioClip rejectball;
    public GameObject ball_catch_ps;
	/// <summary>
	/// Phase of the Update move: rise to the stop point, then drop back for high saves.
	/// </summary>
	enum Type_GoalKeeper_Jumping_Status {
		moving_up = 0x00,
		moving_down = 0x01,
	}
	/// <summary>
	/// Path points for Bezier.CCBezier3; the anchor always equals the start.
	/// </summary>
	private Vector3 initial_position;
	private Vector3 anchor_position;
	private Vector3 destiny_position;
	/// <summary>
	/// Phase progress from 0 to 1; time_multiplier is 1 divided by the phase length in seconds.
	/// </summary>
	private float accumulated_time;
	private float time_multiplier;
	private string anim_to_play;
	private string anim_to_queue;
	private float seconds_to_hit;
    private Vector3 gk_position_destiny;
	private Type_GoalKeeper_Jumping_Status status;
	/// <summary>
	/// True only for high shots, which need a fall after contact.
	/// </summary>
	private bool air_stop;
	private Vector3 foots_correction;
    /// <summary>
    /// Shows idle and disables the component so Update waits for StopBall.
    /// </summary>
    private void Awake ()
    {
       
        anim.Play(idle_anim);
        this.enabled = false;
    }

    void Start ()
    {
    }



    void ResetGK()
    {
    }
	
	/// <summary>
	/// Resets phase state before RejectBall, which reads initial_position for both the anchor and
	/// the ground-level target height.
	/// </summary>
	public override void NotifyBallDestiny(Vector3 destiny_,float seconds_to_complete)
	{
		status = Type_GoalKeeper_Jumping_Status.moving_up;
		accumulated_time = 0.0f;
		initial_position = player_to_move.position;

        if (pasive_mode)
        {
            GKG_controller.ShootLast_CheckDefenseResult(destiny_, probability_to_stop_center_and_down);
        }

        RejectBall(seconds_to_complete,destiny_);
	}

    public override void NotifyObjectHit()
    {
        
    }
	
	/// <summary>
	/// Plans a save for a destination inside the goal and schedules StopBall after
	/// seconds_to_reach_position - seconds_to_hit seconds, so contact matches the ball's arrival.
	/// Out-of-goal shots schedule nothing. The target is the destination with catches_ball and
	/// gk_destiny without it.
	/// </summary>
	public void RejectBall(float seconds_to_reach_position, Vector3 destiny_)
	{
        if (!OutOfGoal(destiny_))
        {
            if (catches_ball)
            {
                position_to_perform_stop = destiny_;
            }
            else
            {
                position_to_perform_stop = gk_destiny;
            }

            Type_GK_Stop_Height height = GetShootHeight(position_to_perform_stop);
            Type_GK_Stop_Side side = GetShootSide(position_to_perform_stop);

            switch (height)
            {
                case Type_GK_Stop_Height.up:
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim_to_play = up_left_anim;
                            anim_to_queue = falling_left_anim;
                            // Example: a 1.6 s clip × 0.5 gives 0.8 s to contact and
                            // time_multiplier 1.25; with a 2 s flight, StopBall fires after 1.2 s.
                            seconds_to_hit = anim[up_left_anim].length * up_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            // High left adds the marker offset on x and z; high middle and high
                            // right subtract it on every axis.
                            destiny_position = new Vector3(position_to_perform_stop.x + foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z + foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            Debug.LogError(destiny_position);
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = up_anim;
                            anim_to_queue = falling_right_anim;
                            seconds_to_hit = anim[up_anim].length * up_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = up_right_anim;
                            anim_to_queue = falling_right_anim;
                            seconds_to_hit = anim[up_right_anim].length * up_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.middle:
                    switch (side)
                    {
                        // Middle and low saves stay on the ground: the target takes the shot's x
                        // and z but keeps the starting height, air_stop is false, and no falling
                        // clip is queued.
                        case Type_GK_Stop_Side.left:
                            anim_to_play = middle_left_anim;
                            anim_to_queue = string.Empty;
                            seconds_to_hit = anim[middle_left_anim].length * middle_percent_to_hit_2;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = center_anim;
                            anim_to_queue = string.Empty;
                            // The centre clip uses middle_percent_to_hit_1; the middle side clips
                            // use middle_percent_to_hit_2.
                            seconds_to_hit = anim[center_anim].length * middle_percent_to_hit_1;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = middle_right_anim;
                            anim_to_queue = string.Empty;
                            seconds_to_hit = anim[middle_right_anim].length * middle_percent_to_hit_2;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.down:
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim_to_play = down_left_anim;
                            anim_to_queue = string.Empty;
                            // All three low sides share down_percent_to_hit.
                            seconds_to_hit = anim[down_left_anim].length * down_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = down_anim;
                            anim_to_queue = string.Empty;
                            seconds_to_hit = anim[down_anim].length * down_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = down_right_anim;
                            anim_to_queue = string.Empty;
                            seconds_to_hit = anim[down_right_anim].length * down_percent_to_hit;
                            time_multiplier = 1 / seconds_to_hit;
                            this.Invoke("StopBall", seconds_to_reach_position - seconds_to_hit);
                            destiny_position = new Vector3(position_to_perform_stop.x, initial_position.y, position_to_perform_stop.z);
                            anchor_position = initial_position;
                            air_stop = false;
                            break;
                    }
                    break;
            }
        }
	}

	/// <summary>
	/// Runs at the scheduled time. If ball.CanBeCatched() is false, nothing starts and Update stays
	/// disabled.
	/// </summary>
	public void StopBall()
	{
		if(ball.CanBeCatched()){
			audio.PlayOneShot(move);
			anim.CrossFade(anim_to_play);
			accumulated_time = 0.0f;
			this.enabled = true;
		}
	}

    /// <summary>
    /// Only enables Update, which carries on with the stored phase state.
    /// </summary>
    public void Jump()
    {
        this.enabled = true;
    }

    /// <summary>
    /// Snaps to center_position, restores idle and stops Update; phase fields wait for the next
    /// NotifyBallDestiny.
    /// </summary>
    public override void NotifyReset()
    {
        player_to_move.position = center_position.position;
        anim.Play(idle_anim);
        this.enabled = false;
    }

    /// <summary>
    /// Progress goes to the Bezier path without easing. Reaching 1 ends a phase by snapping to
    /// destiny_position, which drops any overshoot.
    /// </summary>
    public void Update()
    {
        accumulated_time  += Time.deltaTime*time_multiplier;
        if(accumulated_time >= 1.0f)
        {
			if(status == Type_GoalKeeper_Jumping_Status.moving_up){
				player_to_move.position = destiny_position;
				// Contact effects and notifications happen only with catches_ball.
				if (catches_ball)
				{
					audio.PlayOneShot(rejectball);
					Instantiate(ball_catch_ps, ball.transform.position, Quaternion.identity);
					if (!pasive_mode)
                    {
                        if (max_quality)
                        {
                            audio.PlayOneShot(max_points);
                        }
                        else
                        {
                            audio.PlayOneShot(low_points);
                        }
                    }
					ball.BallHittedByGoalKeeper();

                    GKG_controller.GKeeperCachesBall(max_quality);
                }
				// High saves drop from the contact point to center_position's height, keeping x
				// and z. time_multiplier 10 makes the drop last 0.1 s.
				if(air_stop)
				{
					status = Type_GoalKeeper_Jumping_Status.moving_down;
					anim.Play(anim_to_queue);
					initial_position = player_to_move.transform.position;
					this.destiny_position = new Vector3(player_to_move.transform.position.x , center_position.position.y, player_to_move.transform.position.z);
					anchor_position = initial_position;
					time_multiplier = 10;
					accumulated_time = 0.0f;
				}
				else
				{
					// Ground saves finish here; Update stops until the next StopBall.
					this.enabled = false;
				}
			}
			else{
				// End of the fall: snap to standing height and stop.
				player_to_move.position = this.destiny_position;
				this.enabled = false;
			}
        }
        else
        {
            player_to_move.position = Bezier.CCBezier3(initial_position,anchor_position,destiny_position,accumulated_time);

        }
    }
}
