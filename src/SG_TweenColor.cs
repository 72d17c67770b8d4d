/*
 * Sets a renderer's color by linear interpolation over one time window and passes later times on
 * to the next tween in a chain; the last tween holds its end color, with alpha at 1.
 */
using UnityEngine;

public class SG_TweenColor : MonoBehaviour {


	public float startTime;
	public float endTime;

	public Color from;
	public Color to;

	public SG_TweenColor next;

	private float timeFactor;

	// Use this for initialization
	void Awake () {
		this.enabled = false;

		// Reciprocal of the window length: with startTime 0.5 and endTime 1.5, a time of 1.0 gives
		// (1.0-0.5)*1 = 0.5, halfway from from to to.
		timeFactor = 1.0f / (endTime - startTime);
	}
	

	public void updateColor (float accumulatedTime) {

		if(accumulatedTime >= endTime)
		{
			if(next != null)
				next.updateColor(accumulatedTime);
			else
				this.renderer.material.color = new Color(to.r, to.g, to.b);
		}
		else if(accumulatedTime >= startTime)
		{
			float interpolateValue = (accumulatedTime - startTime) * timeFactor;

			this.renderer.material.color = new Color(
				Mathf.Lerp(from.r, to.r, interpolateValue), 
				Mathf.Lerp(from.g, to.g, interpolateValue),
				Mathf.Lerp(from.b, to.b, interpolateValue));
		}

		
	}
}
