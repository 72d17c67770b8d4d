/*
 * Handles menu settings. Init reads the saved music preference from PlayerPrefs, shows it on a
 * pair of on/off toggles and applies it through SetMusic, which saves the value and switches the
 * music AudioSource on or off. The index-based methods turn a UI index into a GameOptions value
 * for game type, network game style, rival and camera mode, so UI events can pass plain integers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettingsBehaviour : MonoBehaviour {

	public AudioSource audioSource_Music;
	public AudioClip introClip;
	public Toggle Toggle_MusicOn_Settings;
	public Toggle Toggle_MusicOff_Settings;
	
	
	
	//INIT
	public void Init(){
		// A missing "settings_music" key reads as 1, so music starts on by default.
		if(PlayerPrefs.GetInt("settings_music",1)==1){
			Toggle_MusicOn_Settings.isOn = true;
			Toggle_MusicOff_Settings.isOn = false;
			// Only the toggle for the active state is locked, so the other toggle stays clickable.
			Toggle_MusicOn_Settings.interactable = false;
			// SetMusic writes the preference back, so the first run stores 1 even when no key
			// existed.
			SetMusic(true);
		}else{
			Toggle_MusicOn_Settings.isOn = false;
			Toggle_MusicOff_Settings.isOn = true;
			Toggle_MusicOff_Settings.interactable = false;
			SetMusic(false);
		}
	}

	public void SetMusic (bool enable) {
		if(enable){
			PlayerPrefs.SetInt("settings_music",1);
			audioSource_Music.enabled = true;
		}else{
			PlayerPrefs.SetInt("settings_music",0);
			audioSource_Music.enabled = false;
		}
	}

	public void SetGameType (int typeGameIdx) {
		// Indices 0 to 5 map in the listed order; any other value leaves game_to_load unchanged.
		switch(typeGameIdx){
		case 0:GameOptions.game_to_load = Type_Game_To_Load.game;break;
		case 1:GameOptions.game_to_load = Type_Game_To_Load.mental;break;
		case 2:GameOptions.game_to_load = Type_Game_To_Load.power;break;
		case 3:GameOptions.game_to_load = Type_Game_To_Load.precision;break;
		case 4:GameOptions.game_to_load = Type_Game_To_Load.skill;break;
		case 5:GameOptions.game_to_load = Type_Game_To_Load.velocity;break;
		}
	}

	public void SetNetTypeGame (int typeNetGameIdx) {
		// Only 0, 1 and 2 change the style; other values do nothing.
		switch(typeNetGameIdx){
		case 0:GameOptions.SetNetGameStyle(Type_Net_Game_Style.competitive_game);break;
		case 1:GameOptions.SetNetGameStyle(Type_Net_Game_Style.non_competitive_game);break;
		case 2:GameOptions.SetNetGameStyle(Type_Net_Game_Style.private_game);break;
		}
	}
	
	
	
	public void SelectRival (int typeRivalIdx) {
		// Only 0, 1 and 2 set game_mode; other values leave it as it was.
		switch(typeRivalIdx){
		case 0:GameOptions.game_mode = Type_Mode.cpu;break;
		case 1:GameOptions.game_mode = Type_Mode.versus_local;break;
		case 2:GameOptions.game_mode = Type_Mode.versus_net;break;
		}
	}
	
	
	
	
	public void SelectCameraMode (int cameraModeIdx) {
		// 0 selects Normal and 1 selects AR; any other index changes nothing.
		switch(cameraModeIdx){
		case 0: GameOptions.SetCameraMode(Type_Camera.Normal);break;
		case 1: GameOptions.SetCameraMode(Type_Camera.AR);break;
		}
	}
	
}
