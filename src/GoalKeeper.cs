/*
 * Base goalkeeper component. It classifies a point into height and side bands, and checks whether
 * the point lies inside the rectangle the keeper can reach. The virtual notification hooks are
 * empty here except NotifyGKActionDestiny, which records the action's target, whether it catches
 * and its quality. Init wires the controller, center and ball before use.
 */
using UnityEngine;

public class GoalKeeper : MonoBehaviour {

	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------
	
	public bool pasive_mode;
	
	public float probability_to_stop_center_and_down;

	public Type_GoalKeeper gk_type;
	
	public Type_GoalKeeper_Control type_control;

	public NetGKGameControl GKG_controller;
	
	public Transform gk_to_look_to;

	//Corners of the square that represents the reachable area of the goalkeper.
	public float max_distance_to_catch_ball;
	public Transform[] can_stop_boundaries;
	
	//Anchors that divide the goal vertically
	public Transform[] height_anchors;
	
	//Anchors that divide the goal horizontally
	public Transform[] side_anchors;
	
	//Center of the arc 
	public Transform center_position;
	
	public generic_ball_movement ball;
	
	public Vector3 gk_destiny;

	//Net action
	public bool catches_ball;

	public bool max_quality;

	public Vector3 position_to_perform_stop;

	public void Init (NetGKGameControl controller, bool passive, Type_GoalKeeper_Control control, Transform center, generic_ball_movement ball_movement)
	{	
		pasive_mode = passive;
		
		GKG_controller = controller;

		type_control = control;
		
		center_position = center;

		ball = ball_movement;
	}
	
	/// <summary>
	/// can_stop_boundaries[0] is the lower-left corner and [1] the upper-right, so at least two
	/// entries are required. Points on an edge count as inside.
	/// </summary>
	public bool OutOfGoal(Vector3 pos)
	{
		if(pos.x < can_stop_boundaries[0].position.x)
			return true;
		else if(pos.x > can_stop_boundaries[1].position.x)
			return true;
		else if(pos.y < can_stop_boundaries[0].position.y)
			return true;
		else if(pos.y > can_stop_boundaries[1].position.y)
			return true;
		return false;
	}
	
	public Type_GK_Stop_Height GetShootHeight(Vector3 pos)
	{
		// Anchors run from top to bottom. A point exactly on an anchor falls into the lower band.
		if(pos.y > height_anchors[0].position.y)
			return Type_GK_Stop_Height.up;
		else if(pos.y > height_anchors[1].position.y)
			return Type_GK_Stop_Height.middle;
		else
			return Type_GK_Stop_Height.down;
	}
	
	public Type_GK_Stop_Side GetShootSide(Vector3 pos)
	{
		// Anchors run from left to right. A point exactly on an anchor falls into the band to its
		// right.
		if(pos.x < side_anchors[0].position.x)
			return Type_GK_Stop_Side.left;
		else if(pos.x < side_anchors[1].position.x)
			return Type_GK_Stop_Side.middle;
		else
			return Type_GK_Stop_Side.right;
	}
	
	public virtual void NotifyBallDestiny(Vector3 destiny_, float seconds_to_complete)
	{

	}

	public virtual void NotifyGKActionDestiny(Vector3 destiny_, bool catch_ball, bool best_quality)
	{
		catches_ball = catch_ball;

		gk_destiny = destiny_;

		max_quality = best_quality;
	}

	public virtual void NotifyObjectHit()
	{
		
	}

	public virtual void NotifyReset()
	{
		
	}

	public void LookTo(Vector3 position)
	{
		// Uses the keeper's own height, so it turns only around the vertical axis.
		gk_to_look_to.LookAt(new Vector3 (position.x, gk_to_look_to.position.y, position.z));
	}
}
