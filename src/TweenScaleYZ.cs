/*
 * Scales through the ScaleYZ helper over one shared range from initial_scale to final_scale. The
 * float overload passes the same lerped value twice, and both vector overloads use val.x and
 * val.y, leaving a Vector3's z unused.
 */
using UnityEngine;

public class TweenScaleYZ : PC_MustUpdateField {

	public Transform transform_to_scale;
	public float initial_scale;
	public float final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale, final_scale, val), Mathf.Lerp(initial_scale, final_scale, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}

	public override void UpdateField(Vector3 val) {
		transform_to_scale.ScaleYZ(Mathf.Lerp(initial_scale, final_scale, val.x), Mathf.Lerp(initial_scale, final_scale, val.y));
	}
}
