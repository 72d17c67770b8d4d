/*
 * Sets a canvas element's alpha from the value it gets.
 */
using UnityEngine;

public class TweenTransparencyCanvas : PC_MustUpdateField {

	public CanvasRenderer rend;
	public float multiplier_Alpha;

	public override void UpdateField(float val){
		// Example: val 0.5 with multiplier_Alpha 2 gives alpha 1.
		rend.SetAlpha (val * multiplier_Alpha);
	}
}
