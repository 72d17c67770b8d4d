/*
 * Sets several texture properties on one material, then starts successors once.
 */
using UnityEngine;

public class ShaderTypeTextures : PC_Action {

	public Renderer rend;
	public string[] properties;
	public Texture[] texs;

	public override void ExecutionInitialization(){
		// properties[i] pairs with texs[i]; texs needs at least as many entries.
		for (int i = 0; i < properties.Length; i++) {
			rend.material.SetTexture (properties [i], texs [i]);
		}
		ExecuteNextActions ();
	}

}
