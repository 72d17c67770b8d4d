/*
 * Turns shot parameters into a destination and a Bezier anchor in world space. It derives the
 * flight time from the distance and hands the path to ball_control. Its tables have five entries,
 * so technique and precision must be 1..5. Higher technique gives more curve; higher precision
 * gives smaller aim offsets. CPUShootSimulation builds a randomised path toward a given target for
 * computer shots.
 */
using UnityEngine;

public class shoot_control : MonoBehaviour {
	
	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------
	
	public generic_ball_movement ball_control;
	public Transform initial_point, anchor_point, initial_destiny_point, compass, destiny_point;
	
	public Transform min_height_gizmo;
	
	private Vector3 point;
	
	public bool debug;
	
	//-----------------------------------------------------------
	//						PRIVATE VARIABLES     
	//-----------------------------------------------------------
	private float effect_power_x__distance_multiplier = 0.05f;
	
	/// <summary>
	/// Curve multipliers indexed by technique - 1.
	/// </summary>
	private float[] effect_power_x_multiplier = new float[]{2.5f, 4f, 6f, 9f, 12f};
	
	public float y_effect_multiplier = 2f;
	
	private float[] effect_power_y_multiplier = new float[]{2.5f, 3f, 3.5f, 4f, 5f};
	
	public float units_per_second = 0.03f;
	
	//Distances distributed by LEVEL
	
	
	private float[] distance_x_multiplier = new float[]{0.002f, 0.0025f, 0.003f, 0.0035f, 0.004f};
	private float[] height_multiplier = new float[]{0.005f, 0.0055f, 0.006f, 0.0065f, 0.007f};
	
	private float height_anchor_multiplier = 0.001f;
	
	public int technique = 5, precision = 5;
	
	//-----------------------------------------------------------
	//						CONFIGURATION METHODS     
	//-----------------------------------------------------------
	void Start()
	{
		// Starts each scene with the destination at its default spot.
		destiny_point.position = initial_destiny_point.position;	
	}
	
	public void SetPlayerStatus(int tech, int prec)
	{
		technique = tech;

		precision = prec;
	}
	
	public void LookToDestiny()
	{
		compass.LookAt(initial_destiny_point);
	}
	
	//-----------------------------------------------------------
	//						PERFORM SHOOT METHODS     
	//-----------------------------------------------------------
	
	public Vector3 PerformShoot(float velocity, Vector3 effect_power, float distx, float height)
	{	
		// Shifts the default destination by the scaled aim offsets, plus a small sideways push
		// from the curve. For distx 100 and precision 5, the shift right is 100 * 0.002 = 0.2
		// units.
		destiny_point.position = initial_destiny_point.position + Vector3.right * distx * (distance_x_multiplier[5 - precision]) + Vector3.up * height * (height_multiplier[5 - precision]) + Vector3.right * effect_power.x * effect_power_x__distance_multiplier;
		
		Vector3 horizontal = compass.transform.TransformDirection((Vector3.right));
		
		Vector3 vertical =compass.transform.TransformDirection((Vector3.up));
		
		// effect_power.y picks how far along the straight path the anchor sits (0.3..0.8 from
		// FlickInputControl).
		Vector3 distance_anchor_position = Vector3.Lerp(initial_point.position, destiny_point.position, effect_power.y);
		
		// Offsets the anchor along the compass's right and up axes. Technique 5 multiplies x by 12
		// and z by 2 * 5 = 10.
		anchor_point.position = distance_anchor_position +  horizontal * effect_power.x * (effect_power_x_multiplier[technique-1]) + vertical *  effect_power.z * (y_effect_multiplier * effect_power_y_multiplier[technique-1]);
		
		// Raises the anchor by 0.001 per unit of height.
		anchor_point.PositionY(anchor_point.position.y + height_anchor_multiplier * height);
		
		// Flight time is proportional to distance: 10 units times 0.03 gives 0.3 s.
		float secs_to_complete = Vector3.Distance (destiny_point.position, initial_point.position) * units_per_second;
		
		// The curved path is flagged only when all three curve components are non-zero.
		bool use_anchor = (effect_power.x != 0 && effect_power.y != 0 && effect_power.z != 0);
		
		ball_control.MoveToDestiny(use_anchor, initial_point.position, anchor_point.position, destiny_point.position, secs_to_complete);

		return destiny_point.position;
	}
	
	
	public Vector3 PerformShoot(float velocity, Vector3 effect_power, float distx, float height, Type_MGShoot_Result result, float seconds_to_result)
	{	
		// Same shot, plus the outcome and its timing, passed on to the ball.
		Vector3 destiny = PerformShoot(velocity, effect_power, distx, height);
		
		ball_control.SetNetShootResult(result, seconds_to_result);

		return destiny;
	}
	
	public float ActivateSuperShootAnimation()
	{
		return ball_control.ActivateSuperShootAnimation();
	}
	
	public Vector3 GetInitialPoint()
	{
		return initial_point.position;
	}
	
	public void CPUShootSimulation(bool use_effect, float x_max_effect_multiplier, float max_anchor_y, Vector2 max_deviation_index, Vector3 destiny)
	{

		// Keeps the target at least as high as the default destination.
		if(destiny.y < initial_destiny_point.position.y)
			destiny = new Vector3(destiny.x, initial_destiny_point.position.y, destiny.z);

		// Adds a uniform random error of up to max_deviation_index on each axis.
		destiny_point.position = destiny + new Vector3(UnityEngine.Random.Range(-max_deviation_index.x, max_deviation_index.x), UnityEngine.Random.Range(-max_deviation_index.y, max_deviation_index.y), 0f);
			
		if(destiny_point.position.y < min_height_gizmo.position.y)
			destiny_point.PositionY( min_height_gizmo.position.y);
		

		float x_distance = Mathf.Abs(destiny_point.position.x - initial_point.position.x);
		
		// The anchor starts midway, and its absolute y is then multiplied by max_anchor_y.
		anchor_point.position = (destiny_point.position + initial_point.position)/2;

		anchor_point.PositionY(anchor_point.position.y * max_anchor_y);
	
		if(use_effect)
			anchor_point.PositionX(anchor_point.position.x + UnityEngine.Random.Range( -(x_distance), x_distance ) * x_max_effect_multiplier );
		
		float secs_to_complete = Vector3.Distance (destiny_point.position, initial_point.position) * units_per_second;
		
		ball_control.MoveToDestiny(use_effect, initial_point.position, anchor_point.position, destiny_point.position, secs_to_complete);
	}
	
	[ExecuteInEditMode]
	void Update()
	{
		if(debug)
		{
			int i = 0;
			
			for(float k = 0; k < 1; k = k + 0.01f)
			{
				i += 1;
			}
		}
		
		
		
	}
}
