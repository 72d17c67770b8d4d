/*
 * Execute stops every listed particle system, at once or after delay seconds, then destroys this
 * game object delay_to_destroy_on_execute seconds later through Invoke.
 */
using UnityEngine;

public class PS_stop_and_destroy : MonoBehaviour {

	public float delay;
	public ParticleSystem[] pss;
	public float delay_to_destroy_on_execute;

	public void Execute() {
		if (delay > 0) {
			Invoke("StopPS", delay);
		}
		else {
			StopPS();
		}
	}

	public void StopPS() {
		foreach (ParticleSystem ps in this.pss) {
			ps.Stop();
		}

		Invoke ("DestroyPS", this.delay_to_destroy_on_execute);
	}

	public void DestroyPS() {
		Object.Destroy (this.gameObject);
	}
}
