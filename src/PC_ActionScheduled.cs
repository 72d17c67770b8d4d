using UnityEngine;

public class PC_ActionScheduled : PC_Action {

	public Type_ActionSchedule next_actions_schedule = Type_ActionSchedule.LaunchOnActionFinish;

	/// <summary>
	/// LaunchOnExecuteBefore starts successors before the action's own work, LaunchOnExecuteAfter right
	/// after it; LaunchOnActionFinish leaves the timing to the subclass.
	/// </summary>
	public override void ExecuteGenericActions(){

		//Si debo ejecutar antes de la acción, lo hago
		if (next_actions_schedule == Type_ActionSchedule.LaunchOnExecuteBefore) {
			ExecuteNextActions ();
		}
		
		//Ejecutar la acción
		ExecutionInitialization();

		//Si debo ejecutar después de la acción, lo hago
		if (next_actions_schedule == Type_ActionSchedule.LaunchOnExecuteAfter) {
			ExecuteNextActions ();
		}

		DestroyPreviousActions ();

		//Funcionamiento Update
		this.enabled = true;
		//Si se destruye la acción anterior, no hay problema de que estas acciones dobles ejecuten su update
	}
}
