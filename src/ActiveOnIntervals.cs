using UnityEngine;

public class ActiveOnIntervals : PC_ActionScheduled {
	
	public float[] seconds_to_wait;

	private int current_index;
	private int items_to_activate;

	private void Start(){

		items_to_activate = seconds_to_wait.Length;

	}

	/// <summary>
	/// Each step starts the action at current_index, then Invoke schedules the next step after
	/// seconds_to_wait; that array needs at least one entry.
	/// </summary>
	public override void ExecutionInitialization(){

		Debug.LogError(current_index);

		//Primera acción, ejecutar siguiente
		if(current_index < items_to_activate){
			ExecuteNextAction (current_index);
		}
			
		//Esperar el siguiente tiempo
		Invoke("ExecuteNextAndDelay", seconds_to_wait[current_index]);

		this.enabled =false;

	}

	public void ExecuteNextAndDelay(){

		//Retrasar la ejecución de la próxima secuencia
		if(current_index < items_to_activate){
			ExecuteNextAction (current_index);
		}

		// Index advances only after the current successor has started.
		current_index++;

		//Esperar el siguiente tiempo(si hay)
		if(current_index < items_to_activate){

			this.enabled =true;

			//Esperar el siguiente tiempo
			Invoke("ExecuteNextAndDelay", seconds_to_wait[current_index]);

			this.enabled =false;

		}

	}
		
}
