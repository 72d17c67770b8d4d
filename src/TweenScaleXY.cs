/*
 * Passes scales lerped between two single numbers to the ScaleXY helpers, so both axes share one
 * range. A Vector2 or Vector3 gives each axis its own progress from x and y, leaving a Vector3's z
 * unused.
 */
using UnityEngine;

public class TweenScaleXY : PC_MustUpdateField {

	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleXYf(Mathf.Lerp(initial_scale, final_scale, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleXY(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleXY(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}
}
