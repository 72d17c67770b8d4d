/*
 * Scrolls a RawImage's UV rectangle horizontally from 0 to 1 over timeToComplete seconds, pausing
 * 3 seconds at the halfway point and again at the end. Each pause disables the component and
 * schedules StartAgain with Invoke, which still fires while the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffsetEffect : MonoBehaviour {

	public RawImage image;
	public float timeToComplete;
	private float timeMultiplier;
	private float accumulatedTime;
	Rect rect;
	bool okay = true;

	void Awake () {
		rect = image.uvRect;
		accumulatedTime = 0;
		// timeToComplete must be non-zero; for example, 4 s gives 0.25 UV per second.
		timeMultiplier = 1f / timeToComplete;
	}
	
	void Update () {
		accumulatedTime += timeMultiplier * Time.deltaTime;
		rect.x = accumulatedTime;
		image.uvRect = rect;

		// okay makes the halfway pause happen once per cycle and snaps x to exactly 0.5 so the
		// pause shows a steady frame.
		if(accumulatedTime >= 0.5f && okay){
			rect.x = 0.5f;
			image.uvRect = rect;
			okay = false;
			Invoke("StartAgain",3f);
			this.enabled = false;
		}

		// At 1 the offset wraps to 0 and okay is reset, so the next cycle pauses at halfway again.
		if(accumulatedTime >= 1){
			rect.x = 0;
			image.uvRect = rect;
			accumulatedTime = 0;
			okay = true;
			Invoke("StartAgain",3f);
			this.enabled = false;
		}
	}

	public void StartAgain(){
		this.enabled = true;
	}

}
