/*
 * Sets one texture property on the renderer's material, then starts successors.
 */
using UnityEngine;

public class ShaderTypeTexture : PC_Action {

	public Renderer rend;
	public string property;
	public Texture tex;

	public override void ExecutionInitialization(){
		rend.material.SetTexture (property, tex);
		ExecuteNextActions ();
	}

}
