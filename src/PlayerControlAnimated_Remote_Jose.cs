/*
 * Drives one runner that switches between two lanes, jumps and ducks. Its actions come from a
 * queued event list (remote or CPU) or from the numeric keypad (local2). Each FixedUpdate
 * refreshes the speed-based timing, then the chosen control method may start one action and
 * advances the current action by one step. Every timed action shares accumulated_time, a progress
 * value running from 0 to 1, and ends through setStateToIdle. That method either commits a lane
 * change or parks the runner in wait briefly before it returns to idle. Start fits the lines used
 * to shrink and restore the box collider while ducking, and initiate sets the starting lane and
 * the control source.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerControlAnimated_Remote_Jose : MonoBehaviour {


	/// <summary>
	/// Current action; the control methods use it to pick which step method runs in each fixed
	/// step.
	/// </summary>
	public PlayerState playerState;
	/// <summary>
	/// Lane the runner occupies; it is flipped only when setStateToIdle finishes a move between two
	/// different lane anchors.
	/// </summary>
	public PlayerCorridorSituation playerCorridorSituation;
	/// <summary>
	/// Chooses in FixedUpdate whether actions come from the remote log, the keypad or the CPU
	/// queue; set by initiate.
	/// </summary>
	private PlayerConnectionType playerConnection;


	public BoxCollider boxcollider;
	/// <summary>
	/// Lane anchors. Lateral moves lerp between their positions, and jumps take x and z from the
	/// current one.
	/// </summary>
	public Transform left_way;			
	public Transform right_way;	  

	/// <summary>
	/// initiate uses this as 1/seconds_to_turn, but once UpdateVelocity sees a speed it becomes a
	/// factor: the movement multiplier is weighting_coefficient * seconds_to_turn.
	/// </summary>
	public float seconds_to_turn=0.5f;
	public float seconds_to_jump=0.5f;

	/// <summary>
	/// Start rescales this by scaleFenceHeigh and 0.9: 2.8 * 0.01 * 0.9 = 0.0252, the collider
	/// height reached while ducking.
	/// </summary>
	public float fenceHeigh = 2.8f;
	public float scaleFenceHeigh=0.01f;

	/// <summary>
	/// Normalized progress shared by every timed action: 0 at the start, and the action ends once
	/// it passes 1. setStateToIdle and the move methods set it back to 0.
	/// </summary>
	private float accumulated_time=0.0f; 
	private float time_multiplier_movement;
	private float time_multiplier_jump;

	/// <summary>
	/// actual_position is the lane the runner stands in and next_position the lane it heads for.
	/// They are equal except during a lane change, which is how setStateToIdle tells a finished
	/// move from any other action.
	/// </summary>
	private Transform actual_position;
	private Transform next_position;

	private float new_velocity;
	private float weighting_coefficient;	//velocity / 13.5
	private float weighting_coefficient_inverse; //1 / weighting_coefficient 

	/// <summary>
	/// Progress values that split a duck: the collider shrinks until endOfTimeFirstLine, holds
	/// until beginningOfTimeSecondLine, then grows back by progress 1.
	/// </summary>
	public float endOfTimeFirstLine = 0.33f;
	public float beginningOfTimeSecondLine = 0.8f;
	/// <summary>
	/// Each holds a line as (slope, intercept) over progress, as returned by calculateLine;
	/// ini_center_size_collider holds the starting (center.y, size.y).
	/// </summary>
	private Vector2 first_line_size;
	private Vector2 second_line_size;
	private Vector2 first_line_center_position;
	private Vector2 second_line_center_position;
	private Vector2 ini_center_size_collider;

	/// <summary>
	/// gameControllerLocal holds the remote event log; gameController supplies the meters travelled
	/// and the CPU queue.
	/// </summary>
	public GameObject gameControllerLocal;
	public GameObject gameController;

	/// <summary>
	/// Head of the remote log, read before its meter is reached, so it can hold an event not yet
	/// executed.
	/// </summary>
	public eventList_control eventListToReceive;
	private eventList_control eventListToExecute;

	/// <summary>
	/// Fits four lines from the collider's starting center and height. The shrink lines go from the
	/// start values at progress 0 to the fence values at endOfTimeFirstLine, and the grow lines go
	/// from the fence values at beginningOfTimeSecondLine back to the start at 1. With a center of
	/// fenceHeigh/2 and a size of fenceHeigh, the ducked box spans 0 to fenceHeigh on its local y
	/// axis. Example: size.y 0.045 with the defaults gives slope (0.0252 - 0.045) / 0.33 = -0.06
	/// and intercept 0.045.
	/// </summary>
	void Start () {
		fenceHeigh = fenceHeigh*scaleFenceHeigh*0.9f;
		Debug.LogError ("size collider: " + boxcollider.size.x + " " + boxcollider.size.y + " " + boxcollider.size.z );
		Debug.LogError ("center collider: " + boxcollider.center.x + " " + boxcollider.center.y + " " + boxcollider.center.z );
		ini_center_size_collider= new Vector2(boxcollider.center.y, boxcollider.size.y);
		first_line_center_position=calculateLine(new Vector2(0.0f,boxcollider.center.y),new Vector2(endOfTimeFirstLine,fenceHeigh/2f) );
		second_line_center_position=calculateLine(new Vector2(beginningOfTimeSecondLine,fenceHeigh/2f),new Vector2(1.0f,boxcollider.center.y));
		first_line_size=calculateLine(new Vector2(0.0f,boxcollider.size.y),new Vector2(endOfTimeFirstLine,fenceHeigh) );
		second_line_size=calculateLine(new Vector2(beginningOfTimeSecondLine,fenceHeigh),new Vector2(1.0f,boxcollider.size.y));
		Debug.LogError ("m = " + second_line_size.x + " n = " + second_line_size.y + " altura: " + fenceHeigh) ;
	}

	/// <summary>
	/// Puts the runner idle in the left lane with both lane references on left_way, so the first
	/// completed lane change flips the lane flag to right. The movement multiplier stays
	/// 1/seconds_to_turn until UpdateVelocity replaces it.
	/// </summary>
	public void initiate(PlayerConnectionType pl){
		time_multiplier_movement = 1.0f / seconds_to_turn;
		accumulated_time = 0.0f;

		playerState = PlayerState.idle;
		playerCorridorSituation = PlayerCorridorSituation.left;

		this.gameObject.transform.position = left_way.position;
		actual_position = left_way;
		next_position = left_way;
		// Placeholder head event; controlRemote reassigns it from the log before anything is
		// dispatched.
		eventListToReceive= new eventList_control(0.0f,eventList.player_turn_right);
		this.playerConnection = pl;
		Debug.LogError ("Second player: " + playerConnection);
	}

	/// <summary>
	/// Takes at most one event per step from the front of the local log. Later events wait behind
	/// an earlier one that is not yet due.
	/// </summary>
	private void controlRemote(){
		if (gameControllerLocal.GetComponent<game_control> ().eventListLogger.Count > 0) {

			eventListToReceive = (eventList_control)gameControllerLocal.GetComponent<game_control> ().eventListLogger [0];

			// Due once gameController's meters reach the event's meter. An action started below
			// has already advanced one step, and the state switch further down advances it again
			// in the same step.
			if(gameController.GetComponent<game_control>().meters >= eventListToReceive.meter){
				gameControllerLocal.GetComponent<game_control> ().eventListLogger.RemoveAt (0);
				// Both fence hits lead to hitToFenceUp; the good and bad outcome events are only
				// logged.
				switch(eventListToReceive.eventType){
				case eventList.player_jump:
					Debug.LogError("Remote Jumping...");
					setStateToJump();
					break;
				case eventList.player_turn_left:
					Debug.LogError("Remote Turning Left...");
					moveToLeft();
					break;
				case eventList.player_turn_right:
					Debug.LogError("Remote Turning Right...");
					moveToRight();
					break;
				case eventList.player_go_down:
					Debug.LogError("Remote Running Down...");
					moveToRunDown();
					break;
				case eventList.cone_hit:
					Debug.LogError("Remote cone hit");
					hitToCone();
					break;
				case eventList.fence_high_hit:
					Debug.LogError("Remote Fence High Hit");
					hitToFenceUp();
					break;
				case eventList.fence_down_hit:
					Debug.LogError("Remote Fence Down Hit");
					hitToFenceUp();
					break;
				case eventList.cone_bad:
					Debug.LogError("Remote Cone Bad");
					break;
				case eventList.cone_good:
					Debug.LogError("Remote Cone Good");
					break;
				case eventList.fence_down_good:
					Debug.LogError("Remote Fence Down Good");
					break;
				case eventList.fence_high_good:
					Debug.LogError("Remote Fence High Good");
					break;
				}
			}
		}
		
		// Advances the running action by one step. Idle does nothing here, and wait (set by
		// setStateToIdle) has no case, so it is left to the Invoke timer.
		switch(playerState){
		case PlayerState.idle:
			break;
		case PlayerState.toLeft:
			lateralMovement();
			break;
		case PlayerState.toRight:
			lateralMovement();
			break;
		case PlayerState.toJump:
			jump();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		case PlayerState.hitToCone:
			lateralMovement();
			break;
		case PlayerState.hitToFenceUp:
			lateralMovement();
			break;
		case PlayerState.hitToFenceDown:
			lateralMovement();
			break;							
		}
	}

	/// <summary>
	/// Keys are read only while idle, so no new action can start until the current one ends and any
	/// wait delay has passed.
	/// </summary>
	private void controlLocal2(){

		switch(playerState){
		case PlayerState.idle:
			checkKeyboard();
			break;
		case PlayerState.toLeft:
			lateralMovement();
			break;
		case PlayerState.toRight:
			lateralMovement();
			break;
		case PlayerState.toJump:
			jump();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		case PlayerState.hitToCone:
			lateralMovement();
			break;
		case PlayerState.hitToFenceUp:
			lateralMovement();
			break;
		case PlayerState.hitToFenceDown:
			lateralMovement();
			break;							
		}
	}

	/// <summary>
	/// Returns the slope m and intercept n of the line through two (progress, value) points, so
	/// value = m * t + n. Equal x values divide by zero and give infinity or NaN.
	/// </summary>
	private Vector2 calculateLine(Vector2 initial, Vector2 final){
		float m = (final.y - initial.y) / (final.x - initial.x);
		float n = initial.y - (initial.x * m);
		Debug.LogError ("M: " + m + " N: " + n);
		return new Vector2(m, n);
	}

	/// <summary>
	/// Advances the duck by one step and reshapes only the collider's y center and height. Between
	/// the two time windows nothing is set, so the collider keeps the last value from the first
	/// line. At 1 or more it restores the values saved in Start and ends through setStateToIdle;
	/// because the lanes did not change, the runner goes to wait.
	/// </summary>
	public void changeboxcollider(){
		accumulated_time += Time.deltaTime * time_multiplier_movement;
		if (accumulated_time <= endOfTimeFirstLine) {
			boxcollider.center = new Vector3 (boxcollider.center.x, first_line_center_position.x * accumulated_time + first_line_center_position.y, boxcollider.center.z);
			boxcollider.size = new Vector3 (boxcollider.size.x, first_line_size.x * accumulated_time + first_line_size.y, boxcollider.size.z);
		} else if (accumulated_time > beginningOfTimeSecondLine && accumulated_time < 1.0f) {
			boxcollider.center = new Vector3 (boxcollider.center.x, second_line_center_position.x * accumulated_time + second_line_center_position.y, boxcollider.center.z);
			boxcollider.size = new Vector3 (boxcollider.size.x, second_line_size.x * accumulated_time + second_line_size.y, boxcollider.size.z);
		}else if (accumulated_time >= 1.0f) {
			boxcollider.center = new Vector3 (boxcollider.center.x, ini_center_size_collider.x, boxcollider.center.z);
			boxcollider.size = new Vector3 (boxcollider.size.x, ini_center_size_collider.y, boxcollider.size.z);
			setStateToIdle ();
		}
	}

	public void changeCollider_old(){
		accumulated_time += Time.deltaTime * time_multiplier_movement;
		if (accumulated_time <= 0.35f) {
			boxcollider.size = new Vector3 (boxcollider.transform.position.x, (-accumulated_time * 0.0343f) + 0.045f, boxcollider.transform.position.z);
			boxcollider.center = new Vector3 (boxcollider.transform.position.x, (-accumulated_time * 1.886f) + 2.45f, boxcollider.transform.position.z);
		} else if (accumulated_time > 0.35f && accumulated_time <= 0.42) {
			boxcollider.size = new Vector3 (boxcollider.transform.position.x, (-accumulated_time * 0.1428f) + 0.083f, boxcollider.transform.position.z);
			boxcollider.center = new Vector3 (boxcollider.transform.position.x, (-accumulated_time * 6.714f) + 4.14f, boxcollider.transform.position.z);
		} else if (accumulated_time > 0.8f && accumulated_time < 1.0f) {
			boxcollider.size = new Vector3 (boxcollider.transform.position.x, (accumulated_time * 0.11f) - 0.065f, boxcollider.transform.position.z);
			boxcollider.center = new Vector3 (boxcollider.transform.position.x, (accumulated_time * 5.65f) - 3.2f, boxcollider.transform.position.z);
		}else if (accumulated_time >= 1.0f) {
			boxcollider.size = new Vector3 (boxcollider.transform.position.x, 0.045f, boxcollider.transform.position.z);
			boxcollider.center = new Vector3 (boxcollider.transform.position.x, 2.45f, boxcollider.transform.position.z);
			setStateToIdle ();
		}
	}

	/// <summary>
	/// Same gating and dispatch as controlRemote, but it reads gameController's CPU queue into
	/// eventListToExecute.
	/// </summary>
	private void controlCPU_IA(){
		if (gameController.GetComponent<game_control> ().eventListCPU.Count > 0) {
			Debug.LogError ("Count: " + gameController.GetComponent<game_control>().eventListCPU.Count);
			eventListToExecute = (eventList_control)gameController.GetComponent<game_control> ().eventListCPU [0];
			Debug.LogError ("Queued: " + eventListToExecute.eventType + " (" + eventListToExecute.meter + ")");
			if(gameController.GetComponent<game_control>().meters >= eventListToExecute.meter){
				gameController.GetComponent<game_control>().eventListCPU.RemoveAt (0);
				switch(eventListToExecute.eventType){
				case eventList.player_jump:
					Debug.LogError("Remote Jumping...");
					setStateToJump();
					break;
				case eventList.player_turn_left:
					Debug.LogError("Remote Turning Left...");
					moveToLeft();
					break;
				case eventList.player_turn_right:
					Debug.LogError("Remote Turning Right...");
					moveToRight();
					break;
				case eventList.player_go_down:
					Debug.LogError("Remote Running Down...");
					moveToRunDown();
					break;
				case eventList.cone_hit:
					Debug.LogError("Remote cone hit");
					hitToCone();
					break;
				case eventList.fence_high_hit:
					Debug.LogError("Remote Fence High Hit");
					hitToFenceUp();
					break;
				case eventList.fence_down_hit:
					Debug.LogError("Remote Fence Down Hit");
					hitToFenceUp();
					break;
				case eventList.cone_bad:
					Debug.LogError("Remote Cone Bad");
					break;
				case eventList.cone_good:
					Debug.LogError("Remote Cone Good");
					break;
				case eventList.fence_down_good:
					Debug.LogError("Remote Fence Down Good");
					break;
				case eventList.fence_high_good:
					Debug.LogError("Remote Fence High Good");
					break;
				}
			}
		}
		
		switch(playerState){
		case PlayerState.idle:
			break;
		case PlayerState.toLeft:
			lateralMovement();
			break;
		case PlayerState.toRight:
			lateralMovement();
			break;
		case PlayerState.toJump:
			jump();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		case PlayerState.hitToCone:
			lateralMovement();
			break;
		case PlayerState.hitToFenceUp:
			lateralMovement();
			break;
		case PlayerState.hitToFenceDown:
			lateralMovement();
			break;							
		}
	}

	/// <summary>
	/// Speed is refreshed first so this step uses current multipliers. Inside FixedUpdate,
	/// Time.deltaTime returns the fixed timestep, so progress grows by the same amount on each
	/// call. Any other connection type only updates velocity.
	/// </summary>
	void FixedUpdate () {
		UpdateVelocity ();

		switch(playerConnection){
		case PlayerConnectionType.remote:
			controlRemote();
			break;
		case PlayerConnectionType.local2:
			controlLocal2();
			break;
		case PlayerConnectionType.CPU:
			controlCPU_IA();
			break;
		}
	}

	private void checkKeyboard(){
		// The lane checks stop a move toward the lane the runner is already in. The keys form one
		// else-chain, so one action starts per frame.
		if (Input.GetKeyDown (KeyCode.Keypad6) && playerCorridorSituation == PlayerCorridorSituation.left) {
			moveToRight ();
		} else
		if (Input.GetKeyDown (KeyCode.Keypad4) && playerCorridorSituation == PlayerCorridorSituation.right) {
			moveToLeft ();
		} else
		if (Input.GetKeyDown (KeyCode.Keypad8)) {
			setStateToJump ();
		} else
		if (Input.GetKeyDown (KeyCode.Keypad5)) {
			moveToRunDown ();
		} else
		if (Input.GetKeyDown (KeyCode.Keypad2)) { 
		}
	}

	/// <summary>
	/// Restarts progress and takes the first step at once. The lerp starts from actual_position,
	/// not from the runner's current position.
	/// </summary>
	public void moveToLeft(){
		accumulated_time = 0.0f;
		playerState = PlayerState.toLeft;
		next_position = left_way;
		lateralMovement();
	}

	public void moveToRight(){
		accumulated_time = 0.0f;
		playerState = PlayerState.toRight;
		next_position = right_way;
		lateralMovement();
	}

	/// <summary>
	/// Starts the duck animation, then takes the first collider step at once.
	/// </summary>
	public void moveToRunDown(){
		accumulated_time = 0.0f;
		this.gameObject.GetComponent<PlayerAnimation>().toRunDown (0.2f);
		playerState = PlayerState.toRunDown;
		changeboxcollider();
	}

	/// <summary>
	/// Lerps between the lane anchors by progress. Example: with a multiplier of 1 and a 0.02 s
	/// fixed step, a move takes 50 steps. Past 1 the runner snaps to the target and the action
	/// ends. With equal anchors, as in the hit states, the position stays put and this acts only as
	/// a timer.
	/// </summary>
	private void lateralMovement(){
		accumulated_time += Time.deltaTime * time_multiplier_movement;
		if (accumulated_time <= 1.0f) {
			this.gameObject.transform.position = Vector3.Lerp (actual_position.position, next_position.position, accumulated_time);
		} else {
			this.gameObject.transform.position = Vector3.Lerp (actual_position.position, next_position.position, 1.0f);
			setStateToIdle();
		}
	}

	/// <summary>
	/// Differing anchors mean a lane change finished: the lane flag flips and actual_position takes
	/// the new lane, ready for the next move. Equal anchors (jump, duck, or a hit while standing)
	/// go to wait, and changePlayerStateToIdle runs after 0.3 * weighting_coefficient_inverse
	/// seconds. Delays shrink as speed rises: at speed 27 the inverse is 0.5, so the wait is 0.15
	/// s.
	/// </summary>
	private void setStateToIdle(){
		this.gameObject.GetComponent<PlayerAnimation> ().toRun (0.2f * weighting_coefficient_inverse );
		accumulated_time = 0.0f;
		if (actual_position.position != next_position.position) {
			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
			}
			else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}
			playerState = PlayerState.idle;
			actual_position = next_position;
		} else {
			playerState = PlayerState.wait;
			Invoke ("changePlayerStateToIdle",0.3f * weighting_coefficient_inverse);
		}		
	}

	private void setStateToIdle_old(){
		this.gameObject.GetComponent<PlayerAnimation>().toRun(0.2f);
		accumulated_time = 0.0f;
		if (actual_position.position != next_position.position) {
			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
			}
			else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}
			playerState = PlayerState.idle;
			actual_position = next_position;
		} else {
			playerState = PlayerState.wait;
			Invoke ("changePlayerStateToIdle",0.3f);
		}		
	}

	private void setStateToIdle_very_old(){
		this.gameObject.GetComponent<PlayerAnimation>().toRun(0.2f);

		accumulated_time = 0.0f;
		if (playerState == PlayerState.toLeft || playerState == PlayerState.toRight) {
			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
				
			}
			else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}
			playerState = PlayerState.idle;
		} else {
			playerState = PlayerState.wait;
			Invoke ("changePlayerStateToIdle",0.3f);
		}
		actual_position = next_position;
		
	}

	/// <summary>
	/// Invoked by name from setStateToIdle, so renaming it breaks the delayed return to idle.
	/// </summary>
	private void changePlayerStateToIdle(){
		playerState = PlayerState.idle;
	}

	/// <summary>
	/// Progress is not reset here; coming from idle it starts at the 0 left by setStateToIdle.
	/// </summary>
	private void setStateToJump(){
		//animacion salto
		this.gameObject.GetComponent<PlayerAnimation>().toJump(0.3f);

		playerState = PlayerState.toJump;

		jump ();
	}

	/// <summary>
	/// Height comes from the parent's PlayerControlData curve for its fenotype at the current
	/// progress, and x and z follow the current lane anchor. Past 1 the runner is placed at height
	/// 0 with z set to 0, and the jump ends in wait. Example: at speed 27 and seconds_to_jump 0.5,
	/// the multiplier is 2, so a jump lasts half a second.
	/// </summary>
	private void jump(){
		accumulated_time += Time.deltaTime * time_multiplier_jump;
		if (accumulated_time <= 1.0f) {
			float new_height = ((PlayerControlData)this.gameObject.transform.parent.GetComponent(typeof(PlayerControlData))).evaluate_curve_height(((PlayerControlData)this.gameObject.transform.parent.GetComponent(typeof(PlayerControlData))).fenotype, accumulated_time);
			this.gameObject.transform.position = new Vector3(actual_position.position.x,new_height,actual_position.position.z);
		} else {
			this.gameObject.transform.position = new Vector3(actual_position.position.x,0.0f,0.0f);
			setStateToIdle();

		}
	}

	/// <summary>
	/// Keeps progress and next_position. A hit during a lane change therefore finishes that move,
	/// while a hit from idle runs one progress cycle in place before wait.
	/// </summary>
	public void hitToCone(){
		playerState = PlayerState.hitToCone;

		this.gameObject.GetComponent<PlayerAnimation> ().hitToCone (0.2f * weighting_coefficient_inverse, time_multiplier_movement);

		lateralMovement ();
	}

	/// <summary>
	/// The queue dispatch reaches this for both high and low fence hits; the timing is the same as
	/// hitToCone.
	/// </summary>
	public void hitToFenceUp(){
		playerState = PlayerState.hitToFenceUp;

		this.gameObject.GetComponent<PlayerAnimation> ().hitToFenceUpMove (0.2f*weighting_coefficient_inverse, time_multiplier_movement);

		lateralMovement ();
	}

	/// <summary>
	/// Recomputes only when game_rules.speed changes and is not 0, so a speed of 0 keeps the
	/// previous multipliers. A speed of 13.5 gives a weighting of 1. Example: speed 27 gives a
	/// weighting of 2 and an inverse of 0.5. With the 0.5 s defaults, the turn multiplier is then 1
	/// (a one-second move) and the jump multiplier is 2.
	/// </summary>
	public void UpdateVelocity(){
		if (new_velocity != game_rules.speed && game_rules.speed != 0.0f) {
			new_velocity = game_rules.speed;
			weighting_coefficient = new_velocity / 13.5f;
			weighting_coefficient_inverse = 1.0f / weighting_coefficient;

			time_multiplier_jump = 2f * weighting_coefficient * seconds_to_jump;
			time_multiplier_movement = weighting_coefficient * seconds_to_turn;
		}
	}
}
