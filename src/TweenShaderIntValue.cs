/*
 * Writes an integer shader property lerped from start to end by the input, using X for vectors.
 * The cast to int truncates, so start 0, end 3 and val 0.5 give 1.
 */
using UnityEngine;

public class TweenShaderIntValue : PC_MustUpdateField {
	public Material mat_to_update;
	public string property;
	public int start;
	public int end;
	public override void UpdateField(float val) {
		mat_to_update.SetInt(property, (int)Mathf.Lerp(start, end, val));
	}
	public override void UpdateField(Vector2 val) {
		mat_to_update.SetInt(property, (int)Mathf.Lerp(start, end, val.x));
	}
	public override void UpdateField(Vector3 val) {
		mat_to_update.SetInt(property, (int)Mathf.Lerp(start, end, val.x));
	}
	public void SetReference(Object obj){
		mat_to_update = ((Transform)obj).gameObject.GetComponentInChildren<Renderer>().material;
	}
}
