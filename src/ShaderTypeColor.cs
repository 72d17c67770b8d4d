/*
 * Sets one color property on the renderer's material, then starts successors.
 */
using UnityEngine;

public class ShaderTypeColor : PC_Action {

	public Renderer rend;
	public string property;
	public Color tex;

	public override void ExecutionInitialization(){
		rend.material.SetColor (property, tex);
		ExecuteNextActions ();
	}

}
