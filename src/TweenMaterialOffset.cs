/*
 * Two tween targets that pass each incoming value, scaled by a multiplier, to IncreaseOffsetXY on
 * a renderer's material. The first uses one factor for both axes and the second uses separate X
 * and Y factors.
 */
using UnityEngine;

public class TweenMaterialOffsetXY : PC_MustUpdateField {
	public Renderer material_to_anim;	
	public float multiplier;
	private Material mat;

	private void Awake()
	{
		// Renderer.material gives this renderer its own material instance, and it is cached here,
		// so UpdateField must not run before Awake.
		mat = material_to_anim.material;
	}
	public override void UpdateField(float val) {
		mat.IncreaseOffsetXY (val * multiplier);
	}
	public override void UpdateField(Vector2 val) {
		mat.IncreaseOffsetXY (val * multiplier);
	}
	public override void UpdateField(Vector3 val) {
		mat.IncreaseOffsetXY ((Vector2)val * multiplier);
	}
}
public class TweenMaterialOffsetXYindep : PC_MustUpdateField {
	public Renderer material_to_anim;	
	public Vector2 multiplier;
	private Material mat;

	private void Awake()
	{
		mat = material_to_anim.material;
	}
	public override void UpdateField(float val) {
		// A single float uses only the X factor.
		mat.IncreaseOffsetXY (val * multiplier.x);
	}
	public override void UpdateField(Vector2 val) {
		mat.IncreaseOffsetXY (Vector2.Scale(val,multiplier));
	}
	public override void UpdateField(Vector3 val) {
		mat.IncreaseOffsetXY (Vector2.Scale((Vector2)val,multiplier));
	}
}
