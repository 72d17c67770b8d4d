using UnityEngine;

/// <summary>
/// Base chainable action: execute, destroy ActionsToDestroy, enable Update, then ExecuteNextActions
/// marks it finished and starts ActionsToActivate.
/// </summary>
public class PC_Action : CustomScript {

	//Doble comportamiento
	public PC_Action[] ActionsToActivate;
	public PC_Action[] ActionsToDestroy;

	//Controlar estado Auto-update
	private Type_PC_Action_Status status;

	private bool auto_start;

	//Reduce la carga de control de la acción
	void Awake(){
		// Actions start disabled unless SetAutoStart ran before Awake; Unity then defers Start,
		// and so Initialization, until the first enable.
		if (!auto_start) {
			this.enabled = false;
		}
	}

	public void SetAutoStart(){
		auto_start = true;
	}

	void Start () {
		
		// A deferred Start after the first execution keeps the status that execution set.
		if (status == Type_PC_Action_Status.waiting)
			status = Type_PC_Action_Status.initialized;
		Initialization ();
	}

	public virtual void Initialization(){
	}

	//Ejecución acción relativa
	public void ExecuteGeneric(){
		status = Type_PC_Action_Status.executing;
		ExecuteGenericActions ();
	}

	//Ejecución genérica
	public virtual void ExecuteGenericActions(){

		//Ejecutar la acción
		ExecutionInitialization();

		// Runs after ExecutionInitialization, so the listed actions still exist while it runs.
		DestroyPreviousActions ();

		//Funcionamiento Update
		this.enabled = true;
		//Si se destruye la acción anterior, no hay problema de que estas acciones dobles ejecuten su update

	}

	//Ejecuta la animación específica
	public virtual void ExecutionInitialization(){
	}

	//Funciones genéricas
	public void DestroyPreviousActions(){

		if (ActionsToDestroy != null) {

			//Las acciones destruyen la siguiente incorrectamente
			// Walks from last to first; unlike ActionsToActivate, every entry must be non-null.
			for (int i = ActionsToDestroy.Length - 1; i >= 0; i--) {
				ActionsToDestroy [i].Destruction ();
			}
		}
	}

	public void ExecuteNextActions(){

		// Set before successors start, so a SynchActions among them already sees this action as
		// finished.
		status = Type_PC_Action_Status.finished;

		if (ActionsToActivate != null) {

			foreach (PC_Action pca in ActionsToActivate) {
				// Null slots are skipped.
				if (pca != null) {
					pca.ExecuteGeneric ();
				}
			}
		}

	}

	//Ejecuta sólo una acción del array
	public void ExecuteNextAction(int index){
		// index must be valid in ActionsToActivate; status is left unchanged.
		ActionsToActivate [index].ExecuteGeneric ();
	}

	//Elimino la clase
	public void Destruction(){

		// Subclass cleanup runs before the component is removed.
		GetReadyForDestruction ();

		Destroy (this);
	}

	public virtual void GetReadyForDestruction(){
	}

	//Consultar estado del objeto
	public Type_PC_Action_Status GetStatus(){
		return status;
	}

	//Manejo de referencias común
	public virtual void SetReference(Object obj){
	}
}
