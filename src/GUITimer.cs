using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill game's countdown. startTimer shows the whole seconds left of timeToComplete; when
/// they run out the local game ends through SkillGameController.gameEndLocal.
/// </summary>
public class GUITimer : MonoBehaviour {

	public SkillGameController gameController;
	public Text timeText;
	public float timeToComplete;

	private float timeLeft;

	void Awake () {
		this.enabled = false;
	}

	public void startTimer(){
		timeLeft = timeToComplete;
		timeText.text = ((int)timeLeft).ToString();
		this.enabled = true;
	}

	void Update () {
		timeLeft -= Time.deltaTime;
		if(timeLeft <= 0){
			timeText.text = "0";
			this.enabled = false;
			gameController.gameEndLocal();
		}else{
			timeText.text = ((int)timeLeft).ToString();
		}
	}
}
