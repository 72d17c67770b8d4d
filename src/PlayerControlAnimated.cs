/*
 * Runs the player's two-lane movement as a state machine. Update refreshes timing multipliers and
 * then advances whichever action playerState names, reading swipes only while idle. Every action
 * uses accumulated_time as normalized progress from 0 to 1, which setStateToIdle resets. Lane
 * changes lerp between left_way and right_way. Jump and run-down reshape the box collider along
 * straight-line segments that initiate precomputes, so initiate must run before Update. In remote
 * games each started action is reported to game_control_full with the current meters and an action
 * code.
 */
using UnityEngine; 
/**
 * @brief   Fazer a parti lógica de movimento do personagem.
 * @details Controla a parte comportamental do jogador .
 */
public class PlayerControlAnimated: MonoBehaviour {
	/// <summary>
	/// This is used as a rate, not a duration: lateral progress grows by
	/// (speed/13.5)*seconds_to_turn per second. So 0.5 at speed 13.5 makes a lane change take 2
	/// seconds.
	/// </summary>
	public float seconds_to_turn = 0.5f;
	public PlayerState playerState;                  /*!< estado atual do jogador*/
	public PlayerCorridorSituation playerCorridorSituation;
	public BoxCollider boxcollider;
	public Transform left_way;
	/// <summary>
	/// Normalized time at which run-down's collider reaches fence height. The collider then holds
	/// until beginningOfTimeSecondLine and grows back by 1.
	/// </summary>
	public float endOfTimeFirstLine = 0.5f;
	public Transform right_way;		
	/// <summary>
	/// initiate scales this in place: 2.8*0.003*0.9 = 0.00756, and each further call multiplies the
	/// stored value again.
	/// </summary>
	public float fenceHeigh = 2.8f;
	public float scaleFenceHeigh = 0.003f;
	public GameObject gameController;
	public MGEventListControl mgEventListControl;
	public GameObject soundHolder;
	public GameObject game_control_full;
	/// <summary>
	/// Progress of the current action, shared by every state and reset to 0 by setStateToIdle and
	/// setHitToFence.
	/// </summary>
	private float accumulated_time = 0;      /*!< variavel que controla a parte acumulada de evento*/
	private float time_multiplier_movement;  /*!< multiplicador de tempo*/    
	private float time_multiplier_jump;  /*!< multiplicador de tempo*/  
	private float time_multiplier_change_collider;  /*!< multiplicador de tempo*/    
	private Transform actual_position;       /*!< controla a posicão de origem que o jogador está*/  
	private Transform next_position;   /*!< controla a posicão de destino que o jogador vai*/  
	private float new_velocity;    
	private float weighting_coefficient;      
	private float weighting_coefficient_inverse; 
	private float ini_time;
	public float endOfTimeFirstLineJump;
	public float beginningOfTimeSecondLine = 0.8f;
	public float beginningOfTimeSecondLineJump;
	public float speed_to_hit = 2;
	private Vector2 first_line_size, second_line_size;
	/// <summary>
	/// Each line vector stores a slope in x and an intercept in y, evaluated as x*t + y at progress
	/// t.
	/// </summary>
	private Vector2 first_line_center_position, second_line_center_position;
	private Vector2 first_line_size_jump, second_line_size_jump;
	private Vector2 first_line_center_jump, second_line_center_jump;
	private Vector2 hit_line;
	/// <summary>
	/// Collider center y and size y captured by initiate, restored when a jump, run-down or fence
	/// hit ends.
	/// </summary>
	private Vector2 ini_center_size_collider;
	private Vector2 result;
	private Vector2 initial_point;
	private Vector2 final_point;
	private int screenWidth;
	
	void Start () {
	}

	/// <summary>
	/// Puts the player idle in the left lane and captures the collider's starting shape before
	/// building the lines.
	/// </summary>
	public void initiate(){
		if(this.transform.parent.transform.parent.GetComponent<game_control_full>().gameType==GameType.localPlayer_VS_localPlayer){
			// With two local players, only touches at x up to half the screen width count.
			screenWidth = Screen.width/2;
		}else{
			screenWidth = Screen.width;
		}
		accumulated_time = 0;
		playerState = PlayerState.idle;
		playerCorridorSituation = PlayerCorridorSituation.left;	
		this.gameObject.transform.position = left_way.position;
		actual_position = left_way;
		next_position = left_way;
		fenceHeigh = fenceHeigh * scaleFenceHeigh*0.9f;
		ini_center_size_collider = new Vector2(boxcollider.center.y,boxcollider.size.y);
		//RUN DOWN 
		first_line_center_position = calculateLine(new Vector2(0,boxcollider.center.y),new Vector2(endOfTimeFirstLine,fenceHeigh/2));
		second_line_center_position = calculateLine(new Vector2(beginningOfTimeSecondLine,fenceHeigh/2),new Vector2(1,boxcollider.center.y));	
		// Size shrinks from the starting height to fenceHeigh by endOfTimeFirstLine and grows back
		// after beginningOfTimeSecondLine. With size 2 and end 0.5 the slope is (0.00756-2)/0.5 =
		// -3.98488, so at t=0.25 the height is about 1.0038.
		first_line_size = calculateLine(new Vector2(0,boxcollider.size.y),new Vector2(endOfTimeFirstLine,fenceHeigh));
		second_line_size = calculateLine(new Vector2(beginningOfTimeSecondLine,fenceHeigh),new Vector2(1,boxcollider.size.y));
		//JUMP
		first_line_center_jump = calculateLine(new Vector2(0,boxcollider.center.y),new Vector2(endOfTimeFirstLineJump,boxcollider.center.y+boxcollider.center.y*0.5f));
		// During a jump the center rises to 1.5 times its start and the size halves by
		// endOfTimeFirstLineJump, and both return between beginningOfTimeSecondLineJump and 1.
		// Those two fields need x values other than 0 and 1 for the slopes to be finite.
		second_line_center_jump = calculateLine(new Vector2(beginningOfTimeSecondLineJump,boxcollider.center.y+boxcollider.center.y*0.5f),new Vector2(1,boxcollider.center.y));	
		first_line_size_jump = calculateLine(new Vector2(0,boxcollider.size.y),new Vector2(endOfTimeFirstLineJump,boxcollider.size.y/2));	
		second_line_size_jump = calculateLine(new Vector2(beginningOfTimeSecondLineJump,boxcollider.size.y/2),new Vector2(1,boxcollider.size.y));
	}

	/// <summary>
	/// UpdateVelocity runs first so that this frame's step uses current multipliers.
	/// </summary>
	void Update () {
		UpdateVelocity();	
		switch (playerState){
			case PlayerState.idle:
				checkScreenTouch();
				break;
			case PlayerState.toJump:
				jump();
				break;
			case PlayerState.toLeft:
				lateralMovement();
				break;	
			case PlayerState.toRight:
				lateralMovement ();
				break;
			case PlayerState.toRunDown:
				changeboxcollider();
				break;
			case PlayerState.hitToFenceUp:
				hitToFenceUp();
				break;
		}

	}

	private void checkKeyboard(){
		if(Input.GetKeyDown(KeyCode.RightArrow) && playerCorridorSituation == PlayerCorridorSituation.left && playerState != PlayerState.toRight){
			moveToRight();
		}else if(Input.GetKeyDown(KeyCode.LeftArrow) && playerCorridorSituation == PlayerCorridorSituation.right && playerState != PlayerState.toLeft){
			moveToLeft();
		}else if(Input.GetKeyDown(KeyCode.UpArrow) && playerState != PlayerState.toJump){
			setStateToJump();
		}else if(Input.GetKeyDown(KeyCode.DownArrow) && playerState != PlayerState.toRunDown){
			moveToRunDown();
		}
	}
	/// <summary>
	/// A swipe runs from the touch's Began position to its Ended position.
	/// </summary>
	private void checkScreenTouch(){
		foreach(Touch touch in Input.touches){
			if(touch.position.x <= screenWidth && touch.phase == TouchPhase.Began){
				initial_point = touch.position;
			}
			if(touch.position.x <= screenWidth && touch.phase == TouchPhase.Ended){
				final_point = touch.position;
				result = final_point - initial_point;
				// The larger axis decides. Began (100,200) to Ended (300,250) gives (200,50), a
				// horizontal swipe that moves right only from the left lane. A tap with no
				// movement fits neither vertical case and does nothing.
				if(Mathf.Abs(result.x)>Mathf.Abs(result.y)){
					if(result.x > 0 && playerCorridorSituation == PlayerCorridorSituation.left){
						moveToRight();
					}else if(result.x <0 && playerCorridorSituation == PlayerCorridorSituation.right){
						moveToLeft();
					}
				}else{
					if(result.y >0 ){
						setStateToJump();
					}else if(result.y <0 ){
						moveToRunDown();
					}
				}
			}
		}
	}
	public void moveToLeft(){
		if(this.transform.parent.transform.parent.GetComponent<game_control_full>().gameType == GameType.localPlayer_VS_remotePlayer){
			// Codes sent in remote games are 1 for left, 0 for right, 2 for jump and 3 for
			// run-down, each with gameController's current meters.
			this.game_control_full.GetComponent<game_control_full>().sendEventList(gameController.GetComponent<game_control>().meters,1);
		}
		playerState = PlayerState.toLeft;
		next_position = left_way;	
		// Calling the step right away advances this frame's share of the move instead of waiting
		// for the next Update.
		lateralMovement ();
	}
	public void moveToRight(){
		if(this.transform.parent.transform.parent.GetComponent<game_control_full>().gameType == GameType.localPlayer_VS_remotePlayer){
			this.game_control_full.GetComponent<game_control_full>().sendEventList(gameController.GetComponent<game_control>().meters,0);
		}
		playerState = PlayerState.toRight;
		next_position = right_way;
		lateralMovement ();
	}
	public void moveToRunDown(){
		this.soundHolder.GetComponent<AudioControl>().playAudio_RunDown();
		if(this.transform.parent.transform.parent.GetComponent<game_control_full>().gameType == GameType.localPlayer_VS_remotePlayer){
			this.game_control_full.GetComponent<game_control_full>().sendEventList(gameController.GetComponent<game_control>().meters,3);
		}
		this.gameObject.GetComponent<AnimationControl>().toRunDown();
		playerState = PlayerState.toRunDown;
		changeboxcollider ();
	}
	public void changeboxcollider(){		
		// The rate is reread from AnimationControl every frame in UpdateVelocity.
		accumulated_time += Time.deltaTime*time_multiplier_change_collider;
		if(accumulated_time <= endOfTimeFirstLine){
			boxcollider.center = new Vector3(boxcollider.center.x,(first_line_center_position.x*accumulated_time+first_line_center_position.y),boxcollider.center.z);
			boxcollider.size = new Vector3(boxcollider.size.x,(first_line_size.x*accumulated_time + first_line_size.y),boxcollider.size.z);
		}else if(accumulated_time > beginningOfTimeSecondLine && accumulated_time < 1){
			boxcollider.center = new Vector3(boxcollider.center.x,(second_line_center_position.x*accumulated_time+second_line_center_position.y),boxcollider.center.z);
			boxcollider.size = new Vector3(boxcollider.size.x,(second_line_size.x*accumulated_time + second_line_size.y),boxcollider.size.z);
		}else if(accumulated_time >= 1){
			boxcollider.center = new Vector3(boxcollider.center.x,ini_center_size_collider.x,boxcollider.center.z);
			boxcollider.size = new Vector3(boxcollider.size.x,ini_center_size_collider.y,boxcollider.size.z);
			setStateToIdle();
		}
	}
	private void lateralMovement(){
		accumulated_time += Time.deltaTime*time_multiplier_movement;
		// The lerp uses the lane transforms afresh each frame. Once progress passes 1, the player
		// snaps to the target and goes idle.
		if(accumulated_time <= 1){
			this.gameObject.transform.position = Vector3.Lerp(actual_position.position,next_position.position,accumulated_time);
		}else{
			this.gameObject.transform.position = Vector3.Lerp(actual_position.position,next_position.position,1);
			setStateToIdle();
		}
	}


	/// <summary>
	/// The corridor flips only when positions differ, so jumps and run-downs, where actual and next
	/// are the same transform, leave it unchanged.
	/// </summary>
	private void setStateToIdle(){
		accumulated_time = 0;
		if(actual_position.position != next_position.position){
			if(playerCorridorSituation == PlayerCorridorSituation.left){
				playerCorridorSituation = PlayerCorridorSituation.right;
			}else{
				playerCorridorSituation = PlayerCorridorSituation.left;
			}
			actual_position = next_position;
		}

		playerState = PlayerState.idle;

	}
	private void setStateToJump(){
		this.soundHolder.GetComponent<AudioControl>().playAudio_Jump();
		if(this.transform.parent.transform.parent.GetComponent<game_control_full>().gameType == GameType.localPlayer_VS_remotePlayer){
			this.game_control_full.GetComponent<game_control_full>().sendEventList(gameController.GetComponent<game_control>().meters,2);
		}
		this.gameObject.GetComponent<AnimationControl>().toJump();
		playerState = PlayerState.toJump;
		jump ();
	}
	private void jump(){
		accumulated_time += Time.deltaTime*time_multiplier_jump;
		if(accumulated_time <= endOfTimeFirstLineJump){
			boxcollider.size = new Vector3(boxcollider.size.x,(first_line_size_jump.x*accumulated_time + first_line_size_jump.y),boxcollider.size.z);
			boxcollider.center = new Vector3(boxcollider.center.x,(first_line_center_jump.x*accumulated_time + first_line_center_jump.y),boxcollider.center.z);
		}else if(accumulated_time >= beginningOfTimeSecondLineJump && accumulated_time <1){
			boxcollider.size = new Vector3(boxcollider.size.x,(second_line_size_jump.x*accumulated_time+second_line_size_jump.y),boxcollider.size.z);
			boxcollider.center = new Vector3(boxcollider.center.x,(second_line_center_jump.x*accumulated_time+second_line_center_jump.y),boxcollider.center.z);
		}else if(accumulated_time >= 1){
			boxcollider.size = new Vector3(boxcollider.size.x,ini_center_size_collider.y,boxcollider.size.z);
			boxcollider.center = new Vector3(boxcollider.center.x,ini_center_size_collider.x,boxcollider.center.z);
		}
		// Height comes from PlayerControlData.evaluate_curve_height with the parent's fenotype and
		// t. After t passes 1, the player is placed at the lane's x with y and z of 0.
		if(accumulated_time <=1){
			float height = transform.parent.GetComponent<PlayerControlData>().evaluate_curve_height(this.transform.parent.GetComponent<PlayerControlData>().fenotype, accumulated_time);
			this.gameObject.transform.position = new Vector3(actual_position.position.x,height,actual_position.position.z);
		}else{
			this.gameObject.transform.position = new Vector3(actual_position.position.x,0,0);
			setStateToIdle();
		}
	}

	/// <summary>
	/// The movement rate changes only when the speed changes and is nonzero, so a speed of 0 keeps
	/// the last rate. Speed 27 gives a coefficient of 2, and with seconds_to_turn 0.5 that makes a
	/// one-second lane change.
	/// </summary>
	public void UpdateVelocity(){
		if(new_velocity != game_rules.speed && game_rules.speed != 0){ 
			new_velocity = game_rules.speed;														
			weighting_coefficient = new_velocity/13.5f;		
			weighting_coefficient_inverse = (1.0f/weighting_coefficient);
			time_multiplier_movement = weighting_coefficient*seconds_to_turn;
		}
		time_multiplier_jump = this.transform.GetComponent<AnimationControl>().timeMult_ToPlayToJump;
		time_multiplier_change_collider = this.transform.GetComponent<AnimationControl>().timeMult_ToPlayToRunDown;
	}
	/// <summary>
	/// Returns the slope and intercept of the line through two points: (0,2) and (0.5,1) give a=-2
	/// and b=2. Equal x values divide by zero.
	/// </summary>
	private Vector2 calculateLine(Vector2 initial, Vector2 final){
		float a = (final.y - initial.y)/(final.x - initial.x);
		float b = initial.y - initial.x*a;
		return new Vector2(a,b);
	}
	/// <summary>
	/// Only the jump, run-down and idle states react. Any other state, including a lane change, is
	/// left as it is.
	/// </summary>
	public void setHitToFence(){


		if(playerState == PlayerState.toJump){
			playerState = PlayerState.hitToFenceUp;
			accumulated_time = 0;
			// The fall runs from the current height at t=0 to 0 at t=1. From y=1.2 the slope is
			// -1.2, so at t=0.5 the player is at 0.6.
			hit_line = calculateLine(new Vector2(0,this.gameObject.transform.position.y),new Vector2(1,0));
			boxcollider.size = new Vector3(boxcollider.size.x,ini_center_size_collider.y,boxcollider.size.z);
			boxcollider.center = new Vector3(boxcollider.center.x,ini_center_size_collider.x,boxcollider.center.z);
			hitToFenceUp();
		}else if(playerState == PlayerState.toRunDown){
			boxcollider.size = new Vector3(boxcollider.size.x,ini_center_size_collider.y,boxcollider.size.z);
			boxcollider.center = new Vector3(boxcollider.center.x,ini_center_size_collider.x,boxcollider.center.z);
			setStateToIdle();
		}else if(playerState == PlayerState.idle){
			// From idle this only resets progress.
			setStateToIdle();
		}
	}
	private void hitToFenceUp(){
		// A speed_to_hit of 2 makes the fall last half a second, whatever the game speed.
		accumulated_time += Time.deltaTime*speed_to_hit;
		if(accumulated_time < 1){
			this.gameObject.transform.position = new Vector3(actual_position.position.x,(hit_line.x*accumulated_time + hit_line.y),actual_position.position.z);
		}else{
			this.gameObject.transform.position = new Vector3(actual_position.position.x,0,0);
			setStateToIdle();
		}
	}

}
