/*
 * Sets the "_Intensity" float on a renderer's material, lerped between the two intensities by the
 * input (X for vectors). Renderer.material works on that renderer's own copy.
 */
using UnityEngine;

public class TweenTintIntensity : PC_MustUpdateField {
	public Renderer rend;
	public float initial_intensity;
	public float final_intensity;
	public override void UpdateField(float val) {
		rend.material.SetFloat ("_Intensity", Mathf.Lerp (initial_intensity,final_intensity,val));
	}
	public override void UpdateField(Vector2 val) {
		rend.material.SetFloat ("_Intensity", Mathf.Lerp (initial_intensity,final_intensity,val.x));
	}
	public override void UpdateField(Vector3 val) {
		rend.material.SetFloat ("_Intensity", Mathf.Lerp (initial_intensity,final_intensity,val.x));
	}
}
