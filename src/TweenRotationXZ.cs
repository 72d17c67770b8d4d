/*
 * Drives a transform's x and z angles through the EulerAnglesXZ helpers. It lerps between the
 * world Euler angles of two marker transforms, which are read on every call.
 */
using UnityEngine;

public class TweenRotationXZ : PC_MustUpdateField {

	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;

	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesXZf(Mathf.Lerp(start.eulerAngles.x, end.eulerAngles.x, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesXZ(Mathf.Lerp(start.eulerAngles.x, end.eulerAngles.x, val.x), Mathf.Lerp(start.eulerAngles.z, end.eulerAngles.z, val.y));
	}

	public override void UpdateField(Vector3 val) {
		// Here z takes val.z, while the Vector2 overload feeds it val.y.
		transform_to_rotate.EulerAnglesXZ(Mathf.Lerp(start.eulerAngles.x, end.eulerAngles.x, val.x), Mathf.Lerp(start.eulerAngles.z, end.eulerAngles.z, val.z));
	}

	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
}
