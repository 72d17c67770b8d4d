/*
 * Restarts the named start clip from the beginning and reports that clip's length in seconds.
 */
using UnityEngine;

public class BallAnimationsController : MonoBehaviour {

	public Animation animation;
	public string start;

	public BallAnimationsController () {
		
	}

	public void playStartAnimation () {
		animation.Stop();
		animation.Play(start);
	}

	public float getStartAnimationLength () {
		return animation[start].length;
	}

}
