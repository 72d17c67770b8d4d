/*
 * Moves geometry_to_move along a quadratic Bezier from ini through anchor to dest over a set time.
 * After that it keeps going in a straight line at the curve's final speed. The component stays
 * disabled until MoveToDestiny. Entering any trigger stops it and puts the geometry back at the
 * start.
 */
using UnityEngine;

public class ball_movement : MonoBehaviour {

	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------	
	
	public Transform geometry_to_move;

	//-----------------------------------------------------------
	//						PRIVATE VARIABLES     
	//-----------------------------------------------------------	
	
	bool use_anchor;

	Vector3 ini,
			anchor,
			dest;

	float accumulated_time;

	float time_multiplier;
	
	Vector3 free_movement;
	
	//-----------------------------------------------------------
	//						INTIALIZATION METHODS     
	//-----------------------------------------------------------	

	void Awake()
	{
		enabled = false;	
	}

	public void SetInitialPosition(Vector3 initial_pos)
	{
		geometry_to_move.transform.position = initial_pos;		
	}

	//-----------------------------------------------------------
	//						COMM WITH OTHER SCRIPTS     
	//-----------------------------------------------------------	

	public void MoveToDestiny(bool u_anchor, Vector3 initial_pos, Vector3 anchor_pos, Vector3 destiny_pos, float seconds_to_complete)
	{
		CancelInvoke();

		accumulated_time = 0f;

		ini = initial_pos;

		anchor = anchor_pos;

		dest = destiny_pos;

		use_anchor = u_anchor;
		
		// seconds_to_complete must be non-zero. accumulated_time then runs from 0 to 1 over that
		// many seconds.
		time_multiplier = 1/seconds_to_complete; 
		
		// Final velocity, estimated from the last 1% of the curve. If that stretch covers 0.2
		// units and the flight takes 2 s, the result is 100 / 2 * 0.2 = 10 units per second.
		free_movement = 100/seconds_to_complete * (Bezier.CCBezier3(ini,anchor, dest, 1f) - Bezier.CCBezier3(ini,anchor, dest, 0.99f));

		enabled = true;
	}

	//-----------------------------------------------------------
	//						UNITY RUNTIME METHODS     
	//-----------------------------------------------------------	

	void Update()
	{
		accumulated_time += Time.deltaTime * time_multiplier;	
			
		// Past the end of the curve, the geometry keeps drifting at the final velocity until a
		// trigger stops it.
		if(accumulated_time >= 1)
			geometry_to_move.position = geometry_to_move.position + free_movement * Time.deltaTime;
		else
			geometry_to_move.position = Bezier.CCBezier3(ini,anchor, dest, accumulated_time);	
		
	}

	void ResetPosition()
	{
		geometry_to_move.position = ini;
	}

	void OnTriggerEnter(Collider col)
	{
		Debug.LogError("crash");
		enabled = false;
	
		ResetPosition();
	}
}
