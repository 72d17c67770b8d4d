/*
 * Sets a transform's world rotation by spherical interpolation between the rotations of two marker
 * transforms, which takes the shortest arc.
 */
using UnityEngine;

public class TweenRotation : PC_MustUpdateField {
	
	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		transform_to_rotate.rotation = Quaternion.Slerp (start.rotation, end.rotation, val);
	}

	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}

	public override void UpdateField(Vector3 val) {		
		// Only val.x is used; y and z are ignored.
		transform_to_rotate.rotation = Quaternion.Slerp (start.rotation, end.rotation, val.x);
	}
	
	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
	#endregion
}
