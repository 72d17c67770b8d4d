/*
 * Moves a goalkeeper body to meet a shot and plays a matching save clip, then drops it back to
 * standing height. NotifyBallDestiny records the start position and calls RejectBall. RejectBall
 * sorts the stop point by height and side, fills the per-shot fields (clips, hit time, target,
 * easing curve) and schedules StopBall with Invoke. StopBall starts the clip and enables the
 * component, and only then does Update run a two-phase move: a rise to the target, then a fall
 * straight down to the centre marker's height. Awake and NotifyReset keep the component disabled
 * between shots, so Update does not run while idle.
 */
using UnityEngine;


public class Goalkeeper_level1 : GoalKeeper {

    public GameObject marker;
    /// <summary>
    /// Transform moved each frame; the offset from it to the marker transforms below is used so
    /// that the marked body part, not this origin, lands on the stop point.
    /// </summary>
    public Transform player_to_move;
    public Animation anim;
    /// <summary>
    /// Easing curves sampled with the 0..1 phase progress in Update; RejectBall picks one by shot
    /// height, and the fall phase keeps using the one the rise used.
    /// </summary>
    public AnimationCurve movement_evol_up;
    public AnimationCurve movement_evol_middle;
    public AnimationCurve movement_evol_down;
    /// <summary>
    /// Clip names looked up in anim; each height and side case in RejectBall pairs a save clip with
    /// the falling clip that Update plays once the rise ends.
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
    public string falling_middle_left_anim;
    public string falling_middle_right_anim;
	public string falling_down_left_anim;
	public string falling_down_right_anim;
	/// <summary>
	/// Body-part markers on the model, read while the keeper still stands at its start pose, so the
	/// offset each one gives is its offset at rest.
	/// </summary>
	public Transform foot_marker_up_r;
	public Transform middle_marker_r;
	public Transform down_marker_r;
	/// <summary>
	/// Fraction of a save clip's length at which contact happens. For example, 0.4 of a 1.5 s clip
	/// gives a 0.6 s rise. The centre clip uses middle_percent_to_hit_1, and the middle side clips
	/// use middle_percent_to_hit_2.
	/// </summary>
	public float up_percent_to_hit;
	public float middle_percent_to_hit_1;
	public float middle_percent_to_hit_2;
	public float down_percent_to_hit;

	/// <summary>
	/// After a catch one of max_points or low_points plays, picked by max_quality, and only outside
	/// pasive_mode.
	/// </summary>
	public AudioClip max_points;
	public AudioClip low_points;
    public AudioClip rejectball;
    /// <summary>
    /// Particle prefab spawned at the ball's position at contact.
    /// </summary>
    public GameObject catch_ps;
	/// <summary>
	/// Phase of the Update move: moving_up goes to the stop point, and moving_down drops back to
	/// standing height.
	/// </summary>
	enum Type_GoalKeeper_Jumping_Status {
		moving_up = 0x00,
		moving_down = 0x01,
	}
	/// <summary>
	/// Start, control and end points passed to Bezier.CCBezier3. The anchor always equals the start
	/// in this class, and all three are rewritten when the fall phase begins.
	/// </summary>
	private Vector3 initial_position;
	private Vector3 anchor_position;
	private Vector3 destiny_position;
	/// <summary>
	/// Phase progress: it grows by deltaTime × time_multiplier and the phase ends at 1, so
	/// time_multiplier is 1 divided by the phase length in seconds.
	/// </summary>
	private float accumulated_time;
	private float time_multiplier;
	/// <summary>
	/// anim_to_play is crossfaded by StopBall; anim_to_queue is played when the rise ends.
	/// </summary>
	private string anim_to_play;
	private string anim_to_queue;
	/// <summary>
	/// Seconds from StopBall to contact; it is also the lead time taken off the ball's flight time
	/// when StopBall is scheduled.
	/// </summary>
	private float seconds_to_hit;
    private Vector3 gk_position_destiny;
	private Type_GoalKeeper_Jumping_Status status;
	/// <summary>
	/// Marks a rise that ends in the air and needs a fall phase; every case in RejectBall sets it
	/// to true.
	/// </summary>
	private bool air_stop;
	/// <summary>
	/// Offset from player_to_move to the chosen marker, read when RejectBall runs.
	/// </summary>
	private Vector3 foots_correction;
	private AnimationCurve animation_curve_to_use;
    /// <summary>
    /// Shows the idle clip and disables the component, so Update waits for StopBall to enable it.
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
	/// Entry point for a new shot. It resets the phase state first, because RejectBall reads
	/// initial_position for the anchor. In pasive_mode, GKG_controller.ShootLast_CheckDefenseResult
	/// also gets the destination and probability_to_stop_center_and_down before the move is
	/// planned.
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

        RejectBall(seconds_to_complete, destiny_);
	}

    public override void NotifyObjectHit()
    {
        
    }
	
	/// <summary>
	/// Plans the save and schedules StopBall. When OutOfGoal is true for the destination it sets
	/// nothing and schedules nothing, so the keeper stays idle. With catches_ball the body targets
	/// the ball's destination; otherwise it targets the inherited gk_destiny.
	/// </summary>
	public void RejectBall(float seconds_to_reach_position, Vector3 destiny_)
	{
        if (!OutOfGoal(destiny_))
        {
            if (catches_ball)
            {
                position_to_perform_stop = destiny_;
            }
            else {
                position_to_perform_stop = gk_destiny;
            }
           
            // Height picks the easing curve and the row of clips; side picks the clip within that
            // row.
            Type_GK_Stop_Height height = GetShootHeight(position_to_perform_stop);
            Type_GK_Stop_Side side = GetShootSide(position_to_perform_stop);

            switch (height)
            {
                case Type_GK_Stop_Height.up:
                    animation_curve_to_use = movement_evol_up;
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim_to_play = up_left_anim;
                            anim_to_queue = falling_left_anim;
                            // Worked numbers that hold for every case: a 2 s clip × 0.25 gives
                            // seconds_to_hit 0.5 and time_multiplier 2. With a 1.2 s flight,
                            // StopBall fires after 0.7 s, so contact lands as the ball arrives.
                            seconds_to_hit = anim[up_left_anim].length * up_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            // High left adds the offset on x and z and subtracts it on y; the
                            // other cases use their own sign per axis, so keep each case's signs
                            // when changing one.
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            destiny_position = new Vector3(position_to_perform_stop.x + foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z + foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            // Delay is the flight time minus the rise time; no movement happens
                            // until StopBall runs.
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            Debug.LogError(destiny_position);
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = up_anim;
                            anim_to_queue = falling_right_anim;
                            seconds_to_hit = anim[up_anim].length * up_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                           
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            // High middle and high right subtract the marker offset on every axis.
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = up_right_anim;
                            anim_to_queue = falling_right_anim;
                            seconds_to_hit  = anim[up_right_anim].length * up_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            foots_correction = foot_marker_up_r.position - player_to_move.transform.position;
                            Debug.LogError(destiny_);
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.middle:
                     // Middle shots use the middle curve and middle_marker_r. Middle-left and
                     // centre both queue falling_middle_left_anim.
                     animation_curve_to_use = movement_evol_middle;
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim_to_play = middle_left_anim;
                        anim_to_queue = falling_middle_left_anim;
                            seconds_to_hit = anim[middle_left_anim].length *middle_percent_to_hit_2;
                            time_multiplier = 1/seconds_to_hit;
                            // Scheduling StopBall before foots_correction is read is harmless: the
                            // Invoke only fires after this method has returned and every field is
                            // set.
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            foots_correction = middle_marker_r.position - player_to_move.transform.position;
                            
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            Debug.LogError("L");
                            destiny_position = new Vector3(position_to_perform_stop.x + foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = center_anim;
                        anim_to_queue = falling_middle_left_anim;
                            seconds_to_hit = anim[center_anim].length * middle_percent_to_hit_1;
                            time_multiplier = 1/seconds_to_hit;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            foots_correction = middle_marker_r.position - player_to_move.transform.position;
                            
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            Debug.LogError("C");
                            destiny_position = new Vector3(position_to_perform_stop.x + foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = middle_right_anim;
                        anim_to_queue = falling_middle_right_anim;
                            seconds_to_hit = anim[middle_right_anim].length * middle_percent_to_hit_2;
                            time_multiplier = 1/seconds_to_hit;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            foots_correction = middle_marker_r.position - player_to_move.transform.position;
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            Debug.LogError("R");
                            // Middle right subtracts the offset on x and y but adds it on z.
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z + foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                    }
                    break;
                case Type_GK_Stop_Height.down:
                     // Low shots use down_marker_r and down_percent_to_hit for all three sides;
                     // middle and right share falling_down_right_anim.
                     animation_curve_to_use = movement_evol_down;
                    switch (side)
                    {
                        case Type_GK_Stop_Side.left:
                            anim_to_play = down_left_anim;
                        anim_to_queue = falling_down_left_anim;
                            seconds_to_hit = anim[down_left_anim].length * down_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            foots_correction = down_marker_r.position - player_to_move.transform.position;
                            destiny_position = new Vector3(position_to_perform_stop.x + foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z + foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                        case Type_GK_Stop_Side.middle:
                            anim_to_play = down_anim;
                        anim_to_queue = falling_down_right_anim;
                            seconds_to_hit = anim[down_anim].length * down_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            foots_correction = down_marker_r.position - player_to_move.transform.position;
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                        case Type_GK_Stop_Side.right:
                            anim_to_play = down_right_anim;
                        anim_to_queue = falling_down_right_anim;
                            seconds_to_hit = anim[down_right_anim].length * down_percent_to_hit;
                            time_multiplier = 1/seconds_to_hit;
                            this.Invoke("StopBall",seconds_to_reach_position - seconds_to_hit);
                            Debug.LogError(destiny_);
                            Debug.LogError(foots_correction);
                            foots_correction = down_marker_r.position - player_to_move.transform.position;
                            destiny_position = new Vector3(position_to_perform_stop.x - foots_correction.x, position_to_perform_stop.y - foots_correction.y, position_to_perform_stop.z - foots_correction.z);
                            anchor_position = initial_position;
                            air_stop = true;
                            break;
                    }
                    break;
            }
        }
	}

	/// <summary>
	/// Called by Invoke. It starts the rise only if ball.CanBeCatched() is true at that moment;
	/// otherwise nothing here enables Update for this shot. accumulated_time is cleared again so
	/// the rise starts from 0.
	/// </summary>
	public void StopBall()
	{
		if(ball.CanBeCatched()){
            Debug.LogError(anim_to_play);
            anim.CrossFade(anim_to_play);
			accumulated_time = 0.0f;
			this.enabled = true;
		}
	}

    /// <summary>
    /// Only enables Update, which then carries on with whatever phase state is stored.
    /// </summary>
    public void Jump()
    {
        this.enabled = true;
    }

    /// <summary>
    /// Snaps the body to center_position, restores idle and stops Update. The phase fields are left
    /// as they are until the next NotifyBallDestiny rewrites them.
    /// </summary>
    public override void NotifyReset()
    {
        player_to_move.position = center_position.position;
        anim.Play(idle_anim);
        this.enabled = false;
    }

    /// <summary>
    /// Below 1, the body follows the Bezier path with the progress reshaped by
    /// animation_curve_to_use. At 1 or more, the phase ends with the body set exactly on
    /// destiny_position, so any overshoot from a long frame is dropped.
    /// </summary>
    public void Update()
    {
        accumulated_time += Time.deltaTime * time_multiplier;
        if (accumulated_time >= 1.0f)
        {
            if (status == Type_GoalKeeper_Jumping_Status.moving_up)
            {
                player_to_move.position = destiny_position;
                // The ball and GKG_controller are told only on a catch. Without catches_ball the
                // rise still plays, but nothing is notified.
                if (catches_ball)
                {
                    Instantiate(catch_ps, ball.transform.position, Quaternion.identity);
                    audio.PlayOneShot(rejectball);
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
                    ball.BallHittedByGoalKeeper();
                    GKG_controller.GKeeperCachesBall(max_quality);
                }
                // Fall phase: a straight drop from the contact point to center_position's height,
                // keeping x and z. time_multiplier 10/3 makes it last 0.3 s, and the rise's easing
                // curve is reused.
                if (air_stop)
                {
                    Debug.LogError(anim_to_queue);
                    status = Type_GoalKeeper_Jumping_Status.moving_down;
                    anim.Play(anim_to_queue);
                    initial_position = player_to_move.transform.position;
                    this.destiny_position = new Vector3(player_to_move.transform.position.x, center_position.position.y, player_to_move.transform.position.z);
                    anchor_position = initial_position;
                    time_multiplier = 10.0f/3.0f;
                    accumulated_time = 0.0f;
                }
                else
                {
                    // Reached only when air_stop is false; it ends the move without a fall.
                    Instantiate(catch_ps, ball.transform.position, Quaternion.identity);
                    this.enabled = false;
                }
            }
            else
            {
                // End of the fall: snap to standing height and stop Update until the next
                // StopBall.
                player_to_move.position = this.destiny_position;
                this.enabled = false;
            }
        }
        else
        {
            player_to_move.position = Bezier.CCBezier3(initial_position, anchor_position, destiny_position, animation_curve_to_use.Evaluate(accumulated_time));

        }
    }
}
