/*
 * Maps each collider to the successor at the same index: a click on colliders[2] runs only
 * ActionsToActivate[2]. It stays registered and keeps its colliders enabled after a click, so it
 * can fire again for each later click. ActionsToActivate needs at least as many entries as
 * colliders.
 */
using UnityEngine;

public class WaitForClickEvents : PC_Action ,I_Listener {

	public bool destroy_colliders_on_script_destruction;
	public Collider[] colliders;

	public override void ExecutionInitialization(){

		SceneEventListeners.AddClickableEventListener (this);
		EnableColliders ();
	}

	public override void GetReadyForDestruction(){

		// Destruction from another action's ActionsToDestroy can also remove the colliders
		// themselves.
		if (destroy_colliders_on_script_destruction) {
			for (int i = colliders.Length - 1; i >= 0; i--) {
				Destroy (colliders [i]);
			}
		}
	}



	public void EnableColliders(){
		foreach(Collider col in colliders){
			col.enabled = true;
		}
	}

	public void DisableColliders(){
		foreach(Collider col in colliders){
			col.enabled = false;
		}
	}

	public void ClickEventDetected(int index){

		// Runs one successor without marking this action finished, unlike ExecuteNextActions.
		ExecuteNextAction(index);
	}

	private Collider aux_col;

	public void EventDetected(Object col){

		aux_col = (Collider)col;

		// Ignores clicks until execution has enabled this component.
		if(this.enabled){

			for(int id=0; id<colliders.Length;id++)
			{

				// The first matching index wins if a collider is listed twice.
				if (colliders [id] == col) {
					Debug.LogError ("aaa");
					ClickEventDetected (id);
					break;
				}
			} 
		}
	}

	public override void SetReference(Object obj){
		// Grows the array by one and adds obj at the end, so its index maps to the next successor.
		Collider[] aux_colliders = new Collider[colliders.Length + 1];

		for (int i = 0; i < colliders.Length; i++) {
			aux_colliders [i] = colliders [i];
		}

		//Añado el último
		aux_colliders[colliders.Length] = (Collider)obj;

		//Finalmente añado el array de vuelta
		colliders = aux_colliders;
	}

	/// <summary>
	/// Keeps a destroyed component out of the static listener list.
	/// </summary>
	public void OnDestroy(){
		Debug.LogError ("Getting ready to destroy");
		SceneEventListeners.RemoveClickableEventListener (this);
	}

}
