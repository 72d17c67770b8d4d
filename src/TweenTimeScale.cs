/*
 * Sets the global Time.timeScale to the input times multiplier.
 */
using UnityEngine;

public class TweenTimeScale : PC_MustUpdateField {
	public float multiplier;
	public override void UpdateField(float val) {
		Time.timeScale = val*multiplier;
	}
}
