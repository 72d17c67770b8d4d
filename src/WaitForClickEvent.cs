/*
 * Waits for one click on any of its colliders. Execution registers with SceneEventListeners and
 * enables the colliders. The base action then enables this component, and only an enabled
 * component reacts to clicks. A matching click runs CustomAction, unregisters, disables the
 * colliders and starts all successors, so it fires once per execution. SetReference can append
 * colliders supplied by reference providers.
 */
using UnityEngine;

public class WaitForClickEvent : PC_Action ,I_Listener {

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

	//Acción customizada al hacer click sobre el objeto
	public virtual void CustomAction(Collider col){
	}

	public void ClickEventDetected(){

		// Unregistering during dispatch works because SceneEventListeners iterates a copy.
		SceneEventListeners.RemoveClickableEventListener (this);
		DisableColliders ();
		ExecuteNextActions();
	}

	private Collider aux_col;

	public void EventDetected(Object col){

		// Any non-Collider object makes this cast throw.
		aux_col = (Collider)col;

		// PC_Action disables the component in Awake unless auto-started, so clicks before
		// execution are ignored.
		if(this.enabled){

			foreach (Collider cl in colliders) {
				if (cl == aux_col) {
					CustomAction (aux_col);
					ClickEventDetected ();
					break;
				}
			} 
		}
	}

	public override void SetReference(Object obj){
		// Grows the array by one: 2 colliders become 3, with obj at index 2.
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
		SceneEventListeners.RemoveClickableEventListener (this);
	}

}
