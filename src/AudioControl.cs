/*
 * Holds one clip per game event and plays each through the single AudioSource in audio with
 * PlayOneShot, so a new sound does not cut off one still playing. Other components call the
 * playAudio_ methods, as the finish line does with the firetracker and cheering clips.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {

	public AudioClip jump, rundown,hit_cone,hit_high_fence,hit_down_fence,correct_area,wrong_area,firetracker,peopleCheering,mainSong;
	public AudioSource audio;
	void Start () {
	
	}

	public void playAudio_MainSong()
	{
		audio.PlayOneShot (mainSong);
	}

	public void playAudio_CorrectArea()
	{
		audio.PlayOneShot (correct_area);
	}
	
	public void playAudio_WrongArea()
	{
		audio.PlayOneShot (wrong_area);
	}

	public void playAudio_FireTracker()
	{
		audio.PlayOneShot (firetracker);
	}

	public void playAudio_PeopleCheering()
	{
		audio.PlayOneShot (peopleCheering);
	}
	
	public void playAudio_Jump()
	{
		audio.PlayOneShot (jump);
	}
	
	public void playAudio_RunDown()
	{
		audio.PlayOneShot (rundown);
	}
	
	public void playAudio_HitCone()
	{
		audio.PlayOneShot (hit_cone);
	}
	
	public void playAudio_HitHighFence()
	{
		audio.PlayOneShot (hit_high_fence);
	}
	
	public void playAudio_HitdownFence()
	{
		audio.PlayOneShot (hit_down_fence);
	}
	
	// Update is called once per frame
	void Update () {
	    // Only one key is handled per frame: in this else-if chain, if several keys go down
	    // together, the first match (Q before W, and so on) plays and the rest are ignored.
	    if(Input.GetKeyDown(KeyCode.Q))
		{
			playAudio_Jump();
		}
		else if(Input.GetKeyDown(KeyCode.W))
		{
			playAudio_RunDown();
		}
		else if(Input.GetKeyDown(KeyCode.E))
		{
			playAudio_HitCone();
		}
		else if(Input.GetKeyDown(KeyCode.R))
		{
			playAudio_HitdownFence();
		}
		else if(Input.GetKeyDown(KeyCode.T))
		{
			playAudio_HitHighFence();
		}
	}
}
