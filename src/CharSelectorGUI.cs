using UnityEngine;

/// <summary>
/// Sits on the character selector that HUDManagement.CreateCharSelPanel instantiates, and keeps
/// the main menu's panels and canvases it is handed. For the keeper games the carousel hands over
/// to GoalKeeper, which brings the main canvas back with the goalkeeper panel open; the
/// selector's exchange button hands over to ExchangeFriend, which opens the exchange panel for
/// the character picked.
/// </summary>
public class CharSelectorGUI : MonoBehaviour {

	private RectTransform panel_Exchange_Friend;
	private RectTransform panel_Exchange_New_Code;
	private RectTransform panel_GK;
	private Canvas canvas_GUI;
	private Canvas canvas_Loading;
	private HUDManagement hudManagement;

	public void SetCFG(RectTransform exchangeFriend, RectTransform exchangeNewCode, RectTransform gk, Canvas gui, Canvas loading, HUDManagement hud){
		panel_Exchange_Friend = exchangeFriend;
		panel_Exchange_New_Code = exchangeNewCode;
		panel_GK = gk;
		canvas_GUI = gui;
		canvas_Loading = loading;
		hudManagement = hud;
	}

	public void ExchangeFriend(){
		canvas_GUI.gameObject.SetActive(true);
		panel_Exchange_Friend.gameObject.SetActive(true);
		hudManagement.userSettings.InitExchangeCodeFriend();
		Destroy(gameObject);
	}

	public void GoalKeeper(){
		canvas_GUI.gameObject.SetActive(true);
		panel_GK.gameObject.SetActive(true);
		panel_GK.GetComponent<goalkeeper_selection>().Init();
	}
}
