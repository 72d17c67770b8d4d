/*
 * Scales through the ScaleXZ helpers over one shared range from initial_scale to final_scale. Both
 * vector overloads pass val.x and val.y to ScaleXZ, so a Vector3's z component goes unused.
 */
using UnityEngine;

public class TweenScaleXZ : PC_MustUpdateField {

	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleXZf(Mathf.Lerp(initial_scale, final_scale, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleXZ(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleXZ(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}
}
