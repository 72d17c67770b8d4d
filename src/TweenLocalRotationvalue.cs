/*
 * Sets a transform's local Euler angles by lerping from start to end. The angles are lerped as
 * plain numbers, so a range from 350 to 10 sweeps back through 180 rather than taking the short
 * way.
 */
using UnityEngine;

public class TweenLocalRotationvalue : PC_MustUpdateField {
	
	public Transform transform_to_rotate;
	public Vector3 start;
	public Vector3 end;
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		// Lerps each angle linearly, as the per-axis overload does.
		transform_to_rotate.localEulerAngles = Vector3.Lerp (start, end, val);
	}
	
	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}
	
	public override void UpdateField(Vector3 val) {		
		transform_to_rotate.localEulerAngles = new Vector3 (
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
