using UnityEngine;

public class AnimationControl : MonoBehaviour {


	public Animation anim; 
	/// <summary>
	/// Slots: 0 run, 1 jump, 2 fail, 3 hit face, 4 run down, 5 walk. toWalk needs a sixth entry.
	/// </summary>
	public string[] nameAnimations;

	//Time to Play Animation jump
	public AnimationState animationState;
	public float accum_time_ToPlay; //the accumulated time to play the animation jump
	public float timeMult_ToPlayToJump, timeMult_ToPlayToRunDown; //to avoid recalculation, a replacement of 1/time
	public float accelerationToPlayAnimationToJump, accelerationToPlayAnimationToRunDown;
	private float newSpeed, speed, inverseSpeed;

	//Constants
	public float timeCrossFade=0.2f;
	public float normalizedJump=0.2f;
	public float normalizedHitFace=0.35f;
	public float lessTimeStumble=0.8f;
	
	public void setAnimation(Animation animations) {
		
		anim=animations;

	}

	/// <summary>
	/// Slot order differs from parameter order: runDownHIT goes to 3 and runDown to 4, matching the
	/// indices used below.
	/// </summary>
	public void updateAnimationNames(string run, string runJump, string runFail, string runDown, string runDownHIT) {
		nameAnimations [0] = run;
		nameAnimations [1] = runJump;
		nameAnimations [2] = runFail;
		nameAnimations [3] = runDownHIT;
		nameAnimations [4] = runDown;
	}

	public void initiate()
	{
		toRun();
		// Zeroing newSpeed makes the next Update apply the game speed, unless that speed is also
		// 0.
		newSpeed=0;
		Debug.LogError("Setting new time with accelerationToPlayAnimationToJump = "+accelerationToPlayAnimationToJump); 
		// Needs anim and the jump and run-down names set, because it reads their clip lengths.
		newTime(accelerationToPlayAnimationToJump,accelerationToPlayAnimationToRunDown);

		  // Every clip loops. Jump and run-down progress is driven by normalizedTime below, not by
		  // playback.
		  foreach (string name in nameAnimations) {
				anim [name].wrapMode = WrapMode.Loop;
		  }
	}
	
	void Update () {
		if(newSpeed!=game_rules.speed) //Se modifico la velocidad del juego
		{
			updateSpeed (); //Se modifica la velocidad de la animacion a medida solicitada en los parametros control a velocidad del runner
		}

		switch (animationState) {
			case AnimationState.Jump:
				// Reaches 1 after clip length times acceleration: a 1.2 s jump with 0.5 ends after
				// 0.6 s.
				accum_time_ToPlay+=Time.deltaTime*timeMult_ToPlayToJump; //accum_time_ToPlay va con 0% en accelerationToPlayAnimationToJump y va a 50% en todo el salto
				if(accum_time_ToPlay<1) //To continue before toRun
				{    
					anim[nameAnimations[1]].normalizedTime=transform.parent.GetComponent<PlayerControlData>().
					evaluate_curve_JumpTime(transform.parent.GetComponent<PlayerControlData>().fenotype,accum_time_ToPlay);
				}
				else
				{
					// The curve is read once more with the value past 1 before returning to run.
					anim[nameAnimations[1]].normalizedTime=transform.parent.GetComponent<PlayerControlData>().
						evaluate_curve_JumpTime(transform.parent.GetComponent<PlayerControlData>().fenotype,accum_time_ToPlay);
					toRun();
				    
				}
			    break;
			case AnimationState.RunDown:
				accum_time_ToPlay+=Time.deltaTime*timeMult_ToPlayToRunDown;
				if(accum_time_ToPlay<1) //To continue before toRun
				{    
					anim[nameAnimations[4]].normalizedTime=transform.parent.GetComponent<PlayerControlData>().
						evaluate_curve_GoDownTime(transform.parent.GetComponent<PlayerControlData>().fenotype,accum_time_ToPlay);
					}
				else
				{
					anim[nameAnimations[4]].normalizedTime=transform.parent.GetComponent<PlayerControlData>().
						evaluate_curve_GoDownTime(transform.parent.GetComponent<PlayerControlData>().fenotype,accum_time_ToPlay);
					toRun();
				    
				}
				break;
			}

	}
	
	public void toRun()
	{
			animationState=AnimationState.Run;
		  anim.CrossFade(nameAnimations[0],timeCrossFade);
	}

	public void toJump()
	{
		// Cancels a pending return from a hit so it cannot cut this jump short.
		if(IsInvoking("toRun"))
			CancelInvoke("toRun");
			animationState=AnimationState.Jump;
			accum_time_ToPlay=0;
			anim.CrossFade(nameAnimations[1],timeCrossFade);
	}

	public void toRunDown()
	{
		// Cancels a pending return from a hit so it cannot cut this run-down short.
		if(IsInvoking("toRun"))
			CancelInvoke("toRun");
			animationState=AnimationState.RunDown;
			accum_time_ToPlay=0;
			anim.CrossFade(nameAnimations[4],timeCrossFade);
	}

	public void toWalk()
	{
			animationState=AnimationState.walk;
			// inverseSpeed is 0 when the game is stopped, which makes the crossfade immediate.
			anim.CrossFade(nameAnimations[5],timeCrossFade*inverseSpeed);
	}
	
	public void hitToCone()
	{
		// Only the first hit counts until toRun, toJump or toRunDown moves the state out of Hit.
		if(startAnimationHit()){
		    stumbleWithObject();}
	}
	
	public void HitToFenceDown()
	{
		if(startAnimationHit()){
		
		stumbleWithObject();}
	}
	
	public void HitToFenceHigh()
	{
		if(startAnimationHit())
		{
			// A high fence hits the face while running or ducking; in any other state the
			// character stumbles.
			if (GetComponent<PlayerControlAnimated>().playerState == PlayerState.idle
				|| GetComponent<PlayerControlAnimated>().playerState == PlayerState.
				toRunDown) 
			{
				hitToFace ();
			}
			else {
				stumbleWithObject ();
			}
		}
	}
	private void stumbleWithObject()
	{
		anim.CrossFade(nameAnimations[2],timeCrossFade*inverseSpeed);
		// Clip length 2, crossfade 0.2, lessTimeStumble 0.8 gives a 1 s wait at speed 1 and 2 s at
		// speed 0.5.
		Invoke("toRun" , (anim[nameAnimations[2]].length-timeCrossFade-lessTimeStumble)*inverseSpeed);
	}
	
	private void hitToFace()
	{
		// Starts the clip part-way through, so the delay below leaves out that part of its length.
		anim[nameAnimations[3]].normalizedTime=normalizedHitFace;
		anim.CrossFade(nameAnimations[3],timeCrossFade*inverseSpeed);
		Invoke("toRun" , (anim[nameAnimations[3]].length-timeCrossFade-normalizedHitFace*anim[nameAnimations[3]].length)*inverseSpeed); //Invoca la funcion toRun (la funcion en unity se escribe "toRun")
	}
	
	private bool startAnimationHit() //If it is not currently hitting
	{
		// Returns false while already in Hit, so overlapping collisions do not restart the
		// animation.
		if(animationState==AnimationState.Hit)
			return false;
		else 
		{
			animationState=AnimationState.Hit;
			return true;
		 }
	}

	private void updateSpeed() //When the game speed has changed
	{
		newSpeed=game_rules.speed;
		//Speed=newSpeed divided by 13.5, that is what produce a run with ~5m/s
		//0f for stopped

		speed=newSpeed/13.5f;

		foreach (string name in nameAnimations) {
			anim [name].speed = speed;
		}

		// inverseSpeed scales crossfades and Invoke delays, so at speed 0 they become immediate.
		if (speed == 0)
			inverseSpeed = 0;
		else
			inverseSpeed = 1 / speed; //In animation update is easier have the inverse of speed
		//1/0 would produce all sort of probs
	}

	public void newTime(float accelJump, float accelRunDown)
	{
		// A 1.2 s clip with acceleration 0.5 gives a multiplier of 1/0.6, about 1.67 per second.
		if(accelJump!=0) //to avoid NaN
			timeMult_ToPlayToJump=1/(anim[nameAnimations[1]].length*accelJump); //because is the same as 1/accelJump*length
		else
			timeMult_ToPlayToJump=0;
		// A zero acceleration gives a zero multiplier, so accum_time_ToPlay never advances in that
		// state.
		if (accelRunDown != 0) //to avoid NaN
			timeMult_ToPlayToRunDown = 1 / (anim[nameAnimations[4]].length * accelRunDown); //because is the same as 1/accelJump*length
		else
			timeMult_ToPlayToRunDown = 0;
	}

	public float getLengthJump()
	{
		return anim[nameAnimations[1]].length;
	}

	public float getLengthRunDown()
	{
		return anim[nameAnimations[4]].length;
	}
}
