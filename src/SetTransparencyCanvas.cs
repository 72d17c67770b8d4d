using UnityEngine;

public class SetTransparencyCanvas : PC_Action {

	public CanvasRenderer[] rends;
	public float alpha_value;

	/// <summary>
	/// Called from Start and on execution; each call reapplies alpha and starts successors.
	/// </summary>
	public override void Initialization(){

		foreach (CanvasRenderer rend in rends) {
			rend.SetAlpha (alpha_value);
		} 
		ExecuteNextActions ();
	}

	public override void ExecutionInitialization(){
		Initialization ();
	}

}
