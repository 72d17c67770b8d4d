/*
 * Gives the GameObject itself to SetReference of every action in ActionsToUseRef.
 */
using UnityEngine;

public class Ref_GetGameObject : PC_REF {

	public PC_Action[] ActionsToUseRef;

	public override void UpdateReference(GameObject obj){
		foreach (PC_Action action in ActionsToUseRef) {
			action.SetReference (obj);
		}
	}
}
