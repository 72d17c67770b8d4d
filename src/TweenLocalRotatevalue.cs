/*
 * Rotates a transform step by step. Each UpdateField applies only the change in progress since the
 * last call, scaled by velocity in degrees per unit of progress; previous_val keeps the last
 * progress per axis.
 */
using UnityEngine;

public class TweenLocalRotatevalue : PC_MustUpdateField {
	
	public Transform transform_to_rotate;
	public Vector3 velocity;
	private Vector3 previous_val;
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		// With velocity.x 90, progress going from 0.25 to 0.75 turns 45 degrees about local x.
		transform_to_rotate.Rotate(Vector3.right * velocity.x * (val - previous_val.x));
		previous_val.x = val;
	}
	
	public override void UpdateField(Vector2 val) {		
		transform_to_rotate.Rotate(Vector3.right * velocity.x * (val.x - previous_val.x));
		previous_val.x = val.x;
	}
	
	public override void UpdateField(Vector3 val) {		
		transform_to_rotate.Rotate( new Vector3(
			velocity.x * (val.x - previous_val.x),
			velocity.y * (val.y - previous_val.y),
			velocity.z * (val.z - previous_val.z)
		));
		previous_val = val;
	}
	
	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
	#endregion
}
