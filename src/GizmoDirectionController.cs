/*
 * Turns the direction marker to one of two absolute Euler rotations set in the inspector; any
 * direction other than LEFT or RIGHT leaves it as it was.
 */
using UnityEngine;

public class GizmoDirectionController : MonoBehaviour {

	public Transform geometry;

	public Vector3 left;
	public Vector3 right;
	
	public void MarkNextDestiny (Type_SkillGame_Direction direction) 
	{
		switch(direction)
		{
			case Type_SkillGame_Direction.LEFT:
				geometry.eulerAngles = left; 
				break;
	
			
			case Type_SkillGame_Direction.RIGHT:
				geometry.eulerAngles = right; 
				break;
		}
	}

}
