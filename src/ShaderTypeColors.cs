/*
 * Sets several color properties on one material, then starts successors once.
 */
using UnityEngine;

public class ShaderTypeColors : PC_Action {

	public Renderer rend;
	public string[] properties;
	public Color[] colors;

	public override void ExecutionInitialization(){
		// properties[i] pairs with colors[i]; colors needs at least as many entries.
		for (int i = 0; i < properties.Length; i++) {
			rend.material.SetColor (properties[i], colors[i]);
		}
		ExecuteNextActions ();
	}

}
