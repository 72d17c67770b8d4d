/*
 * Three tween targets that set one scale axis of a transform through ScaleX, ScaleY or ScaleZ,
 * lerped between fixed initial and final scales. Which vector component drives the axis differs by
 * class. With initial 1, final 3 and val 0.5, the axis scale becomes 2.
 */
using UnityEngine;

public class TweenScaleX : PC_MustUpdateField {
	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;
	public override void UpdateField(float val) {
		transform_to_scale.ScaleX (Mathf.Lerp (initial_scale, final_scale, val));
	}
	public override void UpdateField(Vector2 val) {
		// Both vector overloads use val.x here.
		transform_to_scale.ScaleX (Mathf.Lerp (initial_scale, final_scale, val.x));
	}
	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleX (Mathf.Lerp (initial_scale, final_scale, val.x));
	}
}
public class TweenScaleY : PC_MustUpdateField {
	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;
	public override void UpdateField(float val) {
		transform_to_scale.ScaleY (Mathf.Lerp (initial_scale, final_scale, val));
	}
	public override void UpdateField(Vector2 val) {
		// The Y axis follows val.y for vector inputs.
		transform_to_scale.ScaleY (Mathf.Lerp (initial_scale, final_scale, val.y));
	}
	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleY (Mathf.Lerp (initial_scale, final_scale, val.y));
	}
}
public class TweenScaleZ : PC_MustUpdateField {
	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;
	public override void UpdateField(float val) {
		transform_to_scale.ScaleZ (Mathf.Lerp (initial_scale, final_scale, val));
	}
	public override void UpdateField(Vector2 val) {
		// Vector2 input drives Z with val.x, and Vector3 input drives it with val.z.
		transform_to_scale.ScaleZ (Mathf.Lerp (initial_scale, final_scale, val.x));
	}
	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleZ (Mathf.Lerp (initial_scale, final_scale, val.z));
	}
}
