/*
 * Handles one player's shooter. CanShoot enables it together with its PowerBarControl. Update
 * reads a click or touch, turns the bar state into a ball launch and a point, then disables the
 * component until CanShoot(true). Update acts only for single_human_control (mouse, player 1 only)
 * and local_vs (touch on that player's screen half). Other control types shoot through MimicShoot,
 * which replays a given phase.
 */
using UnityEngine;

public class PowerShootingControl : MonoBehaviour 
{
	public ScoreHandler score_handler;
	public PowerShooterGameControl PSG_controller;
	public Type_TurnGame_Current_Player player;
	public Type_Live_Screen_Input_Control type_live_control;
	public PowerBarControl power_bar;
	public powershoot_ball_movement ball_controller;
	public Transform ball_initial_position, ball_target_position; 
	public ParticleSystem ps_combo;
	public float seconds_to_disable_bar_after_shoot = 0.3f;
    public float chain_additional_power = 0.5f;
	
	public float controller_velocity_to_full = 1;
	public float max_seconds_to_shoot = 8;
	public float max_power_multiplier = 1.5f;

	public Vector2 min_max_units_per_second = new Vector2(0.02f,0.08f);

    private float shoot_power_adjustment = 0;

    public float power_multiplier = 1;

	private int shoots_number;
	private float power_meter;
	private int multiplier;

	private float seconds_to_complete_margin;
	private float center_screen_point;
	private float power_bar_length;

	void Start(){
		center_screen_point = Screen.width/2f;
        // Speed drop per unit of power; the defaults give (0.08 - 0.02) / 1.5 = 0.04.
        shoot_power_adjustment = (min_max_units_per_second.y - min_max_units_per_second.x) / max_power_multiplier;
	}

	public void SetControlType(Type_Live_Screen_Input_Control type){
		type_live_control = type;
	}

	public void ConfigPowerBar(float char_power){
		power_bar.ConfigPowerBar(char_power);
	}

	public void CanShoot(bool value)
	{
		if (!value){
			power_bar.StopBar();
			this.enabled = false;
			return;
		}
		power_bar.StartBar();
		this.enabled = true;
	}

	public int ShootsNumber()
	{
		return shoots_number;
	}

	public void MimicShoot(float power, int chain){
		// A non-positive replay phase is raised to 0.01.
		if (power <= 0)
			power = 0.01f;
		// The phase is set before GetRealCurrentPower so the power matches it.
		power_bar.SetNormalizedCurrentPower(power);
		power_bar.SetChain(chain);
		ApplyForceToShoot(power_bar.GetRealCurrentPower(), chain);
	}

	public void Update()
	{
		switch(type_live_control){
		case Type_Live_Screen_Input_Control.single_human_control:
			if ( player == Type_TurnGame_Current_Player.player1){
				if(Input.GetMouseButtonDown(0)){
					shoots_number ++;
                    // Mouse shots use curve power scaled by the maximum and pass the chain. Touch
                    // shots below use the raw phase and chain 0.
                    power_meter = power_bar.GetRealCurrentPower();
					multiplier = power_bar.GetMultiplier();
					power_bar.SetChain(multiplier);
                    ApplyForceToShoot(power_meter, multiplier);
					// Sends the raw phase so the rival can replay it with MimicShoot.
					PSG_controller.NotifyShootPerformed(0, power_bar.GetNormalizedCurrentPower(), multiplier, 0);
					this.enabled = false;
				}
			}
			break;
		case Type_Live_Screen_Input_Control.local_vs:
			if ( player == Type_TurnGame_Current_Player.player1){
				foreach(Touch t in Input.touches){
					if (t.phase == TouchPhase.Began){
						// Player 1 takes began touches on the left half, player 2 on the right;
						// only the first match shoots.
						if ( t.position.x < center_screen_point){
							shoots_number++;
							power_meter = power_bar.GetNormalizedCurrentPower();
							multiplier = power_bar.GetMultiplier();
							power_bar.SetChain(multiplier);
							ApplyForceToShoot(power_meter, 0);
							this.enabled = false;
							break;
						}
					}
				}
			}else if (player == Type_TurnGame_Current_Player.player2){
				foreach(Touch t in Input.touches){
					if (t.phase == TouchPhase.Began){
						if ( t.position.x > center_screen_point){
							shoots_number++;
							power_meter = power_bar.GetNormalizedCurrentPower();
							multiplier = power_bar.GetMultiplier();
							power_bar.SetChain(multiplier);
							ApplyForceToShoot(power_meter, 0);
							this.enabled = false;
							break;
						}
					}
				}
			}
			break;
		}
	}

	public void ApplyForceToShoot(float power_meter, int chain){
		if (chain != 0)
			ps_combo.Play();

        // Each chain level adds chain_additional_power, so power 0.8 with chain 2 gives 1.8. The
        // last argument falls with power: 0.08 at power 0 and 0.04 at power 1 with the defaults.
        ball_controller.MoveToDestiny(power_meter + (chain*chain_additional_power), ball_initial_position.position, ball_target_position.position, min_max_units_per_second.y - power_meter * shoot_power_adjustment);
		power_bar.StopBar();
		// Every shot adds 1 point through IncreaseScore whatever its power.
		score_handler.IncreaseScore(player, 1);
		// The bar is reset to near-empty after seconds_to_disable_bar_after_shoot.
		Invoke("HidePowerBar", seconds_to_disable_bar_after_shoot);
	}

	public int GetChain(){
		return multiplier;
	}

	public int UpdateMultiplier(float norm_val){
		// Uses the +0.5 offset rule rather than the curve.
		multiplier = power_bar.GetMultiplier(norm_val);
		return multiplier;
	}

	public void HidePowerBar()
	{
		power_bar.Hide();
	}

	public void HideChain(){
		power_bar.HideChain();
	}
}
