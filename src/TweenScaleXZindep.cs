/*
 * Scales a transform through the ScaleXZ helper. Each of the two values is lerped over its own
 * range, stored in the x and y of initial_scale and final_scale.
 */
using UnityEngine;

public class TweenScaleXZindep : PC_MustUpdateField {

	public Transform transform_to_scale;
	public Vector2 initial_scale;
	public Vector2 final_scale;

	public override void UpdateField(float val) {
		transform_to_scale.ScaleXZ(Mathf.Lerp(initial_scale.x, final_scale.x, val), Mathf.Lerp(initial_scale.y, final_scale.y, val));
	}

	public override void UpdateField(Vector2 val) {
		transform_to_scale.ScaleXZ(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.y));
	}

	public override void UpdateField(Vector3 val) {
		// The second range follows val.z here, but val.y in the Vector2 overload.
		transform_to_scale.ScaleXZ(Mathf.Lerp(initial_scale.x, final_scale.x, val.x), Mathf.Lerp(initial_scale.y, final_scale.y, val.z));
	}
}
