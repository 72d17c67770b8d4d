/*
 * Turns a mouse flick into a shot. The flick only counts while can_shoot is set. A press records
 * the start time and the start point on screen and in the world, and then, every frame, the drag's
 * furthest offsets to the left, to the right and upward. The shot fires on release, or when a
 * timer expires while the button is still held. The gesture becomes power, velocity, curve and aim
 * offsets, which go to shoot_controller and are then reported to net_game_control. A random roll
 * can swap the normal shot for a special one. can_shoot is cleared whenever a shot fires, so
 * CanShoot(true) must be called before the next one.
 */
using System;
using UnityEngine;

//-----------------------------------------------------------
//						CLASS DEFINITION     
//-----------------------------------------------------------

public class FlickInputControl : MonoBehaviour {
	
	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------
	
	public NetGameControl net_game_control;
	
	public shoot_control shoot_controller;
	
	/// <summary>
	/// Minimum screen distance in pixels between press and release. Shorter gestures are ignored
	/// and leave can_shoot set.
	/// </summary>
	public float min_distance_to_shoot;
	
	/// <summary>
	/// x is the base velocity; y is added in full at the lowest power and not at all at the highest
	/// (see VelocityCalculation).
	/// </summary>
	public Vector2 power_to_velocity; 
	/// <summary>
	/// x is the base power; y is the extra power a flick of max_distance_allowed pixels adds.
	/// </summary>
	public Vector2 distance_to_power; 
	public float time_to_power; 
	/// <summary>
	/// Time window for a flick. A drag still held after this long is shot automatically by
	/// ShootTimeFinished.
	/// </summary>
	public float seconds_to_complete_shoot = 0.18f;
	public float min_shoot_time_allowed = 0.04f;
	public float max_distance_allowed = 400f;
	
	/// <summary>
	/// Pixel offsets of the curve point from the swipe midpoint that count as full curve (1.0 after
	/// normalising).
	/// </summary>
	public float max_effect_allowed_x = 300f;
	public float max_effect_allowed_y = 50f;
	/// <summary>
	/// A sideways or upward bulge must pass both the start and the end of the swipe by this many
	/// pixels to count as curve.
	/// </summary>
	public float effect_margin = 50f;
	
	public float xdistance2d_to_xdistance3d = 5f;
	
	public float ydistance2d_to_ydistance3d = 1f;
	
	public Vector2 effect_power_y_band = new Vector2(0.3f, 0.8f);
	
	/// <summary>
	/// Final clamps on the normalised horizontal and vertical curve values.
	/// </summary>
	public float max_x_effect = 1.3f, max_y_effect = 0.9f;
	
	public float min_height_to_effect_y = 3f;
	
	/// <summary>
	/// Horizontal world offsets are clamped to plus or minus max_x_distance before scaling.
	/// </summary>
	public float max_x_distance = 300f, max_y_distance = 300f;
	
	//-----------------------------------------------------------
	//						PRIVATE VARIABLES     
	//-----------------------------------------------------------
	
	private float shoot_time;
	
	/// <summary>
	/// Set in Start as seconds_to_complete_shoot minus min_shoot_time_allowed. Its reciprocal is
	/// cached in time_margin_multiplier for PowerCalculation.
	/// </summary>
	private float time_margin;
	private float time_margin_multiplier;
	
	private float initial_time;
	
	private bool can_shoot;
	
	private bool drag;
	
	/// <summary>
	/// Offsets from init_pos_Screen: furthest right, furthest left and highest point seen during
	/// the current drag. They are filled by RefreshBoundary.
	/// </summary>
	private Vector3 neg_boundary_x, pos_boundary_x, pos_boundary_y;
	
	private Vector3 initial_position, final_position;
	
	private Vector2 init_pos_Screen, final_pos_Screen;
	
	float player_max_effect;
	Vector2 player_sensibilityx;

	public float lv_player_max_effect;
	public Vector2 lv_player_sensibility;
	
	public AudioClip supershoot;
	
	float super_shoot_probability;
	//-----------------------------------------------------------
	//						CONFIGURATION METHODS     
	//-----------------------------------------------------------

	void Start()
	{
		// With the defaults this is 0.18 - 0.04 = 0.14 s, so the multiplier is about 7.14. Start
		// must run before any PowerCalculation call.
		time_margin = seconds_to_complete_shoot - min_shoot_time_allowed;
		
		time_margin_multiplier = 1/time_margin;
	}

	/// <summary>
	/// Stores the per-character curve scale, sensibility and super shot chance that ExecuteShoot
	/// and Update read. It passes technique and precission on to shoot_controller, which uses them
	/// as indices into five-entry tables, so both must be in 1..5.
	/// </summary>
	public void SetCharacterStatus (int technique, int precission, float max_effect, Vector2 sensibility, float sshoot_probability)
	{
		lv_player_max_effect = max_effect;

		lv_player_sensibility = sensibility;

		super_shoot_probability = sshoot_probability;
		
		shoot_controller.SetPlayerStatus(technique, precission);
	}

	//-----------------------------------------------------------
	//						COMM WITH OTHER SCRIPTS
	//-----------------------------------------------------------	

	void Update()
	{
		if(can_shoot)
		{
			if(Input.GetMouseButtonDown(0))
			{		
				drag = true;
				
				initial_time = Time.time;

				// Projects the pointer onto a plane 25 units in front of the camera.
				initial_position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 25f)); 
				
				init_pos_Screen = Input.mousePosition;
					
				// Clears the previous drag's extremes, so offsets are measured only from this
				// press.
				neg_boundary_x = pos_boundary_x = pos_boundary_y = Vector3.zero;
				
				// If the button is still held when this fires, ShootTimeFinished shoots from
				// wherever the pointer is.
				Invoke("ShootTimeFinished", seconds_to_complete_shoot);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// drag is already false if the timer has fired; the release is then ignored.
				if(drag)
				{
					// Stops the pending ShootTimeFinished so the shot is not taken twice.
					CancelInvoke();
					
					drag = false;
					
					if(Vector2.Distance(Input.mousePosition, init_pos_Screen) >= min_distance_to_shoot)
					{
						// Only upward flicks shoot. Downward ones are logged and leave can_shoot
						// set.
						if(Input.mousePosition.y > init_pos_Screen.y)
						{	
							// Random.value lies in 0..1, so a probability of 0.25 gives a special
							// shot on about a quarter of valid flicks.
							if(UnityEngine.Random.value <= super_shoot_probability)
							{
								can_shoot = false;

								ExecuteSpecialShoot();
							}
							else
							{
								can_shoot = false;
								
								shoot_time = Time.time - initial_time;
								
								final_position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 25f));
								
								final_pos_Screen = Input.mousePosition;
								
								// Includes the release point in the extremes before they are read.
								RefreshBoundary(final_pos_Screen);
								
								ExecuteShoot(shoot_time, init_pos_Screen, final_pos_Screen, initial_position, final_position, pos_boundary_x, neg_boundary_x, pos_boundary_y);
								
							}
						}
						else
							Debug.LogError("Can't shoot");
					}
				}
			}
			else
			{
				// While held, the extremes are updated every frame between press and release.
				if(drag)
					RefreshBoundary(Input.mousePosition);
			}
			
		}
	}
	
	public void SetSuperShootReady()
	{
		
	}
	
	/// <summary>
	/// Keeps the largest offsets relative to the press point. For press (100,100) and point
	/// (160,140), pos_boundary_x and pos_boundary_y both become (60,40). Because of the else-if,
	/// one point updates at most one horizontal extreme. Assigning the Vector2 difference sets z to
	/// 0.
	/// </summary>
	public void RefreshBoundary(Vector2 point)
	{
		if((point.x - init_pos_Screen.x) > pos_boundary_x.x)
			pos_boundary_x = point - init_pos_Screen;
		
		else if((point.x - init_pos_Screen.x) < neg_boundary_x.x)
			neg_boundary_x = point - init_pos_Screen;
		
		if((point.y - init_pos_Screen.y) > pos_boundary_y.y)
			pos_boundary_y = point - init_pos_Screen;
		
	}
	
	public Vector3 GetBallInitialPosition()
	{
		return shoot_controller.GetInitialPoint();
	}
	
	public void CanShoot(bool new_status)
	{
		can_shoot = new_status;
	}
	
	/// <summary>
	/// Timer path: the same checks as a release, but without the super shot roll. If the gesture is
	/// too short or points downward, drag is cleared and can_shoot stays set, so the later release
	/// does nothing.
	/// </summary>
	public void ShootTimeFinished()
	{
		drag = false;
		
		if(Vector2.Distance(Input.mousePosition, init_pos_Screen) >= min_distance_to_shoot)
		{
			if(Input.mousePosition.y > init_pos_Screen.y)
			{	
				can_shoot = false;
				
				shoot_time = Time.time - initial_time;
				
				final_position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 25f));
				
				final_pos_Screen = Input.mousePosition;
				
				RefreshBoundary(final_pos_Screen);
				ExecuteShoot(shoot_time, init_pos_Screen, final_pos_Screen, initial_position, final_position, pos_boundary_x, neg_boundary_x, pos_boundary_y);
				
			}
		}
	}
	
	
	/// <summary>
	/// Chains the calculations: screen gesture to power and velocity, extremes to curve point and
	/// normalised curve, and world start/end to horizontal offset and height. It then scales these
	/// by the character values and fires. The Vector2 screen points widen to Vector3 with z = 0.
	/// </summary>
	public void ExecuteShoot(float s_time, Vector2 i_pos_Screen, Vector2 f_pos_Screen, Vector3 i_pos, Vector3 f_pos, Vector2 pos_bound_x, Vector2 neg_bound_x, Vector2 pos_bound_y)
	{
		float power = PowerCalculation(s_time, i_pos_Screen, f_pos_Screen);
		
		float velocity = VelocityCalculation(power);
		
		Vector3 effect_point = EffectPointCalculation(i_pos_Screen, f_pos_Screen, pos_bound_x, neg_bound_x, pos_bound_y); 

		Vector3 effect_power = EffectPowerCalculation(i_pos_Screen, f_pos_Screen, effect_point);

		float distx = XDistanceCalculation(i_pos, f_pos); 

		float height = HeightCalculation(i_pos, f_pos);
		
		// Low shots lose their vertical curve (z) but keep the sideways curve.
		if(height < min_height_to_effect_y)
			effect_power = new Vector3 (effect_power.x, effect_power.y, 0f);

		effect_power *= lv_player_max_effect;

		distx *= lv_player_sensibility.x;

		height *= lv_player_sensibility.y;

		// The destination the shot computes is sent to the network together with the same
		// parameters, so the other side can replay them through MimicShoot.
		Vector3 destiny = shoot_controller.PerformShoot(velocity, effect_power, distx, height);

		net_game_control.NotifyShootPerformed (destiny, velocity, effect_power, distx, height);
	}
	
	/// <summary>
	/// Starts the ball's super shot animation, reports its length to the network and plays the
	/// sound 0.45 s later.
	/// </summary>
	public void ExecuteSpecialShoot()
	{
		float anim_time = shoot_controller.ActivateSuperShootAnimation();
		
		net_game_control.NotifySuperShootPerformed(anim_time);
		
		Invoke("SuperShotSound", 0.45f);
	}
	
	void SuperShotSound()
	{
		audio.PlayOneShot(supershoot);
	}

	//---------------CPU SHOOT SIMULATION METHODS--------------
	public void MimicShoot(float velocity, Vector3 effect_power, float distx, float height)
	{
		// Replays a shot from parameters received elsewhere, without reading input.
		shoot_controller.PerformShoot(velocity, effect_power, distx, height);
	}
	
	public void MimicShoot(float velocity, Vector3 effect_power, float distx, float height, Type_MGShoot_Result result, float seconds_to_result)
	{
		shoot_controller.PerformShoot(velocity, effect_power, distx, height, result, seconds_to_result);
	}
	
	/// <summary>
	/// Blocks local input before playing a special shot triggered remotely.
	/// </summary>
	public void MimicSpecialShoot()
	{
		can_shoot = false;
		
		ExecuteSpecialShoot();
	}
	
	public void CPUShootSimulation(bool use_effect, float max_x_effect, float max_anchor_y, Vector2 max_deviation_index, Vector3 destiny)
	{
		shoot_controller.CPUShootSimulation(use_effect, max_x_effect, max_anchor_y, max_deviation_index, destiny);
		
	}

	//-----------------------------------------------------------
	//						POWER CALCULATION METHODS
	//-----------------------------------------------------------	
	
	public float PowerCalculation(float s_time, Vector2 i_pos, Vector2 f_pos)
	{
		// The distance is capped at max_distance_allowed. For distance_to_power (1,4), max 400 and
		// a 200 px flick: 1 + 0.5 * 4 = 3.
		float distance_power = distance_to_power.x + (Mathf.Min(Vector2.Distance (f_pos, i_pos), max_distance_allowed)/max_distance_allowed * distance_to_power.y); 

		// Clamps the flick time into [min_shoot_time_allowed, seconds_to_complete_shoot]; faster
		// is stronger. With the defaults, 0.04 s or less gives all of time_to_power, 0.11 s gives
		// half, and 0.18 s or more gives none.
		float time_power = ((time_margin - (Mathf.Min(Mathf.Max(s_time, min_shoot_time_allowed) - min_shoot_time_allowed, time_margin)))*time_margin_multiplier * time_to_power);
		
		float power =  distance_power + time_power;

		return power;
	}
	
	/// <summary>
	/// Returns the curve point in screen space. x and y hold the sideways bulge, or i_pos.x when
	/// there is none; z holds the highest y, or i_pos.y when there is none. For press (100,100),
	/// release (120,400) and right extreme offset (90,150), the new x 190 exceeds both 150 and 170,
	/// so x,y become (190,250).
	/// </summary>
	public Vector3 EffectPointCalculation(Vector3 i_pos, Vector3 f_pos, Vector3 pos_bound_x, Vector3 neg_bound_x, Vector3 pos_bound_y)
	{
		Vector3 result = new Vector4(i_pos.x, i_pos.y, i_pos.y);
		
		// The sideways bulge is considered only when the recorded right extreme lies below the
		// release height.
		if(i_pos.y + pos_bound_x.y < f_pos.y)
		{	
			float new_pos;
			
			// Uses whichever side the drag strayed further to.
			if(pos_bound_x.x > Mathf.Abs(neg_bound_x.x))
			{	
				new_pos = i_pos.x + pos_bound_x.x;
				
				if((new_pos > i_pos.x + effect_margin) && (new_pos > f_pos.x + effect_margin))
				{
					Vector3 point = i_pos + pos_bound_x ;
					
					result = new Vector3(point.x, point.y, i_pos.y);
					
				}
				
			}
			else
			{	
				new_pos = i_pos.x + neg_bound_x.x;
				
				if((new_pos < i_pos.x - effect_margin) && (new_pos < f_pos.x - effect_margin))
				{
					Vector3 point = i_pos + neg_bound_x ;
					
					result = new Vector3(point.x, point.y, i_pos.y);
					
				}
				
			}
		}
		
		// The highest point must rise past both start and end by the margin, that is, the finger
		// went up and came back down.
		float new_posy = pos_bound_y.y + i_pos.y;
		
		if((new_posy > i_pos.y + effect_margin) && (new_posy > f_pos.y + effect_margin))
		{	
			result = new Vector3(result.x, result.y, i_pos.y + pos_bound_y.y);
		}
		
		return result;
	}
	
	/// <summary>
	/// Maps power to its fraction of the full range, then inverts it. With distance_to_power (1,4),
	/// time_to_power 2 and power 3, the fraction is 2/6, so the result is power_to_velocity.x +
	/// 0.667 * power_to_velocity.y.
	/// </summary>
	public float VelocityCalculation(float power)
	{
		float power_percentage_from_distance = (power-distance_to_power.x)/(distance_to_power.y + time_to_power);
		
		float velocity = power_to_velocity.x + (1 - power_percentage_from_distance)*power_to_velocity.y;
		
		return velocity;
	}
	
	//EFFECT POWER RETURNS THE VALUES IN A NORMALIZED WAY.
	public Vector3 EffectPowerCalculation(Vector3 i_pos, Vector3 f_pos, Vector3 effect)
	{
		// All three stay 0 when the curve point marks no bulge.
		float x_effect=0, y_effect=0, z_effect=0;
		
		Vector2 point;
		
		// A sideways bulge exists. x is its offset from the swipe midpoint, capped only on the
		// positive side here. In the earlier example, (190 - 110) / 300 = 0.267. y is where along
		// the swipe height the bulge sat: (250 - 100) / 300 = 0.5, kept within the band 0.3..0.8.
		// The divisor is non-zero because shots need an upward flick.
		if(effect.x != i_pos.x)
		{
			point = i_pos + (f_pos - i_pos)/2;
			
			x_effect = effect.x - point.x;
			
			x_effect = Mathf.Min(x_effect , max_effect_allowed_x);
			
			x_effect = x_effect/max_effect_allowed_x;
			
			y_effect = (effect.y - i_pos.y)/(f_pos.y - i_pos.y);
			
			y_effect = Mathf.Min(y_effect, effect_power_y_band.y);
			
			y_effect = Mathf.Max(y_effect, effect_power_y_band.x);
		}
		
		// A vertical bulge exists. It is measured from the midpoint height and normalised by
		// max_effect_allowed_y.
		if(effect.z != i_pos.y)
		{
			point = i_pos + (f_pos - i_pos)/2;
			
			z_effect = effect.z - point.y;
			
			z_effect = Mathf.Min(z_effect, max_effect_allowed_y);
			
			z_effect = z_effect/max_effect_allowed_y;
		}
		
		// Negative sideways values are bounded only here, by -max_x_effect.
		if(x_effect > max_x_effect)
			x_effect = max_x_effect;
		else if(x_effect < -max_x_effect)
			x_effect = -max_x_effect;
		
		if(z_effect > max_y_effect)
			z_effect = max_y_effect;
		else if(z_effect < -max_y_effect)
			z_effect = -max_y_effect;
		
		return new Vector3(x_effect, y_effect, z_effect);
	}
	
	/// <summary>
	/// Horizontal world offset of the flick, clamped and then multiplied by
	/// xdistance2d_to_xdistance3d. With the default of 5, an offset of 2 becomes 10.
	/// </summary>
	public float XDistanceCalculation(Vector2 i_pos, Vector2 f_pos)
	{
		float res = f_pos.x - i_pos.x;
		
		if(res > max_x_distance)
			res = max_x_distance;
		else if(res < -max_x_distance)
			res = -max_x_distance;
		
		return res * xdistance2d_to_xdistance3d;
	}
	
	public float HeightCalculation(Vector2 i_pos, Vector2 f_pos)
	{
		// Not clamped, unlike the horizontal offset.
		return (f_pos.y - i_pos.y) * ydistance2d_to_ydistance3d;
	}

	//-----------------------------------------------------------
	//						MECHANICS METHODS
	//-----------------------------------------------------------	

	public void LookToDestiny()
	{
		shoot_controller.LookToDestiny();
	}

}
