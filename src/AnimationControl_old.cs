using UnityEngine;

public class AnimationControl_old : MonoBehaviour {

	public Animation anim; 
	private UnityEngine.RaycastHit hit;

	public string animation0,animation1,animation2,animation3,animation4;
	public string main_idle;
	public string[] idles;
	private int numberAnimations;
	public int maxAnimations=5;
	// Use this for initialization
	void Start () {
		// Only animation0 loops; the others hold their last frame until the next crossfade.
		anim[animation0].wrapMode = WrapMode.Loop;
		anim[animation1].wrapMode = WrapMode.ClampForever;
		anim[animation2].wrapMode = WrapMode.ClampForever;
		anim[animation3].wrapMode = WrapMode.ClampForever;
		anim[animation4].wrapMode = WrapMode.ClampForever;
		anim.Play(animation0);
	}
	
	// Update is called once per frame
	void Update () {
		// A click counts only when the ray hits a collider; clicks on empty space do not advance
		// the cycle.
		if(Input.GetMouseButtonDown(0)) //If mouse left button pressed
			if(Physics.Raycast(Camera.main.camera.ScreenPointToRay(Input.mousePosition), out hit)) //If clikc in a scene piece
			{
			switch(numberAnimations)
			{
				case 0: Debug.LogError("animation0");
				anim.CrossFade(animation0,0.15f); 
				break;
					case 1:Debug.LogError("animation1");
					anim.CrossFade(animation1,0.15f); //You need to have a crossfade in the animation runding animation for this transitions to happens
					// Queued after animation1 so the character returns to animation0 once it ends.
					anim.CrossFadeQueued(animation0,0.15f);//Because it is a nice transition
					break;
					case 2:Debug.LogError("animation2");
					anim.CrossFade(animation2,0.15f); 
					break;
					case 3:Debug.LogError("animation3");
					anim.CrossFade(animation3,0.15f); 
					break;
					case 4:Debug.LogError("animation4");
					anim.CrossFade(animation4,0.15f);
					break;
			}
				// Cycles from 0 to maxAnimations-1. Values above 4 match no case, so those clicks
				// only advance the counter.
				numberAnimations++;
				if(numberAnimations>=maxAnimations)
					numberAnimations=0;
			}
	}
}
