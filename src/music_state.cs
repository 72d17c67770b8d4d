/*
 * At start, if the "settings_music" preference exists and equals 0, the AudioSource on every
 * object tagged Music is disabled; a missing key leaves music playing.
 */
using UnityEngine;

public class music_state : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("settings_music") && PlayerPrefs.GetInt("settings_music") == 0){
			GameObject[] music = GameObject.FindGameObjectsWithTag("Music");
			foreach(GameObject s in music){
				s.GetComponent<AudioSource>().enabled = false;
			}
		}
	}
}
