/*
 * Lerps several integer shader properties at once, moving entry i from start[i] to end[i] by the
 * input (X for vectors) and truncating the result to int.
 */
using UnityEngine;

public class TweenShaderIntValues : PC_MustUpdateField
{
	public Material mat_to_update;
	public string[] property;
	public int[] start;
	public int[] end;

	public override void UpdateField (float val)
	{
		// start and end need at least as many entries as property, or indexing throws.
		for (int i = 0; i < property.Length; i++) {
			mat_to_update.SetInt (property [i], (int)Mathf.Lerp (start [i], end [i], val));
		}
	}

	public override void UpdateField (Vector2 val)
	{
		for (int i = 0; i < property.Length; i++) {
			mat_to_update.SetInt (property [i], (int)Mathf.Lerp (start [i], end [i], val.x));
		}
	}

	public override void UpdateField (Vector3 val)
	{
		for (int i = 0; i < property.Length; i++) {
			mat_to_update.SetInt (property [i], (int)Mathf.Lerp (start [i], end [i], val.x));
		}
	}

	public void SetReference (Object obj)
	{
		mat_to_update = ((Transform)obj).gameObject.GetComponentInChildren<Renderer> ().material;
	}
}
