/*
 * Sets a transform's local scale between initial_scale and final_scale. One float scales all three
 * axes in step, and a Vector3 gives each axis its own progress.
 */
using UnityEngine;

public class TweenScale : PC_MustUpdateField {

	public Transform transform_to_scale;
	public Vector3 initial_scale;
	public Vector3 final_scale;

	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		transform_to_scale.localScale = new Vector3(
			Mathf.Lerp(initial_scale.x, final_scale.x, val),
			Mathf.Lerp(initial_scale.y, final_scale.y, val),
			Mathf.Lerp(initial_scale.z, final_scale.z, val)
		);
	}

	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}

	public override void UpdateField(Vector3 val) {		
		// With initial (1,1,1), final (3,3,3) and val (0.5, 0, 1), the scale becomes (2, 1, 3).
		transform_to_scale.localScale = new Vector3(
			Mathf.Lerp(initial_scale.x, final_scale.x, val.x),
			Mathf.Lerp(initial_scale.y, final_scale.y, val.y),
			Mathf.Lerp(initial_scale.z, final_scale.z, val.z)
		);
	}
	#endregion
}
