/*
 * Moves a runner character between a left and a right lane, makes it jump along a height curve and
 * shrinks its box collider while it runs low. Update reads keys only while idle. Each key logs an
 * event to the game controller and starts an action, and each action then advances one shared
 * progress value, accumulated_time, from 0 to 1 every frame. When that value passes 1,
 * setStateToIdle resets it and either records the lane change or holds the player in a short wait.
 * The speed from game_rules sets how fast that progress advances.
 */
using UnityEngine;

public class PlayerControlAnimated_jose : MonoBehaviour {

	public float seconds_to_turn = 0.5f;
	public float seconds_to_jump = 1.0f;

	// Para hacer el zoom del fenotipo
	public float fenceHeigh = (float)2.8;
	public float scaleFenceHeigh = 0.01f;

	// Valores por defecto
	public float endOfTimeFirstLine = (float)0.330;
	public float beginningOfTimeSecondLine = (float)0.8;


	public PlayerState playerState;
	public PlayerCorridorSituation playerCorridorSituation;

	public BoxCollider boxcollider;

	public Transform left_way;
	public Transform right_way;
	
	/// <summary>
	/// Progress of the current action, from 0 to 1, shared by lateralMovement, jump and
	/// changeboxcollider; only one action can run at a time because they all advance and reset this
	/// one value.
	/// </summary>
	private float accumulated_time;

	private float time_multiplier_movement;
	private float time_multiplier_jump;



	/// <summary>
	/// Lane the player is in and lane it is heading to; they differ only during a lane change, and
	/// setStateToIdle uses that difference to tell a finished lane change from any other action.
	/// </summary>
	private Transform actual_position;
	private Transform next_position;

	private float new_velocity = 0;
	/// <summary>
	/// Ratio of the current speed to 13.5 and its reciprocal; both stay at 0 until game_rules.speed
	/// is first nonzero.
	/// </summary>
	private float weighting_coefficient;
	private float weighting_coefficient_inverse;

	private float ini_time;

	// Variables para escribir el archivo log
	public GameObject gameController;
	public eventList_control eventListToSend;

	/// <summary>
	/// Each line holds a slope and an intercept (x = m, y = n) from calculateLine, evaluated
	/// against accumulated_time.
	/// </summary>
	private Vector2 first_line_size;
	private Vector2 second_line_size;
	private Vector2 first_line_center_position;
	private Vector2 second_line_center_position;
	/// <summary>
	/// Collider's starting center.y and size.y, restored when the low run ends.
	/// </summary>
	private Vector2 ini_center_size_collider;



	void Start () {

		fenceHeigh = fenceHeigh * scaleFenceHeigh * 0.9f;

		Debug.LogError	("size collider: " 
						+ boxcollider.size.x + " "
						+ boxcollider.size.y + " "
						+ boxcollider.size.z );

		Debug.LogError	("center collider: "
						+ boxcollider.center.x + " "
						+ boxcollider.center.y + " "
						+ boxcollider.center.z );

		ini_center_size_collider = new Vector2(boxcollider.center.y, boxcollider.size.y);
		// The center moves linearly from its starting height at t = 0 to half the fence height at
		// endOfTimeFirstLine, then back from half the fence height at beginningOfTimeSecondLine to
		// the start at t = 1.
		first_line_center_position = calculateLine(new Vector2(0, boxcollider.center.y), new Vector2(endOfTimeFirstLine, fenceHeigh / 2));
		second_line_center_position = calculateLine(new Vector2(beginningOfTimeSecondLine, fenceHeigh / 2), new Vector2(1.0f, boxcollider.center.y));

		first_line_size = calculateLine(new Vector2(0, boxcollider.size.y), new Vector2(endOfTimeFirstLine, fenceHeigh ));
		second_line_size = calculateLine(new Vector2(beginningOfTimeSecondLine, fenceHeigh ), new Vector2(1.0f, boxcollider.size.y ));
		
		Debug.LogError("m = " + second_line_size.x + " n = " + second_line_size.y + " altura: " + fenceHeigh);
	}



	public void initiate () {
		accumulated_time = 0.0f;
		playerState = PlayerState.idle;
		playerCorridorSituation = PlayerCorridorSituation.left;
		// Puts the player on the left lane with both lane references equal, so nothing counts as a
		// lane change yet.
		gameObject.transform.position = left_way.position; //Inicio por la izquierda
		actual_position = left_way;
		next_position = left_way;
	}
	
	void Update () {

		// Runs before the switch so that any speed change applies to this frame's step.
		UpdateVelocity();

		// Each moving state calls its step method once per frame until the step hands control back
		// through setStateToIdle; the wait state has no case, so no keys are read during it.
		switch (playerState) {
		case PlayerState.idle:
			checkKeyboard ();
			break;

		case PlayerState.toLeft:
			lateralMovement();
			break;

		case PlayerState.toRight:
			lateralMovement ();
			break;

		case PlayerState.toJump:
			jump ();
			break;
		
		case PlayerState.hitToCone:
			lateralMovement ();
			break;

		case PlayerState.hitToFenceDown:
			lateralMovement ();
			break;

		case PlayerState.hitToFenceUp:
			lateralMovement ();
			break;

		case PlayerState.toRunDown:
			changeboxcollider();
			break;
		}
	}

	void checkKeyboard () {

		// Right is only checked in the left lane, and left only in the right lane; the keys form one
		// else-chain, so one action starts per frame.
		if (Input.GetKeyDown (KeyCode.RightArrow) && playerCorridorSituation == PlayerCorridorSituation.left) {
			// Each action logs an event with the controller's current meters before it starts.
			eventListToSend = new eventList_control(gameController.GetComponent<game_control>().meters, eventList.player_turn_right);
				gameController.GetComponent<game_control>().eventListLogger.Add(eventListToSend);
			moveToRight ();
		}
		else if (Input.GetKeyDown (KeyCode.LeftArrow) && playerCorridorSituation == PlayerCorridorSituation.right) {
			eventListToSend = new eventList_control(gameController.GetComponent<game_control>().meters, eventList.player_turn_left);
				gameController.GetComponent<game_control>().eventListLogger.Add(eventListToSend);		
			moveToLeft ();
		} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
			eventListToSend = new eventList_control(gameController.GetComponent<game_control>().meters, eventList.player_jump);
				gameController.GetComponent<game_control>().eventListLogger.Add(eventListToSend);
			setStateToJump ();
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			eventListToSend = new eventList_control(gameController.GetComponent<game_control>().meters, eventList.player_go_down);
				gameController.GetComponent<game_control>().eventListLogger.Add(eventListToSend);
			moveToRunDown ();
		} else if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape starts the cone-hit sequence by hand, logged as a cone hit.
			eventListToSend = new eventList_control(gameController.GetComponent<game_control>().meters, eventList.cone_hit);
				gameController.GetComponent<game_control>().eventListLogger.Add(eventListToSend);
			hitToCone ();
		}
	}

	public void moveToLeft () {
		//Queremos movernos a la izquierda
		playerState = PlayerState.toLeft;
		next_position = left_way;
		// Takes the first step in the same frame as the key press; accumulated_time is already 0
		// from initiate or setStateToIdle.
		lateralMovement ();
	}

	public void moveToRight () {
		//Queremos movernos a la derecha
		playerState = PlayerState.toRight;
		next_position = right_way;
		lateralMovement ();
	}

	public void moveToRunDown_old () {
		gameObject.GetComponent<PlayerAnimation> ().toRunDown (0.2f);
		playerState = PlayerState.toRunDown;
		Invoke ("setStateToIdle", 0.8f);
	}


	public void moveToRunDown () {
		// Animation time shrinks as speed grows: at speed 27 the coefficient is 2, the inverse is
		// 0.5 and the duration is 0.1.
		gameObject.GetComponent<PlayerAnimation> ().toRunDown (0.2f * weighting_coefficient_inverse );
		playerState = PlayerState.toRunDown;
		changeboxcollider ();
	}

    private Vector2 calculateLine (Vector2 initial, Vector2 final) {
        //y = m * x + n
        float m = (final.y - initial.y) / (final.x - initial.x);
        float n = initial.y - initial.x * m;
        return new Vector2(m, n);
    }

	public void changeboxcollider() {

        // Uses the lateral multiplier, so the low run lasts as long as a lane change.
        accumulated_time += Time.deltaTime * time_multiplier_movement;

        if (accumulated_time <= endOfTimeFirstLine) {
            boxcollider.center = new Vector3(boxcollider.center.x, first_line_center_position.x * accumulated_time + first_line_center_position.y, boxcollider.center.z);
            boxcollider.size = new Vector3(boxcollider.size.x, first_line_size.x * accumulated_time + first_line_size.y, boxcollider.size.z);
        }
        else if (accumulated_time > beginningOfTimeSecondLine && accumulated_time < 1.0f) {
            boxcollider.center = new Vector3(boxcollider.center.x, second_line_center_position.x * accumulated_time + second_line_center_position.y, boxcollider.center.z);
            boxcollider.size = new Vector3(boxcollider.size.x, second_line_size.x * accumulated_time + second_line_size.y, boxcollider.size.z);
        }
		else if (accumulated_time >= 1.0f) {

			// Snaps back to the saved values rather than the line's end point.
			boxcollider.center = new Vector3 (boxcollider.center.x, ini_center_size_collider.x, boxcollider.center.z);
			boxcollider.size = new Vector3 (boxcollider.size.x, ini_center_size_collider.y, boxcollider.size.z);

			setStateToIdle ();
		}
	}



	public void changeboxcollider_old() {
		accumulated_time += Time.deltaTime * time_multiplier_movement;

		Debug.LogWarning(accumulated_time);
			

		// Same three phases as changeboxcollider, but with fixed coefficients on the collider's
		// transform; between 0.42 and 0.8 nothing changes.
		if (accumulated_time  <= 0.35f) {

			boxcollider.transform.ScaleY (-accumulated_time * 0.0343f + 0.045f);
			boxcollider.transform.position = new Vector3 (
				boxcollider.transform.position.x, 
				-accumulated_time * 1.886f + 2.45f, 
				boxcollider.transform.position.z);
		}
		else if (accumulated_time  > 0.35f && accumulated_time  <= 0.42) {

			boxcollider.transform.ScaleY (-accumulated_time * 0.1428f + 0.083f);
			boxcollider.transform.position = new Vector3 (
				boxcollider.transform.position.x, 
				-accumulated_time * 6.714f + 4.14f, 
				boxcollider.transform.position.z);
		}
		else if (accumulated_time > 0.8f && accumulated_time < 1.0f) {

			boxcollider.transform.ScaleY (accumulated_time * 0.11f - 0.065f);
			boxcollider.transform.position = new Vector3 (
				boxcollider.transform.position.x, 
				accumulated_time * 5.65f - 3.2f, 
				boxcollider.transform.position.z);
		}
		else if (accumulated_time >= 1.0f) {

			boxcollider.transform.ScaleY (0.045f);
			boxcollider.transform.position = new Vector3 (
				boxcollider.transform.position.x, 
				2.45f, 
				boxcollider.transform.position.z);

			setStateToIdle ();
		}
	}

	void lateralMovement () {
		
		// At speed 27 the multiplier is 2 * 0.5 = 1, so the move takes about one second; at 13.5
		// it is 0.5 and takes about two.
		accumulated_time += Time.deltaTime * time_multiplier_movement;

		if (accumulated_time <= 1.00f) {
			gameObject.transform.position = Vector3.Lerp (actual_position.position, next_position.position, accumulated_time);
		}
		else {
			// Clamps to the exact target so that an overshoot of accumulated_time past 1 does not
			// leave the player off the lane.
			gameObject.transform.position = Vector3.Lerp (actual_position.position, next_position.position, 1.0f);
			setStateToIdle ();
		}
	}

	void setStateToIdle () {
		// Restarts the run animation, and zeroes progress so the next action starts from 0.
		gameObject.GetComponent<PlayerAnimation> ().toRun (0.3f * weighting_coefficient_inverse);
		accumulated_time = 0.0f;

		// The positions differ only after a lane change: the lane flag flips and the target
		// becomes the current lane. Hits and jumps keep both equal and go to the wait state
		// instead.
		if (actual_position.position != next_position.position) {

			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
			} else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}

			playerState = PlayerState.idle;
			actual_position = next_position;
			
		} else { 

			playerState = PlayerState.wait;
			// At speed 27 the wait is 0.1 * 0.5 = 0.05 seconds before keys are read again.
			Invoke ("changePlayerStateToIdle", 0.1f * weighting_coefficient_inverse);
		}
	}

	void setStateToIdle_old () {
		gameObject.GetComponent<PlayerAnimation> ().toRun (0.2f);
		accumulated_time = 0.0f;

		if (actual_position.position != next_position.position) {

			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
			} else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}

			playerState = PlayerState.idle;
			actual_position = next_position;			
		} else { 
			playerState = PlayerState.wait;
			Invoke ("changePlayerStateToIdle", 0.3f);
		}
	}

	void setStateToIdle_very_old () {
		gameObject.GetComponent<PlayerAnimation> ().toRun (0.2f);
		accumulated_time = 0.0f;

		// This variant decides by the state rather than by the positions, and sets the current
		// lane in both branches.
		if (playerState == PlayerState.toLeft || playerState == PlayerState.toRight) {

			if (playerCorridorSituation == PlayerCorridorSituation.left) {
				playerCorridorSituation = PlayerCorridorSituation.right;
			} else {
				playerCorridorSituation = PlayerCorridorSituation.left;
			}

			playerState = PlayerState.idle;
		} else { 
			playerState = PlayerState.wait;
			Invoke ("changePlayerStateToIdle", 0.3f);
		}

		actual_position = next_position;
	}

	void changePlayerStateToIdle () {
		playerState = PlayerState.idle;
	}

	void setStateToJump () {
		gameObject.GetComponent<PlayerAnimation> ().toJump (0.3f * weighting_coefficient_inverse);
		playerState = PlayerState.toJump;
		jump ();
	}

	void setStateToJump_old () {
		gameObject.GetComponent<PlayerAnimation> ().toJump (0.3f);
		playerState = PlayerState.toJump;
		jump ();
	}

	void jump () {
		accumulated_time += Time.deltaTime * time_multiplier_jump;

		if (accumulated_time <= 1.00f) {
			// The height comes from the parent's PlayerControlData curve for the current fenotype
			// at normalized time accumulated_time; x and z stay on the current lane.
			float height = transform.parent.GetComponent<PlayerControlData> ().evaluate_curve_height (transform.parent.GetComponent<PlayerControlData> ().fenotype, accumulated_time);
			gameObject.transform.position = new Vector3 (actual_position.position.x, height, actual_position.position.z);

		}
		else {

			// Ends the jump at the lane's x, with both y and z set to 0.
			gameObject.transform.position = new Vector3 (actual_position.position.x, 0, 0); //Volvemos a nuestro lugar
			setStateToIdle ();
		}
	}

	public void hitToHurdle_Cone() {

		// Keeps stepping a lane change that is under way; otherwise it only schedules
		// setStateToIdle after 0.8 seconds and leaves the state unchanged.
		if (actual_position.position != next_position.position) {
			lateralMovement ();
		} else {
			Invoke ("setStateToIdle", 0.8f);
		}
	}


	public void hitToHurdle_old () {
		lateralMovement ();
	}

	public void hitToCone () {
		// With both lanes equal, the Lerp keeps the player in place, so the hit stalls the player
		// for one full movement duration plus the wait.
		playerState = PlayerState.hitToCone;
		gameObject.GetComponent<PlayerAnimation> ().hitToCone (0.2f, time_multiplier_movement);
		lateralMovement ();
	}



	public void hitToFenceUp () {
		// The state makes Update keep calling lateralMovement, which either finishes a lane change
		// under way or holds the player in place until setStateToIdle.
		playerState = PlayerState.hitToFenceUp;
		gameObject.GetComponent<PlayerAnimation> ().hitToFenceUpMove (0.2f * weighting_coefficient_inverse, time_multiplier_movement);

		if (actual_position.position != next_position.position) {
			lateralMovement ();
		} else {
			lateralMovement ();
		}
	}

    void UpdateVelocity () {
       
        // Recomputes only when the speed changes and is nonzero, so a speed of 0 keeps the last
        // multipliers.
        if (new_velocity != game_rules.speed && game_rules.speed != 0.0f) {
        
            new_velocity = game_rules.speed;
            weighting_coefficient = new_velocity / 13.5f;
            weighting_coefficient_inverse = (1.0f / weighting_coefficient);

            // At speed 13.5 with defaults, the jump multiplier is 2 * 1 * 1.0 = 2, so a jump lasts
            // half a second.
            time_multiplier_jump = 2.0f * weighting_coefficient * seconds_to_jump;
            time_multiplier_movement = weighting_coefficient * seconds_to_turn;

        }
    }
}


/// <summary>
/// Holds one level's jump, go-down, turn and key-timing values; the constructor takes them in field
/// declaration order and must assign all sixteen fields, as C# requires of this struct constructor.
/// </summary>
public struct fenotypeLevel {
	public int level;
	public float jumpHeight;
	public float timeJumpAnimation;
	public float timeGoDownAnimation;
	public float dumbNess;

	public float beginDesviation_Jump;
	public float endDestivation_Jump;

	public float beginDesviation_GoDown;
	public float endDestivation_GoDown;

	public float minDistanceToTurn;
	public float minDistanceToJump;
	public float minDistanceToGoDown;

	public float secondKeyToGoDown;
	public float thirdKeyToGoDown;

	public float secondKeyToJump;
	public float thirdKeyToJump;

	public fenotypeLevel(	int lev, 
			                float jumpH, float  jumpT, float GoDownT, float dumb, 
			                float bDj, float eDj, float bDgd, float eDgd,
			                float minDTurn, float minDJump, float minDGDown, 
			                float secKeyTGDown, float thKeyTGDown,
			                float secKeyTJump, float thKeyTJump)
	{       
		level = lev; 
		jumpHeight = jumpH;
		timeJumpAnimation = jumpT;
		timeGoDownAnimation = GoDownT;
		dumbNess = dumb;
		beginDesviation_Jump = bDj;
		endDestivation_Jump = eDj;
		beginDesviation_GoDown = bDgd;
		endDestivation_GoDown = eDgd;
		minDistanceToTurn = minDTurn ;
		minDistanceToJump = minDJump;
		minDistanceToGoDown = minDGDown;
		secondKeyToGoDown = secKeyTGDown;
		thirdKeyToGoDown = thKeyTGDown;

		secondKeyToJump = secKeyTJump;
		thirdKeyToJump = thKeyTJump;
	}

}
