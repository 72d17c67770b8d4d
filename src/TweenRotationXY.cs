/*
 * Sets a transform's X and Y Euler angles by lerping between the angles of two reference
 * transforms, with each axis driven by its own input component. The float overload lerps X only
 * and calls EulerAnglesXYf. SetReference casts the given object to Transform.
 */
using UnityEngine;

public class TweenRotationXY : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesXYf(Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesXY (Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val.x), Mathf.Lerp (start.eulerAngles.y, end.eulerAngles.y, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesXY (Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val.x), Mathf.Lerp (start.eulerAngles.y, end.eulerAngles.y, val.y) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
