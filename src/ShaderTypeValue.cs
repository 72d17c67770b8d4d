/*
 * Writes one numeric shader property as int or float, then starts successors.
 */
using UnityEngine;

public class ShaderTypeValue : PC_Action {

	public Renderer rend;
	public string properties;
	public Type_Shader_Parameter type_property;
	public float value;

	public override void ExecutionInitialization(){
		if (type_property == Type_Shader_Parameter.int_number) {
			// The cast truncates toward zero: 2.7 gives 2, -1.5 gives -1.
			rend.material.SetInt (properties, (int)value);
		} else {
			rend.material.SetFloat (properties, value);
		}
		ExecuteNextActions ();
	}
}
