/*
 * Fades the alpha of several Text elements up and down. accumulatedTime rises from 0 to 1 at
 * 1/timeToBlink per second. Alpha comes from curveToBlink, or from the time itself when the curve
 * has no keys, and inverse flips direction after every period. Color values are cached once, so
 * only alpha is ever changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Text_BlinkEffect : MonoBehaviour {

	public Text[] textToBlink;
	public AnimationCurve curveToBlink;
	public bool awake;
	public float timeToBlink = 1;

	private float accumulatedTime;
	private float accumulatedTimeFixed;
	private float timeMultiplier;

	private bool inverse;
	Color[] color;
	
	void Awake () {
		// timeToBlink must be non-zero; 2 means each fade in or fade out takes 2 seconds.
		timeMultiplier = 1f / timeToBlink;
		
		color = new Color[textToBlink.Length];

		for(int i=0; i<color.Length;i++){
			color[i] = textToBlink[i].color;
		}
		
		// When awake is false the text stays still until StartAgain enables the component.
		if(awake){
			this.enabled = true;
		}
		else{
			this.enabled = false;
		}
	}
	
	void Update () {
		
		accumulatedTime += Time.deltaTime * timeMultiplier;


		// With no curve keys, alpha equals the time itself; for example, timeToBlink 2 gives alpha
		// 0.5 one second into a fade-in.
		if(curveToBlink.length !=0){
			if(!inverse){
				accumulatedTimeFixed = curveToBlink.Evaluate(accumulatedTime);
			}
			else {
				// In the inverse phase the curve value is mirrored, so the same curve produces the
				// fade-out.
				accumulatedTimeFixed = 1f - curveToBlink.Evaluate(accumulatedTime);
			}
			
			for(int i=0; i<color.Length; i++){
				
				color[i].a = accumulatedTimeFixed;
				textToBlink[i].color = color[i];
			}
		}
		
		else{
			if(!inverse){
				accumulatedTimeFixed = accumulatedTime;
			}
			else{
				accumulatedTimeFixed = 1f - accumulatedTime;
			}
			
			for(int i=0; i<color.Length; i++){
				
				color[i].a = accumulatedTimeFixed;
				textToBlink[i].color = color[i];
			}
		}

		// The time resets to 0 instead of carrying over the excess, and the direction flips for
		// the next period.
		if(accumulatedTime >= 1f){
			inverse = !inverse;
			accumulatedTime = 0;
		}
	}

	public void StartAgain(){
		// Restarts from the fade-in phase at alpha 0.
		accumulatedTime = 0;
		accumulatedTimeFixed = 0;
		inverse = false;
		this.enabled = true;
	}
}
