/*
 * Passes its assigned music, voice and effect sources to AudioHandler in Awake, then destroys this
 * component.
 */
using UnityEngine;

public class AudioHandlerLoader : MonoBehaviour {

	public AudioSource Music;
	public AudioSource Voice;

	public AudioSource[] FXs;

	void Awake(){
		AudioHandler.Init (Music, Voice, FXs);
		Destroy (this);
	}

}
