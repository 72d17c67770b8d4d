/*
 * Drives a transform's x and z angles through the EulerAnglesXZ helpers. start and end store the x
 * angle in their x component and the z angle in their y component.
 */
using UnityEngine;

public class TweenRotationXZval : PC_MustUpdateField {

	public Transform transform_to_rotate;
	public Vector2 start;
	public Vector2 end;

	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesXZf(Mathf.Lerp(start.x, end.x, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesXZ(Mathf.Lerp(start.x, end.x, val.x), Mathf.Lerp(start.y, end.y, val.y));
	}

	public override void UpdateField(Vector3 val) {
		// The z angle follows val.z here, not val.y.
		transform_to_rotate.EulerAnglesXZ(Mathf.Lerp(start.x, end.x, val.x), Mathf.Lerp(start.y, end.y, val.z));
	}

	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
}
