/*
 * Plays the player's legacy Animation clips by name, with nameAnimations giving them in index
 * order: run, jump, cone hit, fence hit, run-down at 4 and an optional walk at 5. Start makes run
 * and jump loop and crossfades into run at once. Update polls the static game_rules.speed and,
 * whenever it changes, sets every named clip's playback speed to that value divided by 13.5. The
 * other methods crossfade to a clip, some after choosing where it starts and how fast it plays.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Security;
/**
 * @file    PlayerAnimation.cs
 * @brief    Fazer a animação do jogador
 */
public class PlayerAnimation : MonoBehaviour {
	public Animation anim;
	public string[] nameAnimations;// 0 = run, 1 = jump and 2 = hit_cone, 3 = hit_fenceUp;
	private float newSpeed;
	private float speed;
	// Use this for initialization
	void Start () {
		this.anim[nameAnimations[0]].wrapMode = WrapMode.Loop; 
		this.anim[nameAnimations[1]].wrapMode = WrapMode.Loop;
		toRun (0.0f);
		newSpeed = game_rules.speed;
		speed = game_rules.speed / newSpeed;
		
	}
	void Update(){
		if(newSpeed != game_rules.speed){
			newSpeed = game_rules.speed;
			// A game speed of 27 plays the clips at 2x, and 13.5 plays them at normal speed.
			speed = newSpeed / 13.5f;
			foreach(string name in nameAnimations){
				// An empty optional name (the walk) has no clip to speed up.
				if(name != string.Empty && name != null)
					anim[name].speed = speed;
			}	
		}
	}
	public void toJump(float timeToCross){
		// Starting at 40% of the clip skips its opening part every time a jump begins.
		anim [nameAnimations [1]].normalizedTime = 0.4f;
		this.anim.CrossFade(nameAnimations[1],timeToCross);
	}
	public void toRun(float timeToCross){
		this.anim.CrossFade(nameAnimations[0],timeToCross);
	}
	public void toRunDown(float timeToCross){
		this.anim.CrossFade (nameAnimations [4], timeToCross);
	}
	public void hitToCone(float timeToCross, float speed_hit){
		anim[nameAnimations[2]].normalizedTime = 0.33333334f;
		// This per-clip speed holds until game_rules.speed next changes, when Update overwrites it
		// with the common ratio.
		anim[nameAnimations[2]].speed = speed_hit;
		this.anim.CrossFade(nameAnimations[2], timeToCross);
	}
	public void hitToFenceUp(float timeToCross){
		anim[nameAnimations[3]].normalizedTime = 0.33333334f;
		this.anim.CrossFade (nameAnimations [3], timeToCross);
	}
	public void hitToFenceUpMove(float timeToCross,float speed_hit){
		anim[nameAnimations[3]].normalizedTime = 0.25f;
		anim [nameAnimations[3]].speed = speed_hit;
		this.anim.CrossFade (nameAnimations [3], timeToCross);

	}
	public void toWalk(float timeToCross){
		if(nameAnimations.Length > 5 && nameAnimations[5] != string.Empty && nameAnimations[5] != null)
			this.anim.CrossFade (nameAnimations [5], timeToCross);
	}
	
}
