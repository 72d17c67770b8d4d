/*
 * Maps the configured rebound direction to a unit axis vector. An unmatched value returns
 * Vector3.one. MG_ball_movement reads it when the ball bounces.
 */
using UnityEngine;

public class Rebound_direction : MonoBehaviour {

public	Type_Rebound_Direction rebound_direction;

public Vector3 ReboundDirection()
{
	switch(rebound_direction)
	{
	case Type_Rebound_Direction.front:
		return Vector3.forward;
	case Type_Rebound_Direction.back:
		return Vector3.back;
	case Type_Rebound_Direction.right:
		return Vector3.right;
	case Type_Rebound_Direction.left:
		return Vector3.left;
	}
	return Vector3.one;
}
}
