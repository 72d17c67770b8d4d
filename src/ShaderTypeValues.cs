using UnityEngine;

/// <summary>
/// Writes several numeric shader properties, then starts successors once.
/// </summary>
public class ShaderTypeValues : PC_Action {

	public Renderer rend;
	public string[] properties;
	public Type_Shader_Parameter[] type_property;
	public float[] values;

	public override void ExecutionInitialization(){
		// Parallel arrays: type_property and values need at least properties.Length entries.
		for (int i = 0; i < properties.Length; i++) {
			if (type_property [i] == Type_Shader_Parameter.int_number) {
				// Truncating cast: 3.9 is written as 3.
				rend.material.SetInt (properties[i], (int)values[i]);
			} else {
				rend.material.SetFloat (properties[i], values[i]);
			}
		}
		ExecuteNextActions ();
	}
}
