using UnityEngine;

/// <summary>
/// Same sequence as the base: successors start only when the action itself calls
/// ExecuteNextActions.
/// </summary>
public class PC_ActionNoScheduled : PC_Action {

	//Ejecución genérica llamada por las acciones anteriores
	public override void ExecuteGenericActions(){
		
		//Ejecutar la acción
		ExecutionInitialization();

		DestroyPreviousActions ();

		//Funcionamiento Update
		this.enabled = true;
		//Si se destruye la acción anterior, no hay problema de que estas acciones dobles ejecuten su update

	}
}
