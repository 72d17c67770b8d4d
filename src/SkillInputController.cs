/*
 * Turns swipes on this player's share of the screen into ball kicks, and also fires timed kicks
 * from player stats or received shot messages. A touch start records its position and arms a
 * timer; the timer kicks early if the swipe is already long enough, and the touch end sets the
 * state to wait and kicks when it is. Update reads touches only while the state is idle, so after
 * a touch ends no more input is read until player_State is set back to idle.
 */
using System;
using UnityEngine;

public class SkillInputController : MonoBehaviour
{
	public SkillGameController skillGameController;
	public SG_PlayerConfig playerConfig;
	public PlayersStats playerStats;
	public BallController ballController;
	/// <summary>
	/// Seconds a press may last before ShootTimeFinished checks the swipe without waiting for
	/// release.
	/// </summary>
	public float seconds_to_complete_shoot = 0.18f;
	/// <summary>
	/// Compared with Vector2.Distance over screen positions in pixels.
	/// </summary>
	public float min_distance_to_shoot;
	public PlayerState player_State;
	private Vector3 initial_position;
	private bool shooting;
	private float timeToShot;
	private Type_SkillGame_Direction shotDirection;
	private bool hasShot;
	public SG_ShootMessage lastMessage;
	/// <summary>
	/// Horizontal pixel span this controller listens to.
	/// </summary>
	private RangeFloat screenWidth;
	public Type_SkillGame_Direction screenSide;

	private void Awake()
	{
		this.player_State = PlayerState.idle;
		if (GameOptions.game_mode == Type_Mode.versus_local)
		{
			if (this.screenSide != Type_SkillGame_Direction.LEFT)
			{
				if (this.screenSide == Type_SkillGame_Direction.RIGHT)
				{
					// Screen.width / 2 is integer division: a width of 1081 gives 540, so the left
					// half is 0 to 540 and the right 540 to 1081.
					this.screenWidth = new RangeFloat(Screen.width / 2, Screen.width);
				}
			}
			else
			{
				this.screenWidth = new RangeFloat(0f, Screen.width / 2);
			}
		}
		else
		{
			this.screenWidth = new RangeFloat(0f, Screen.width);
		}
	}

	private void Update()
	{
		if (this.player_State == PlayerState.idle)
		{
			this.processTouchInput();
		}
	}

	private void processTouchInput()
	{
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			if (this.screenWidth.isInRange(touch.position.x) && touch.phase == TouchPhase.Began)
			{
				this.initial_position = touch.position;
				Invoke("ShootTimeFinished", this.seconds_to_complete_shoot);
			}
			if (this.screenWidth.isInRange(touch.position.x) && touch.phase == TouchPhase.Ended)
			{
				// CancelInvoke with no name stops every pending Invoke on this component,
				// including the armed ShootTimeFinished.
				CancelInvoke();
				this.player_State = PlayerState.wait;
				if (Vector2.Distance(this.initial_position, touch.position) >= this.min_distance_to_shoot)
				{
					this.ExecuteShoot();
				}
				else
				{
					Debug.LogError("Can't shoot");
				}
			}
		}
	}

	private void processKeyboardInput()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			this.player_State = PlayerState.wait;
			this.ballController.PerformShoot(Type_SkillGame_Direction.LEFT);
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			this.player_State = PlayerState.wait;
			this.ballController.PerformShoot(Type_SkillGame_Direction.RIGHT);
		}
	}

	private void processMouseInput()
	{
		if (!this.shooting && Input.GetMouseButtonDown(0) && this.screenWidth.isInRange(Input.mousePosition.x))
		{
			this.shooting = true;
			this.initial_position = Input.mousePosition;
			Invoke("ShootTimeFinished", this.seconds_to_complete_shoot);
			return;
		}
		if (this.shooting && Input.GetMouseButtonUp(0) && this.screenWidth.isInRange(Input.mousePosition.x))
		{
			CancelInvoke();
			this.player_State = PlayerState.wait;
			if (Vector2.Distance(this.initial_position, Input.mousePosition) >= this.min_distance_to_shoot)
			{
				this.ExecuteShoot();
			}
			else
			{
				Debug.LogError("Can't shoot");
			}
		}
	}

	/// <summary>
	/// Runs while the press may still be held, measuring from Input.mousePosition rather than the
	/// touch.
	/// </summary>
	public void ShootTimeFinished()
	{
		if (Vector2.Distance(Input.mousePosition, this.initial_position) >= this.min_distance_to_shoot)
		{
			// The turn is spent, so the touch's end shoots no second time.
			this.player_State = PlayerState.wait;
			this.ExecuteShoot();
		}
	}

	public void ExecuteShoot()
	{
		// Reads the touch on this player's share of the screen; a positive x movement kicks right,
		// otherwise left.
		Touch touch = Array.Find(Input.touches, t => this.screenWidth.isInRange(t.position.x));
		Type_SkillGame_Direction kick_Direction = (touch.position.x - this.initial_position.x > 0f) ? Type_SkillGame_Direction.RIGHT : Type_SkillGame_Direction.LEFT;
		this.ballController.PerformShoot(kick_Direction);
		this.shooting = false;
	}

	/// <summary>
	/// Draws a shot time uniformly from the timing range for the configured skill level and clears
	/// hasShot, so it must run before each round of update calls.
	/// </summary>
	public void nextShot(Type_SkillGame_Direction side)
	{
		RangeFloat timing = this.playerStats.timing[this.playerConfig.skillLevel];
		this.timeToShot = UnityEngine.Random.Range(timing.min, timing.max);
		this.shotDirection = side;
		this.hasShot = false;
	}

	public void update(float accumulatedTime)
	{
		if (!this.hasShot && accumulatedTime >= this.timeToShot)
		{
			// With a failurePercent of 0.2, about one call in five skips the kick, yet hasShot is
			// still set so no retry follows.
			bool fails = UnityEngine.Random.value < this.playerStats.failurePercent[this.playerConfig.skillLevel];
			if (!fails)
			{
				this.ballController.PerformShoot(this.shotDirection);
			}
			this.hasShot = true;
		}
	}

	public void setNextShotData(SG_ShootMessage message)
	{
		this.lastMessage = message;
		if (message.success)
		{
			// The delayed call reads lastMessage only when it fires, so a newer message set before
			// then is the one kicked.
			Invoke("performMessageShoot", message.hit_time);
		}
	}

	private void performMessageShoot()
	{
		this.ballController.PerformShoot(this.lastMessage);
	}
}
