/*
 * Scales a transform through the ScaleXY helper, each axis lerped over its own range taken from
 * the x and y of initial_scale and final_scale. The float overload moves both axes with one
 * progress.
 */
using UnityEngine;

public class TweenScaleXYindep : PC_MustUpdateField {

	public Transform transform_to_scale;
	public Vector2 initial_scale;
	public Vector2 final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleXY(Mathf.Lerp(initial_scale.x, final_scale.x, val), Mathf.Lerp(initial_scale.y, final_scale.y, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleXY(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleXY(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.y));
	}
}
