/*
 * Moves the second player's runner between two lanes and animates its jumps, slides and fence-hit
 * falls. The control source is fixed by initiate: events queued on gameControllerLocal, swipes
 * from a second touch area, or a CPU event list on gameController. Each FixedUpdate first
 * refreshes the speed-dependent rates, then the chosen control starts motions and advances
 * whichever one playerState names. All motions share accumulated_time as normalised progress from
 * 0 to 1 and end in setStateToIdle, which resets it and swaps the lane side. Collider reshaping
 * follows straight-line segments that initiate precomputes as slope/intercept pairs.
 */
using UnityEngine;

public class PlayerControlAnimated_Remote : MonoBehaviour {

	/// <summary>
	/// Base length of a lane change in seconds: with 0.5 the movement multiplier is 2, so progress
	/// reaches 1 after half a second at the base speed.
	/// </summary>
	public float seconds_to_turn = 0.5f;
	public PlayerState playerState;
	public PlayerCorridorSituation playerCorridorSituation;
	public BoxCollider boxcollider;
	public Transform left_way;
	public Transform right_way;
	/// <summary>
	/// Shared progress of the running motion, from 0 to 1. Only one motion runs at a time, so every
	/// starter must begin from 0.
	/// </summary>
	private float accumulated_time;
	private float time_multiplier_movement;
	private float time_multiplier_jump;
	private float time_multiplier_change_collider;
	/// <summary>
	/// actual_position is the lane the player stands in and next_position is the lane it is moving
	/// to; they differ only during a lane change, and setStateToIdle uses that difference to detect
	/// a finished change.
	/// </summary>
	private Transform actual_position;
	private Transform next_position;
	/// <summary>
	/// Rescaled in initiate; with the defaults it becomes 2.8 × 0.01 × 0.9 = 0.0252.
	/// </summary>
	public float fenceHeigh = 2.8f;
	public float scaleFenceHeigh = 0.01f;
	private float new_velocity;
	private float weighting_coefficient;
	private float weighting_coefficient_inverse;
	public GameObject gameControllerLocal;
	public GameObject gameController;
	public eventList_control eventListToReceive;
	private eventList_control eventListToExecute;
	public GameObject soundHolder;
	private PlayerConnectionType playerConnection;


	////// para swipe
	private Vector2 result;
	private Vector2 initial_point;
	private Vector2 final_point;
	/// <summary>
	/// Progress thresholds: the first collider segment runs from 0 to endOfTimeFirstLine, the
	/// second from beginningOfTimeSecondLine to 1, and between them the collider keeps its last
	/// value.
	/// </summary>
	public float endOfTimeFirstLineJump;
	public float endOfTimeFirstLine = 0.33f;
	public float beginningOfTimeSecondLine = 0.8f;
	public float beginningOfTimeSecondLineJump;
	/// <summary>
	/// Each of these pairs holds (slope, intercept) from calculateLine and is evaluated as x * t +
	/// y.
	/// </summary>
	private Vector2 first_line_size; 
	private Vector2 second_line_size;
	private Vector2 first_line_center_position; 
	private Vector2 second_line_center_position;
	private Vector2 first_line_size_jump; 
	private Vector2 second_line_size_jump;
	private Vector2 first_line_center_jump; 
	private Vector2 second_line_center_jump;
	/// <summary>
	/// Line from the player's height at the moment of a fence hit (t = 0) down to 0 (t = 1).
	/// </summary>
	private Vector2 hit_line;
	public float speed_to_hit = 2f;
	/// <summary>
	/// Holds (center.y, size.y) as captured in initiate; the end of a jump, slide or fence hit
	/// restores these values.
	/// </summary>
	private Vector2 ini_center_size_collider;
	/// <summary>
	/// Touches to the left of this x are ignored. It is half the screen only in local-versus-local
	/// games; otherwise it stays 0 and touches anywhere count.
	/// </summary>
	private int screenWidth;


	void Start () {


	}

	/// <summary>
	/// Puts the player idle in the left lane, stores the control mode, and precomputes every
	/// collider line from the collider's starting shape. The line setup reads boxcollider before
	/// any motion has reshaped it.
	/// </summary>
	public void initiate (PlayerConnectionType pl){

		// Reads the game type from the grandparent's game_control_full.
		if(this.transform.parent.transform.parent.GetComponent<game_control_full> ().gameType == GameType.localPlayer_VS_localPlayer)
			screenWidth = Screen.width/2;
		
		
		// Starting rate only; UpdateVelocity replaces it once a non-zero game speed is seen.
		time_multiplier_movement = 1 / seconds_to_turn;
		accumulated_time = 0;
		playerState = PlayerState.idle;
		playerCorridorSituation = PlayerCorridorSituation.left;
		this.gameObject.transform.position = left_way.position;
		actual_position = left_way;
		next_position = left_way;

		eventListToReceive = new eventList_control (0, eventList.player_turn_right);

		playerConnection = pl;
		Debug.LogError("Second player: "+playerConnection);

		fenceHeigh = fenceHeigh * scaleFenceHeigh * 0.9f;

		ini_center_size_collider = new Vector2 (boxcollider.center.y, boxcollider.size.y);

		// The slide center drops from the original center at t = 0 to half the scaled fence height
		// at endOfTimeFirstLine, then climbs back between beginningOfTimeSecondLine and 1. With
		// center.y = 1 and fence 0.0252: slope = (0.0126 − 1) / 0.33 ≈ −2.99, intercept 1.
		first_line_center_position = calculateLine(new Vector2(0, boxcollider.center.y), new Vector2(endOfTimeFirstLine, fenceHeigh/2));
		second_line_center_position = calculateLine(new Vector2(beginningOfTimeSecondLine, fenceHeigh/2), new Vector2(1, boxcollider.center.y));

		first_line_size = calculateLine(new Vector2(0, boxcollider.size.y), new Vector2(endOfTimeFirstLine, fenceHeigh));
		second_line_size = calculateLine (new Vector2 (beginningOfTimeSecondLine, fenceHeigh), new Vector2 (1, boxcollider.size.y)); 
		
		// The jump center rises to 1.5 times the original while the size halves. With size.y = 2,
		// the size is 1 at endOfTimeFirstLineJump and returns to 2 at t = 1.
		first_line_center_jump = calculateLine(new Vector2(0, boxcollider.center.y), new Vector2(endOfTimeFirstLineJump, boxcollider.center.y+boxcollider.center.y*0.5f));
		second_line_center_jump = calculateLine(new Vector2(beginningOfTimeSecondLineJump, boxcollider.center.y+boxcollider.center.y*0.5f), new Vector2(1, boxcollider.center.y));
		
		first_line_size_jump = calculateLine(new Vector2(0, boxcollider.size.y), new Vector2(endOfTimeFirstLineJump, boxcollider.size.y/2));
		second_line_size_jump = calculateLine (new Vector2 (beginningOfTimeSecondLineJump, boxcollider.size.y/2), new Vector2 (1, boxcollider.size.y)); 

	}
	/// <summary>
	/// Replays received events. It looks at the oldest queued event and applies it only once
	/// gameController's meters reach that event's meter, so at most one event runs per step and
	/// later events wait. It then advances the current motion. There is no hitToFenceUp case here,
	/// so that state does not advance in this mode.
	/// </summary>
	void controlRemote ()
	{
		
		if(gameControllerLocal.GetComponent<game_control>().eventListLogger.Count > 0){
			// Peek without removing; the entry is removed only when it is due.
			eventListToReceive = (eventList_control)(gameControllerLocal.GetComponent<game_control> ().eventListLogger [0]);

			if (gameController.GetComponent<game_control> ().meters >= eventListToReceive.meter){

				gameControllerLocal.GetComponent<game_control>().eventListLogger.RemoveAt(0);

				switch (eventListToReceive.eventType){
				case eventList.player_jump:
					Debug.LogError("Remote Jumping...");
					setStateToJump ();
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
					moveToRunDown ();
					break;
				case eventList.cone_hit:
					Debug.LogError("Remote cone hit");
					this.gameObject.GetComponent<AnimationControl>().hitToCone();
					break;
				case eventList.fence_high_hit:
					Debug.LogError("Remote Fence High Hit");
					this.gameObject.GetComponent<AnimationControl>().HitToFenceHigh();
					break;
				case eventList.fence_down_hit:
					Debug.LogError("Remote Fence Down Hit");
					this.gameObject.GetComponent<AnimationControl>().HitToFenceHigh();
					break;
				// Outcome events are only logged and do not change the player.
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



		
		switch (playerState) {
		case PlayerState.idle:
			break;
		case PlayerState.toLeft:
			lateralMovement ();
			break;
		case PlayerState.toRight:
			lateralMovement ();
			break;
		case PlayerState.toJump:
			jump ();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		}
		
	}
	/// <summary>
	/// Swipes are read only while idle, so input made during a motion is ignored.
	/// </summary>
	void controlLocal2 ()
	{
		
		switch (playerState) {
		case PlayerState.idle:
			checkScreenTouch();
			break;
		case PlayerState.toLeft:
			lateralMovement ();
			break;
		case PlayerState.toRight:
			lateralMovement ();
			break;
		case PlayerState.toJump:
			jump ();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		case PlayerState.hitToFenceUp:
			hitToFenceUp();
			break;
		}
		
	}

	/// <summary>
	/// Returns (slope, intercept) of the line through two points. Example: (0, 2) and (0.5, 1) give
	/// slope −2 and intercept 2. Equal x values divide by zero, giving an infinite or NaN float
	/// slope.
	/// </summary>
	Vector2 calculateLine (Vector2 initial, Vector2 final)
	{
		
		float slope = (final.y - initial.y) / (final.x - initial.x);
		float lin_coefficient = initial.y - initial.x * slope;
		
		return new Vector2 (slope, lin_coefficient);
	}

	public void changeboxcollider ()
	{
		
		// The slide rate comes from AnimationControl through UpdateVelocity, so the slide lasts as
		// long as its animation.
		accumulated_time += Time.deltaTime * time_multiplier_change_collider;
		
		// Three phases: shrink along the first lines, hold between the thresholds, and grow back
		// along the second lines. Once progress reaches 1, the original shape is restored and the
		// player goes idle.
		if (accumulated_time <= endOfTimeFirstLine) {
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                          first_line_center_position.x * accumulated_time + first_line_center_position.y, 
			                          boxcollider.center.z);
			
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                        first_line_size.x * accumulated_time + first_line_size.y, 
			                        boxcollider.size.z);
			
		} else if (accumulated_time > beginningOfTimeSecondLine && accumulated_time < 1) {
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                          second_line_center_position.x * accumulated_time + second_line_center_position.y, 
			                          boxcollider.center.z);

			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                        second_line_size.x * accumulated_time + second_line_size.y, 
			                        boxcollider.size.z);
		} else if(accumulated_time >= 1){
				
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  ini_center_size_collider.x, 
			                                  boxcollider.center.z);
			
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                ini_center_size_collider.y, 
			                                boxcollider.size.z);
			
			setStateToIdle ();
		}
	
	}

	/// <summary>
	/// Works like controlRemote but takes events from eventListCPU on gameController, logs nothing,
	/// and also advances a fence-hit fall.
	/// </summary>
	void controlCPU_IA ()
	{
		
		if(gameController.GetComponent<game_control>().eventListCPU.Count > 0){
			eventListToExecute = (eventList_control)(gameController.GetComponent<game_control> ().eventListCPU [0]);
			
			if (gameController.GetComponent<game_control>().meters >= eventListToExecute.meter){
				
				gameController.GetComponent<game_control>().eventListCPU.RemoveAt(0);
				
				switch (eventListToExecute.eventType){
				case eventList.player_jump:
					setStateToJump ();
					break;
				case eventList.player_turn_left:
					moveToLeft();
					break;
				case eventList.player_turn_right:
					moveToRight();
					break;
				case eventList.player_go_down:
					moveToRunDown ();
					break;
				case eventList.cone_hit:
					this.gameObject.GetComponent<AnimationControl>().hitToCone();
					break;
				case eventList.fence_high_hit:
					this.gameObject.GetComponent<AnimationControl>().HitToFenceHigh();
					break;
				case eventList.fence_down_hit:
					this.gameObject.GetComponent<AnimationControl>().HitToFenceHigh();
					break;
				case eventList.cone_bad:
					break;
				case eventList.cone_good:
					break;
				case eventList.fence_down_good:
					break;
				case eventList.fence_high_good:
					break;
				}
			}
		}
		
		
		
		switch (playerState) {
		case PlayerState.idle:
			break;
		case PlayerState.toLeft:
			lateralMovement ();
			break;
		case PlayerState.toRight:
			lateralMovement ();
			break;
		case PlayerState.toJump:
			jump ();
			break;
		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		case PlayerState.hitToFenceUp:
			hitToFenceUp();
			break;
		}
		
	}
 
	
	/// <summary>
	/// UpdateVelocity runs first so that this step's motion uses rates that match the current
	/// speed.
	/// </summary>
	void FixedUpdate () {
		UpdateVelocity();

		switch(playerConnection){
		case PlayerConnectionType.remote:
			controlRemote ();
			break;
		case PlayerConnectionType.local2:
			controlLocal2 ();
			break;
		case PlayerConnectionType.CPU:
			controlCPU_IA ();
			break;
		}
	}

	void checkKeyboard(){

		if(Input.GetKeyDown(KeyCode.Keypad6) && playerCorridorSituation == PlayerCorridorSituation.left){
			moveToRight();
		} else if(Input.GetKeyDown(KeyCode.Keypad4) && playerCorridorSituation == PlayerCorridorSituation.right){ 
			moveToLeft();
		} else if(Input.GetKeyDown(KeyCode.Keypad8)){
			setStateToJump();
		} else if(Input.GetKeyDown(KeyCode.Keypad5)){
			moveToRunDown ();
		} else if(Input.GetKeyDown(KeyCode.Keypad2)){
		}
	}

	/// <summary>
	/// A swipe is the vector from a touch's Began position to its Ended position. If the horizontal
	/// part is larger, it changes lane only toward the other lane. Otherwise up jumps and down
	/// slides. Example: (100, 20) from the left lane moves right. Equal magnitudes count as
	/// vertical.
	/// </summary>
	void checkScreenTouch (){

		foreach (var touch in Input.touches) {
			
			if(touch.position.x >= screenWidth ){
				if (touch.phase == TouchPhase.Began) {
					initial_point = touch.position;
					
				}
				else if (touch.phase == TouchPhase.Ended){
					
					final_point = touch.position;
					result =  final_point - initial_point;
					
					if(Mathf.Abs(result.x) > Mathf.Abs(result.y) ){
						if(result.x > 0 && playerCorridorSituation == PlayerCorridorSituation.left){
							moveToRight();
						} else if(result.x < 0 && playerCorridorSituation == PlayerCorridorSituation.right){ 
							moveToLeft();
						}
					} else if(result.y > 0){
						setStateToJump();
					} else if (result.y < 0){
						moveToRunDown();
					}
				}
			}
		}
	}
	/// <summary>
	/// Does not check the current lane. If the player is already on left_way, the move runs with
	/// equal endpoints, and setStateToIdle leaves the lane side unchanged. The first step runs at
	/// once.
	/// </summary>
	public void moveToLeft(){
		accumulated_time = 0;
		playerState = PlayerState.toLeft;
		next_position = left_way;
		lateralMovement(); 
	}
	
	public void moveToRight(){
		accumulated_time = 0;
		playerState = PlayerState.toRight;
		next_position = right_way;
		lateralMovement(); 
	}
	
	/// <summary>
	/// Resets progress before the first collider step; changeboxcollider then adds this step's
	/// increment.
	/// </summary>
	public void moveToRunDown(){
		soundHolder.GetComponent<AudioControl>().playAudio_RunDown();
		accumulated_time = 0;
		this.gameObject.GetComponent<AnimationControl>().toRunDown();
		playerState = PlayerState.toRunDown;
		changeboxcollider ();
	}
	
	
	/// <summary>
	/// Interpolates between the two lane transforms, reading their current positions each step.
	/// Past 1 it snaps to the target and goes idle. Example: multiplier 4 and a step of 0.02 s add
	/// 0.08 per step, so the change finishes in about 13 steps.
	/// </summary>
	void lateralMovement (){
		
		accumulated_time += Time.deltaTime * time_multiplier_movement;
		
		if(accumulated_time <= 1.0f){
			
			this.gameObject.transform.position = Vector3.Lerp(actual_position.position, next_position.position, accumulated_time); 
			
		} else{
			this.gameObject.transform.position = Vector3.Lerp(actual_position.position, next_position.position, 1f); 
			setStateToIdle();
		}
		
	}

	void setStateToIdle(){
		accumulated_time = 0;
		// Flipping the side assumes exactly two lanes; the actual lane is updated only when the
		// player really moved.
		if (actual_position.position != next_position.position) {
			if(playerCorridorSituation == PlayerCorridorSituation.left){
				playerCorridorSituation = PlayerCorridorSituation.right;
			} else{
				playerCorridorSituation = PlayerCorridorSituation.left;
			}
			actual_position = next_position;
		}
		playerState = PlayerState.idle;
	}

	/// <summary>
	/// The jump and slide starters do not reset accumulated_time themselves; they rely on the state
	/// being idle, where setStateToIdle has already set it to 0. A jump that comes during another
	/// move ends that move first.
	/// </summary>
	void setStateToJump(){
		if (playerState != PlayerState.idle) setStateToIdle ();
		soundHolder.GetComponent<AudioControl>().playAudio_Jump();
		this.gameObject.GetComponent<AnimationControl>().toJump();
		playerState = PlayerState.toJump;
		jump ();
	}

	/// <summary>
	/// Height follows a curve on the parent's PlayerControlData, evaluated at the jump progress.
	/// The collider follows the jump lines in the same three phases as a slide. When progress
	/// passes 1, the position becomes (lane x, 0, 0) and the player goes idle.
	/// </summary>
	void jump (){

		accumulated_time += Time.deltaTime * time_multiplier_jump;
		if (accumulated_time <= endOfTimeFirstLineJump) { //jump mid
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                   first_line_size_jump.x * accumulated_time + first_line_size_jump.y, 
			                                   boxcollider.size.z);
			
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  first_line_center_jump.x * accumulated_time + first_line_center_jump.y, 
			                                  boxcollider.center.z);


		} else if (accumulated_time >= beginningOfTimeSecondLineJump && accumulated_time < 1) {
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                   second_line_size_jump.x * accumulated_time + second_line_size_jump.y, 
			                                   boxcollider.size.z);

			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  second_line_center_jump.x * accumulated_time + second_line_center_jump.y, 
			                                  boxcollider.center.z);
			
		} else if(accumulated_time >= 1){
			
			// This final shape is written only on the last step; that step's height branch then
			// sends the player idle.
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                ini_center_size_collider.y, 
			                                boxcollider.size.z);
			
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  ini_center_size_collider.x, 
			                                  boxcollider.center.z);
			
		}
		
		if (accumulated_time <= 1) {
			float newPosition = this.transform.parent.GetComponent<PlayerControlData>().evaluate_curve_height(this.transform.parent.GetComponent<PlayerControlData>().fenotype, accumulated_time);
			
			this.gameObject.transform.position = new Vector3 (actual_position.position.x,
			                                                  newPosition, 
			                                                  actual_position.position.z);
			
		}
		else {
			this.gameObject.transform.position = new Vector3 (actual_position.position.x, 
			                                                  0, 0);
			setStateToIdle ();
		}
	}


	public void UpdateVelocity()
	{
		// Only recalculates when the speed changes and is not zero. The lateral speed grows with
		// the game speed, taking 13.5 as the base: for a speed of 27, the factor is 2 and the
		// multiplier is 2 / 0.5 = 4, a turn of a quarter second. The jump and slide rates are read every step from
		// AnimationControl, so they stay in step with the animation.
		if (new_velocity != game_rules.speed && game_rules.speed != 0){

			new_velocity = game_rules.speed;
			weighting_coefficient = new_velocity/13.5f;
			weighting_coefficient_inverse = 1f/weighting_coefficient;
			time_multiplier_movement = weighting_coefficient / seconds_to_turn;
		}

		// Read every step rather than cached, so changes to the animation rates take effect at
		// once.
		time_multiplier_jump = this.transform.GetComponent<AnimationControl>().timeMult_ToPlayToJump;
		time_multiplier_change_collider = this.transform.GetComponent<AnimationControl>().timeMult_ToPlayToRunDown;
			
	}

	/// <summary>
	/// Result depends on state. A jump becomes a fall from the current height, a slide restores the
	/// collider and goes idle, and idle just resets. During a lane change nothing happens.
	/// </summary>
	public void setHitToFence(){
		
		if(playerState == PlayerState.toJump){
			playerState = PlayerState.hitToFenceUp;
			accumulated_time = 0;
			
			// Example: hit at height 1.2 gives slope −1.2 and intercept 1.2, reaching 0 at t = 1.
			hit_line = calculateLine (new Vector2 (0, this.gameObject.transform.position.y), new Vector2 (1,0));

			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                ini_center_size_collider.y, 
			                                boxcollider.size.z);
			
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  ini_center_size_collider.x, 
			                                  boxcollider.center.z);

			hitToFenceUp();
			
		}else if(playerState == PlayerState.toRunDown){
			boxcollider.size = new Vector3 (boxcollider.size.x, 
			                                ini_center_size_collider.y, 
			                                boxcollider.size.z);
			
			boxcollider.center = new Vector3 (boxcollider.center.x, 
			                                  ini_center_size_collider.x, 
			                                  boxcollider.center.z);

			setStateToIdle();
		}else if(playerState == PlayerState.idle){
			
			setStateToIdle();
		}
		
	}
	
	/// <summary>
	/// With speed_to_hit 2, progress reaches 1 after half a second. The fall ends at (lane x, 0, 0)
	/// and the player goes idle.
	/// </summary>
	void hitToFenceUp(){
		
		accumulated_time += Time.deltaTime * speed_to_hit;
		
		if (accumulated_time < 1) {
			
			this.gameObject.transform.position = new Vector3 (actual_position.position.x, 
			                                                  hit_line.x * accumulated_time + hit_line.y, 
			                                                  actual_position.position.z);
		}
		else {
			this.gameObject.transform.position = new Vector3 (actual_position.position.x, 
			                                                  0, 0);
			setStateToIdle ();
		}
	}

}
