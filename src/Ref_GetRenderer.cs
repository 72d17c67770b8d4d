/*
 * Gives every action in ActionsToUseRef the first Renderer found on obj or its children.
 */
using UnityEngine;

public class Ref_GetRenderer : PC_REF {

	public PC_Action[] ActionsToUseRef;

	public override void UpdateReference(GameObject obj){
		foreach (PC_Action action in ActionsToUseRef) {
			action.SetReference (obj.GetComponentInChildren<Renderer>());
		}
	}
}
