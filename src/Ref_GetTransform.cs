/*
 * Gives every action the Transform found first, obj's own, since the search starts at obj itself.
 */
using UnityEngine;

public class Ref_GetTransform : PC_REF {

	public PC_Action[] ActionsToUseRef;

	public override void UpdateReference(GameObject obj){
		foreach (PC_Action action in ActionsToUseRef) {
			action.SetReference (obj.GetComponentInChildren<Transform>());
		}
	}
}
