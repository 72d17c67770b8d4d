using UnityEngine;
using UnityEngine.UI;

public class ChainsMessagesHandler : MonoBehaviour {
	public GameObject comboTextBlock;
	public Text messageLabel;
	public Text multiplierLabel;
	public float messageLifeTime = 2f;

	void Awake () {
		hideComboBlock();
	}

	public void showMessage (string message, int multiplier) {
		Debug.LogError("COMBO");
		comboTextBlock.SetActive(true);
		messageLabel.text = message.ToString();
		multiplierLabel.text = "x" + multiplier.ToString();

		// Each call schedules a hide for its own message, in place of an earlier pending one.
		CancelInvoke("hideComboBlock");
		Invoke("hideComboBlock", messageLifeTime);
	}

	void hideComboBlock () {
		comboTextBlock.SetActive(false);
	}

}
