/*
 * Sets a transform's world Euler angles from progress. The float overload Slerps the angle triple
 * as a vector, turning its direction and blending its length. The Vector3 overload lerps each
 * angle with its own component.
 */
using UnityEngine;

public class TweenRotationval : PC_MustUpdateField {
	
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
