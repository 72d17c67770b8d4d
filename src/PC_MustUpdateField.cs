/*
 * Base for components driven by a value; each overload does nothing until overridden.
 */
using UnityEngine;

public class PC_MustUpdateField : CustomScript {

	public virtual void UpdateField(float val){
	}

	public virtual void UpdateField(Vector2 val){
	}

	public virtual void UpdateField(Vector3 val){
	}


}
