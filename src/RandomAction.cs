using UnityEngine;

public class RandomAction : PC_Action {

	public float[] launch_probability;

	public override void Initialization(){
	
		//Crear desde el editor la lista de probabilidad

	}

	/// <summary>
	/// launch_probability holds ascending thresholds; the highest one not above val picks. With [0,
	/// 0.7], 0.5 picks 0 and 0.8 picks 1; none runs if val is below the first.
	/// </summary>
	public override void ExecutionInitialization(){

		//Crear un número aleatorio
		float val = Random.value;

		//Comprobar mediante los umbrales
		for(int i = launch_probability.Length-1; i >= 0; i --){

			//Última comprobación siempre debe convertirse en true
			if(val >= launch_probability[i]){
				ExecuteNextAction(i);
				break;
			}
		}
	}
}
