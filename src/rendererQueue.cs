/*
 * Gives its renderers consecutive render queue values, then removes itself.
 */
using UnityEngine;

public class rendererQueue : MonoBehaviour {

	public int initial_order;
	public Renderer[] rend;

	void Awake(){

		for(int i = 0; i < rend.Length; i++){
			rend[i].material.renderQueue = initial_order;
			// Example: initial_order 3000 with three renderers sets 3000, 3001 and 3002.
			initial_order ++;
		}

		Destroy (this);
	}
}
