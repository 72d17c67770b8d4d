/*
 * Drives a transform's y and z angles through the EulerAnglesYZ helpers, lerping between the world
 * Euler angles of two marker transforms. The float overload moves only y, through EulerAnglesYZf.
 */
using UnityEngine;

public class TweenRotationYZ : PC_MustUpdateField {

	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;

	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesYZf(Mathf.Lerp(start.eulerAngles.y, end.eulerAngles.y, val));
	}

	public override void UpdateField(Vector2 val) {
		// In this overload val.x drives y and val.y drives z, unlike the Vector3 overload.
		transform_to_rotate.EulerAnglesYZ(Mathf.Lerp(start.eulerAngles.y, end.eulerAngles.y, val.x), Mathf.Lerp(start.eulerAngles.z, end.eulerAngles.z, val.y));
	}

	/// <summary>
	/// The Vector3 overload uses the y and z angles with val.y and val.z.
	/// </summary>
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesYZ(Mathf.Lerp(start.eulerAngles.y, end.eulerAngles.y, val.y), Mathf.Lerp(start.eulerAngles.z, end.eulerAngles.z, val.z));
	}

	public void SetReference(Object obj) {
		transform_to_rotate = (Transform)obj;
	}
}
