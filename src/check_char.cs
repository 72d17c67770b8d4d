/*
 * Chooses the gallery or exchange menu prefab and opens it in place of main_prefab. When a
 * character change is pending, it may first ask the SoapService found by tag "Soap" to check that
 * change. Start registers this object for the service's callbacks, and the failure,
 * failure-of-connection and success callbacks all open the menu chosen earlier.
 */
using System;
using UnityEngine;

public class check_char : MonoBehaviour, I_SoapEvent{
	public AudioClip sound;
	public GameObject gallery_menu_prefab;
	public GameObject exchange_menu_prefab;
	public GameObject main_prefab;
	
	public SoapService soap_Service_Script;
	
	private GameObject new_menu;
	
	
	public void SoapMessage(int msgIdx){
	}
	public void SoapMessage(string msg, bool hide){
	}
	
	void Start(){
		soap_Service_Script = GameObject.FindGameObjectWithTag("Soap").GetComponent<SoapService>();
		soap_Service_Script.NotifyMe(this);

	}
	public void LoadMenu_CheckChars(bool is_Gallery_Button){
		if(is_Gallery_Button){
			new_menu = gallery_menu_prefab;
		} else {
			new_menu = exchange_menu_prefab;
		}
		
		AudioHandler.PlaySound(Type_Audio.fxs, sound, false);
		
		Debug.LogError(GameOptions.GetPendingConfirmChangeChar());
		
		if(GameOptions.GetPendingConfirmChangeChar()){
			
			// This is the number of minutes until the stored change time, truncated; 0.9 minute
			// left gives 0 and takes the expired branch.
			int diff = (int) (GameOptions.GetDateTimeChangeChar() - DateTime.UtcNow).TotalMinutes;
			Debug.LogError("min: " + diff.ToString());
			
			if(diff > 0){
				// With diff 5 and 12 stored calls, the count drops to 5, is saved to num_calls and
				// a check is requested; with diff 30, the menu opens directly.
				if(diff < GameOptions.GetNumberOfCalls() ){
					GameOptions.SetNumberOfCalls(diff);
					PlayerPrefs.SetInt("num_calls",diff);
					soap_Service_Script.CodeCheckChange();
				} else {
					LoadMenu();
				}
				
			} else{
				GameOptions.SetNumberOfCalls(0);
				PlayerPrefs.SetInt("num_calls",0);
				soap_Service_Script.CodeCheckChange();
			}
			
		} else {
			
			LoadMenu();
			
		}
	}
	
	/// <summary>
	/// These callbacks use new_menu, so LoadMenu_CheckChars must have set it first.
	/// </summary>
	public void FailedConnection(){LoadMenu();}
	public void Failed(){LoadMenu();}
	public void SuccessfulConnection(){LoadMenu();}
	
	private void LoadMenu(){
		Instantiate(new_menu);
		Destroy(main_prefab);
	}
}
