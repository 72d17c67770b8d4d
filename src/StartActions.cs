using UnityEngine;

public class StartActions : MonoBehaviour {

	//Doble comportamiento
	public PC_Action[] ActionsToActivate;

	// Use this for initialization
	void Start () {
		// Starts every listed action once at scene start, then removes itself; entries must be
		// non-null.
		ExecuteNext ();
	}
	
	public void ExecuteNext(){
		foreach (PC_Action pca in ActionsToActivate) {
			pca.ExecuteGeneric ();
		}
		Destroy (this);
	}
}
