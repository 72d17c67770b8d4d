/*
 * Shared static registry that routes collider clicks from MouseControl to registered actions.
 * Actions register while they wait and unregister after a click or on destroy. Dispatch copies the
 * listeners into AuxList first, so a listener that removes itself during EventDetected does not
 * change the list being enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SceneEventListeners {

	public static bool scene_activated;

	public static ArrayList ClickableEventListeners = new ArrayList();
	public static ArrayList AuxList = new ArrayList();

	/// <summary>
	/// Clears listeners left from earlier use and marks the scene active.
	/// </summary>
	public static void Init(){
		scene_activated = true;
		ClickableEventListeners.Clear ();
	}

	public static void AddClickableEventListener(PC_Action cels){
		ClickableEventListeners.Add (cels);
	}

	public static void RemoveClickableEventListener(PC_Action cels){
		ClickableEventListeners.Remove (cels);
	}
		
	public static void ColliderClickDetected(Collider col){

		AuxList.Clear ();

		// Each entry is cast to I_Listener here, so every registered action must implement it.
		foreach (I_Listener listener in ClickableEventListeners) {
			AuxList.Add(listener);
		}

		// Listeners get every click and check for themselves whether the collider is theirs.
		foreach (I_Listener listener in AuxList) {
			listener.EventDetected (col);
		}
	}
}
