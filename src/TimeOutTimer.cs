/*
 * Counts down timeToComplete seconds once StartAgain is called. It shows whole seconds left,
 * reveals the timer panel when half the time remains, and hides it and stops at zero. StopAgain
 * ends the countdown early.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeOutTimer : MonoBehaviour {

	public RectTransform panel_TimeTimer;
	public Text timeText;
	public float timeToComplete;
	
	private float accumulatedTime;
	private float timeMultiplier;
	
	void Awake () {
		// Stays idle until StartAgain sets the fraction and multiplier.
		this.enabled = false;
	}

	void Update () {

		accumulatedTime -= Time.deltaTime*timeMultiplier;
		// fraction divided by multiplier gives seconds left; for example, 10 s and fraction 0.43
		// give 4.3, shown as 4. Abs keeps the last frame from showing a negative value.
		timeText.text = Mathf.Abs((int)(accumulatedTime/timeMultiplier)).ToString();

		// 0.5 of the fraction means half the time remains.
		if(accumulatedTime <= 0.5f){
			panel_TimeTimer.gameObject.SetActive(true);
		}

		if(accumulatedTime <= 0){
			panel_TimeTimer.gameObject.SetActive(false);
			this.enabled = false;
		}
	}


	public void StartAgain(){
		accumulatedTime = 1;
		timeMultiplier = 1f / timeToComplete;
		this.enabled = true;
	}

	public void StopAgain(){
		panel_TimeTimer.gameObject.SetActive(false);
		this.enabled = false;
	}
	
}
