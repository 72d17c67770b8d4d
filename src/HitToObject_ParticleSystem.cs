/*
 * Keeps the particle effect stopped until ShowParticles plays it.
 */
using UnityEngine;

public class HitToObject_ParticleSystem : MonoBehaviour {
    public ParticleSystem particle;

	void Start () {	
		particle.Stop ();
	}
	
	public void ShowParticles()
	{
		particle.Play();
	}
}
