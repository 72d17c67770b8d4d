/*
 * Serves as the base for ship behaviours. Subclasses override Init and ExecuteStep. A behaviour
 * can pass its own Init call and normalised time on to synched_behaviours, which run in step with
 * it instead of scheduling themselves.
 */
using UnityEngine;

public class PC_spaceship_behaviour : MonoBehaviour {

	public bool synch_with_other_behaviour;
	public PC_spaceship_behaviour[] synched_behaviours; 

	public virtual void Init(){}

	
	public virtual void ExecuteStep(float accumulated_time){}


	public void SynchInit(){
		// synched_behaviours must be assigned, even if empty, or these loops throw.
		for(int i=0; i<synched_behaviours.Length; i++){
			synched_behaviours[i].Init();
		}
	}

	public void SynchBehaviours(float accumulated_time){
		for(int i=0; i<synched_behaviours.Length; i++){
			synched_behaviours[i].ExecuteStep(accumulated_time);
		}
	}
}
