using UnityEngine;

/// <summary>
/// Moves the ball between the player's skill points along Bezier arcs and handles misses, shots and
/// network messages.
/// </summary>
public class BallController : MonoBehaviour {

	/**
	 * Controla la pelota durante el selector de habilidad con su trayectoria.
	 */

	public GameObject ballGeometry;

	public bool running = true;

	public float baseHeight = 10f;
	public RangeFloat heightMultiplierRange = new RangeFloat(2.5f, 3.0f);

	public SkillGameController skillGameController;

	public SkillInputController skillInputController;


	public SG_PlayerConfig playerData;

	public GameObject gizmo;

	public Transform startPoint;
	private bool ball_in_floor = true;


	/**
	 * Variables relativas al movimiento según la trayectoria Bezier.
	 * El tiempo a completar la trayectoria, el tiempo actual, puntos origen, destino y control (para una trayectoria curva), ...
	 */
	private float timeToComplete;
	public float accumulatedTime;
	public float timeFactor;
	public int originIndex;
	public int destinyIndex;

	private Vector3 origin;
	private Vector3 destiny;
	private Vector3 anchor;

	public CharacterAnimationsController characterAnimation;
	public BallAnimationsController ballAnimation;

	void Awake () {
		enabled = false;
	}

	public void ResetPosition()
	{
		transform.position = startPoint.position;
		gizmo.GetComponent<GizmoController> ().visibleRange.min = skillInputController.playerStats.handicap_delay [playerData.skillLevel];
	}

	public void init () {
		transform.position = startPoint.position;
		characterAnimation.playKickOff();
		ballAnimation.playStartAnimation();
		Invoke("getFirstPoint", ballAnimation.getStartAnimationLength());
	}

	public void getFirstPoint () {
		skillGameController.nextPoint(playerData);
	}

	/**
	 * Inicia de nuevo la pelota, ej. tras fallar.
	 */
	public void restartMovement(SG_ShootMessage message){
		destinyIndex = message.destinyIndex;
		restartMovement();
	}

	public void restartMovement () {
		// The first arc starts from where the ball rests; after that it starts from the previous
		// skill point.
		if(ball_in_floor) {
			origin = transform.position;
			ball_in_floor = false;
		}
		else
			origin = playerData.points[originIndex].position;
		destiny = playerData.points[destinyIndex].position;
		
		timeToComplete = playerData.getTimeBetweenPoints( originIndex, destinyIndex);
		// Arc time is scaled by the acceleration factor for the last shot time.
		timeToComplete *= skillGameController.playersStats.getAccelerationFactor(playerData.lastShotTime);

		timeFactor = 1/timeToComplete;
		accumulatedTime = 0f;

		float heightMultiplier = Random.Range(heightMultiplierRange.min, heightMultiplierRange.max);
		anchor = getAnchorPoint(origin, destiny, heightMultiplier);


		// mover el Gizmo al ultimo punto
		gizmo.transform.position = destiny;


		falling = false;
		// Counts as a miss unless PerformShoot clears it before the arc ends.
		enabled = missed = true;
		skillInputController.player_State = PlayerState.idle;

		//activar el gizmo
		gizmo.GetComponent<GizmoController>().enabled = true;
		//activar el giro de la pelota
		ballGeometry.GetComponent<RotateBall>().enabled = true;
	}



	/**
	 * Actualización del movimiento de la pelota según los valores antes preestablecidos.
	 */
	void Update () {
		accumulatedTime += Time.deltaTime * timeFactor;
		if(accumulatedTime > 1) {
			// Clamping to exactly 1 lets the end-of-arc check compare with ==.
			accumulatedTime = 1;
		}

		if(falling) {
			transform.position += fall_direction * Time.deltaTime * fall_multiplier;
			//comprobar si la pelota ha llegado al suelo
			Vector3 ball_pos=ballGeometry.transform.position;
			float height= ball_pos.y;

			Vector3 ground_pos = skillGameController.groundMarker.transform.position;
			if(height<ground_pos.y) groundRebound();
		}
		else{
			transform.position = Bezier.CCBezier3(origin, anchor, destiny, accumulatedTime);

			// The CPU picks its input as the ball moves, so it is polled every frame.
			if(running && playerData.playerType == PLAYERTYPE.CPU) {
				//para la CPU hay que actualizar la entrada en tiempo real
				skillInputController.update(accumulatedTime);
			}
	
			if(accumulatedTime == 1){
				if(missed) {
					// Carries the arc's end velocity into the fall, as in the sharpshooter ball.
					fall_direction = Bezier.CCBezier3(origin, anchor, destiny, 1) - Bezier.CCBezier3(origin, anchor, destiny, 0.99f);
					fall_multiplier = 100 / timeToComplete;
					falling = ball_in_floor = true;
					// Only the local player (id 0) reports misses over the network.
					if(running && playerData.id == 0 && GameOptions.game_mode == Type_Mode.versus_net){
						SG_ShootMessage message = new SG_ShootMessage();
						message.success = false;
						message.score = playerData.score;
						skillGameController.sendSkillInput(message);
					}
				}
				else{
					originIndex = destinyIndex;
					skillGameController.ballMovementDone(playerData);
					skillInputController.player_State = PlayerState.idle;
				}
			}
		}
	}

	/**
	 * Devuelve un vector entre dos puntos multiplicado por una altura base siguiendo una curva Bezier.
	 */
	private Vector3 getAnchorPoint (Vector3 origin, Vector3 destiny, float multiplier) {
		Vector3 anchor = Vector3.Lerp(origin, destiny, 0.5f);
		anchor.y += this.baseHeight*multiplier;

		return anchor;
	}
	private bool falling;
	private bool missed;
	private Vector3 fall_direction;
	private float fall_multiplier;

	/**
	 * Funcion que es llamada cuando la pelota entra en contacto con el suelo
	 */
	void groundRebound () {
		// BallMissed runs the bounces and calls ballMissed when done; this controller disables
		// itself meanwhile.
		gameObject.AddComponent("BallMissed");

		BallMissed ballMissed = gameObject.GetComponent<BallMissed>();
		ballMissed.ballController = this;
		ballMissed.rotateBall = ballGeometry.GetComponent<RotateBall>();
		ballMissed.direction = fall_direction;
		ballMissed.groundMarker = skillGameController.groundMarker;
		ballMissed.SetInitialTimeFactor(timeToComplete*0.7f);

		SG_SoundsPlayer.playErrorSound();

		enabled = false;
	}

	/**
	 * Funcion que es llamada cuando la pelota replica los rebotes en el suelo y restaura sus valores
	 */
	public void ballMissed () {
		if(running) {
			playerData.missed ++;
			// A miss resets the combo counter.
			playerData.hits = 0;
			init();
		}
	}

	/**
	 * Detiene el Gizmo, y da al input nuestra selección
	 * para comprobar que si la entrada es correcta.
	 */
	public void PerformShoot (Type_SkillGame_Direction direction) {
		//avisar al SkillGameController de que el jugador ya esta listo
		if(gizmo.GetComponent<GizmoController>().isActive() || playerData.playerType ==PLAYERTYPE.CPU)
		{
			// Accepted only when the direction matches the target point; a wrong one only plays a
			// sound, so the ball still misses.
			if(direction == playerData.points[destinyIndex].GetComponent<SkillPointData>().direction)
			{

				playerData.lastShotTime = accumulatedTime;
				//desactivar el Gizmo
				gizmo.GetComponent<GizmoController>().disable();
				
				//hacer animacion del player
				playAnimation();
				
				missed = false;

				if(playerData.id == 0 && GameOptions.game_mode == Type_Mode.versus_net){
					SG_ShootMessage message = new SG_ShootMessage();
					message.direction = direction;
					message.hit_time = playerData.lastShotTime;
					message.success = true;
					message.destinyIndex = destinyIndex;
					message.score = playerData.score;
					skillGameController.sendSkillInput(message);
				}
			}
			else {
				//mandar el input erroneo
				SG_SoundsPlayer.playWrongSelectionSound();
			}
		}


	}
	/**
	 * Perform shoot pero en este caso es avisado con un mensaje de red
	 */

	public void PerformShoot (SG_ShootMessage message){
		if(message.direction == playerData.points[destinyIndex].GetComponent<SkillPointData>().direction)
		{
			playerData.lastShotTime = message.hit_time;
			//desactivar el Gizmo
			gizmo.GetComponent<GizmoController>().disable();

			//hacer animacion del player
			playAnimation();
			missed = false;

		}
		else {
			//mandar el input erroneo
			SG_SoundsPlayer.playWrongSelectionSound();
		}
	}

	/**
	 * Hace la animación de los personajes en base a donde el jugador haya tocado
	 * la pelota.
	 */
	void playAnimation () {
		// Time left until the ball reaches the point, e.g. 2 s arc at 0.75 leaves 0.5 s.
		playAnimation(destinyIndex, (1 - accumulatedTime)*timeToComplete);
	}

	void playAnimation (int index, float remainingTime) {
		// Indices 0 to 2 are left-side animations and 3 to 5 right-side ones.
		switch(index) {
			case 0:
				characterAnimation.playLeftFoot(remainingTime);
				break;
			case 3:
				characterAnimation.playRightFoot(remainingTime);
				break;
			case 1:
				characterAnimation.playLeftFootFar(remainingTime);
				break;
			case 4:
				characterAnimation.playRightFootFar(remainingTime);
				break;
			case 2:
				characterAnimation.playLeftKnee(remainingTime);
				break;
			case 5:
				characterAnimation.playRightKnee(remainingTime);
				break;
		}
	}
		

	public void gameEnd () {
		// Cancels pending calls such as getFirstPoint so no new round starts after the end.
		CancelInvoke();
		running = false;
		gizmo.GetComponent<GizmoController>().disable();
	}

}
