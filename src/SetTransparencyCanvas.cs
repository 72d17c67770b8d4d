using UnityEngine;

public class SetTransparencyCanvas : PC_Action {

	public CanvasRenderer[] rends;
	public float alpha_value;

	/// <summary>
	/// Called from Start and on execution; only an execution applies alpha and starts successors.
	/// </summary>
	public override void Initialization(){

		if (GetStatus () != Type_PC_Action_Status.executing) return;
		foreach (CanvasRenderer rend in rends) {
			rend.SetAlpha (alpha_value);
		} 
		ExecuteNextActions ();
	}

	public override void ExecutionInitialization(){
		Initialization ();
	}

}
