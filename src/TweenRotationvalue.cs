/*
 * Writes world Euler angles from progress. With one float, the start and end triples go through
 * Vector3.Slerp as vectors, so midpoints are not plain averages. With a Vector3, each angle is
 * lerped by its own component.
 */
using UnityEngine;

public class TweenRotationvalue : PC_MustUpdateField {
	
	public Transform transform_to_rotate;
	public Vector3 start;
	public Vector3 end;
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		transform_to_rotate.eulerAngles = Vector3.Slerp (start, end, val);
	}
	
	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}
	
	public override void UpdateField(Vector3 val) {		
		transform_to_rotate.eulerAngles = new Vector3 (
			Mathf.Lerp(start.x, end.x, val.x), 
			Mathf.Lerp(start.y, end.y, val.y),
			Mathf.Lerp(start.z, end.z, val.z)
		);
	}
	
	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
	#endregion
}
