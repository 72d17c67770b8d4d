/*
 * Scales through the ScaleYZ helper with two separate ranges held in the x and y of initial_scale
 * and final_scale. One float moves both values, a Vector2 uses x and y, and a Vector3 uses x and
 * z.
 */
using UnityEngine;

public class TweenScaleYZindep : PC_MustUpdateField {

	public Transform transform_to_scale;
	public Vector2 initial_scale;
	public Vector2 final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale.x, final_scale.x, val), Mathf.Lerp(initial_scale.y, final_scale.y, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.z));
	}
}
