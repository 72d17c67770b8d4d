/*
 * Sets a renderer's material color from tween progress, lerping each RGB channel from
 * initial_color to final_color; Awake caches the material that later UpdateField calls write to.
 */
using UnityEngine;

public class TweenColor : PC_MustUpdateField {

	public Renderer material_to_anim;
	public Color initial_color;
	public Color final_color;

	private Material mat;

	#region INITIALIZATION
	private void Awake () {
		mat = material_to_anim.material;
	}
	#endregion
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {	
		// Mathf.Lerp clamps val to 0..1, and the three-argument Color constructor sets alpha to 1.
		mat.color = new Color( Mathf.Lerp(initial_color.r, final_color.r, val) , Mathf.Lerp(initial_color.g, final_color.g, val) , Mathf.Lerp(initial_color.b, final_color.b, val) );
	}

	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}

	public override void UpdateField(Vector3 val) {		
		mat.color = new Color( Mathf.Lerp(initial_color.r, final_color.r, val.x) , Mathf.Lerp(initial_color.g, final_color.g, val.y) , Mathf.Lerp(initial_color.b, final_color.b, val.z) );
	}
	#endregion
}
