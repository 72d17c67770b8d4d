/*
 * Base for components that take a GameObject and pass something from it to actions.
 */
using UnityEngine;

public class PC_REF : CustomScript {
	
	public virtual void UpdateReference(GameObject obj){
	}
}
