/*
 * Drives a transform's x and y angles through the EulerAnglesXY helpers, each lerped between the
 * matching components of start and end.
 */
using UnityEngine;

public class TweenRotationXYval : PC_MustUpdateField {

	public Transform transform_to_rotate;
	public Vector2 start;
	public Vector2 end;

	public override void UpdateField(float val) {
		// The float overload lerps only the x pair and hands that single angle to EulerAnglesXYf.
		transform_to_rotate.EulerAnglesXYf(Mathf.Lerp(start.x, end.x, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesXY(Mathf.Lerp(start.x, end.x, val.x), Mathf.Lerp(start.y, end.y, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesXY(Mathf.Lerp(start.x, end.x, val.x), Mathf.Lerp(start.y, end.y, val.y));
	}

	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
}
