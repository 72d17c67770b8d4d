/*
 * Turns one mouse drag into a goalkeeper dive. While can_defend is set through CanDefend, Update
 * records the press point. On release it clears can_defend, classifies the drag into vertical and
 * horizontal thirds, reports the combined direction and the matching gizmo position to
 * net_game_control, and spawns defense_marker there. Gizmo positions sit in a 3×3 jagged grid
 * built in Start, with rows up, center, down; GoalDirectionToPosition reads the same grid back
 * from a direction.
 */
using UnityEngine;

public class FlickGoalKeeperDefense : MonoBehaviour
{
	public bool invert_left_right;
	/// <summary>
	/// Threshold applied to each component of the normalized drag. Example: a drag of (30, 10)
	/// pixels normalizes to about (0.95, 0.32); both exceed 0.2, so with invert_left_right off the
	/// result is right and up, that is upright.
	/// </summary>
	public float normalized_axis_value_to_use = 0.2f;
	public GameObject defense_marker;
	public Transform[] defense_gizmos_up;
	public Transform[] defense_gizmos_center;
	public Transform[] defense_gizmos_down;
	public NetGameControl net_game_control;
	public GoalKeeperGameControl gk_game_control;
	/// <summary>
	/// Minimum drag length in screen pixels; a shorter release counts as center on both axes.
	/// </summary>
	public float min_distance_to_side_defense;

	Transform[][] defense_gizmos = new Transform[3][];
	float initial_time;
	bool can_defend;
	bool drag;
	Vector2 initial_position;
	Vector2 final_position;
	Type_GoalKeeper_Vertical_Input goalkeeper_v_input;
	/// <summary>
	/// Their int values index defense_gizmos directly, so the enums must run 0 to 2 in the row and
	/// column order GoalDirectionToPosition uses.
	/// </summary>
	Type_GoalKeeper_Horizontal_Input goalkeeper_h_input;
	
	// Use this for initialization
	void Start ()
	{
		defense_gizmos[0] = defense_gizmos_up;
		defense_gizmos[1] = defense_gizmos_center;
		defense_gizmos[2] = defense_gizmos_down;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(can_defend)
		{
			if(Input.GetMouseButtonDown(0))
			{
				initial_position = Input.mousePosition;
			}
			// If drag just stopped
			else if(Input.GetMouseButtonUp(0))
			{
				// One defense per arming; CanDefend(true) must be called again before the next
				// drag is read.
				can_defend = false;
				
				// If distance is greater than a minimum
				if(Vector2.Distance(Input.mousePosition,initial_position) >= min_distance_to_side_defense)
				{
					final_position = Input.mousePosition;
					Vector2 distance = final_position - initial_position;
					// Normalizing makes the thresholds compare drag direction rather than drag
					// length.
					distance.Normalize();
					
					if(Mathf.Abs(distance.x) > normalized_axis_value_to_use)
					{
						if(!invert_left_right)
						{
							if(distance.x > 0)
							{
								goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.right;
							}
							else
							{
								goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.left;
							}
						}
						else
						{
							if(distance.x > 0)
								goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.left;
							else
								goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.right;
						}
					}
					else
					{
						goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.center;
					}
					
					// Mouse y grows upward on screen, so a positive y is an upward drag.
					if(Mathf.Abs(distance.y) > normalized_axis_value_to_use)
					{
						if(distance.y > 0)
						{
							goalkeeper_v_input = Type_GoalKeeper_Vertical_Input.up;
						}
						else
						{
							goalkeeper_v_input = Type_GoalKeeper_Vertical_Input.down;
						}
					}
					else
					{
						goalkeeper_v_input = Type_GoalKeeper_Vertical_Input.center;
					}
				}
				else// If distance is not greater than a minimum
				{
					goalkeeper_h_input = Type_GoalKeeper_Horizontal_Input.center;
					goalkeeper_v_input = Type_GoalKeeper_Vertical_Input.center;
				}
				
				// The reported direction and the position both come from the same vertical and
				// horizontal pair, so they always agree.
				net_game_control.NotifyDefensePerformed(VHDirectionToGoalDirection(goalkeeper_v_input,goalkeeper_h_input),defense_gizmos[(int)goalkeeper_v_input][(int)goalkeeper_h_input].position);
				
				GameObject go = Instantiate(defense_marker) as GameObject;
				go.transform.parent = this.transform;
				go.transform.position = defense_gizmos[(int)goalkeeper_v_input][(int)goalkeeper_h_input].position;
			}
		}
	}
	
	/// <summary>
	/// Maps a vertical and horizontal pair to one of nine directions; any combination not matched
	/// leaves the default center.
	/// </summary>
	public Type_Goal_Direction VHDirectionToGoalDirection(Type_GoalKeeper_Vertical_Input v, Type_GoalKeeper_Horizontal_Input h)
	{
		Type_Goal_Direction dir = Type_Goal_Direction.center;
		switch(v)
		{
		case Type_GoalKeeper_Vertical_Input.up:
			switch(h)
			{
			case Type_GoalKeeper_Horizontal_Input.left:
				dir = Type_Goal_Direction.upleft;
				break;
			case Type_GoalKeeper_Horizontal_Input.center:
				dir = Type_Goal_Direction.up;
				break;
			case Type_GoalKeeper_Horizontal_Input.right:
				dir = Type_Goal_Direction.upright;
				break;
			}
			break;
			
		case Type_GoalKeeper_Vertical_Input.center:
			switch(h)
			{
			case Type_GoalKeeper_Horizontal_Input.left:
				dir = Type_Goal_Direction.left;
				break;
			case Type_GoalKeeper_Horizontal_Input.center:
				dir = Type_Goal_Direction.center;
				break;
			case Type_GoalKeeper_Horizontal_Input.right:
				dir = Type_Goal_Direction.right;
				break;
			}
			break;
			
		case Type_GoalKeeper_Vertical_Input.down:
			switch(h)
			{
			case Type_GoalKeeper_Horizontal_Input.left:
				dir = Type_Goal_Direction.downleft;
				break;
			case Type_GoalKeeper_Horizontal_Input.center:
				dir = Type_Goal_Direction.down;
				break;
			case Type_GoalKeeper_Horizontal_Input.right:
				dir = Type_Goal_Direction.downright;
				break;
			}
			break;
		}
		return dir;
	}
	
	/// <summary>
	/// Inverse of the grid lookup in Update; a direction not listed returns the zero vector.
	/// </summary>
	public Vector3 GoalDirectionToPosition(Type_Goal_Direction dir)
	{
		Vector3 v = new Vector3();
		switch(dir)
		{
		case Type_Goal_Direction.center:
			v = defense_gizmos[1][1].position;
			break;
		case Type_Goal_Direction.up:
			v = defense_gizmos[0][1].position;
			break;
		case Type_Goal_Direction.upright:
			v = defense_gizmos[0][2].position;
			break;
		case Type_Goal_Direction.right:
			v = defense_gizmos[1][2].position;
			break;
		case Type_Goal_Direction.downright:
			v = defense_gizmos[2][2].position;
			break;
		case Type_Goal_Direction.down:
			v = defense_gizmos[2][1].position;
			break;
		case Type_Goal_Direction.downleft:
			v = defense_gizmos[2][0].position;
			break;
		case Type_Goal_Direction.left:
			v = defense_gizmos[1][0].position;
			break;
		case Type_Goal_Direction.upleft:
			v = defense_gizmos[0][0].position;
			break;
		}
		return v;
	}
	
	public void CanDefend(bool new_status)
	{
		can_defend = new_status;
	}
}
