/*
 * Holds app-wide settings as static fields backed by PlayerPrefs. LoadData reads them with
 * defaults language 0, quality 2 and sound 0. Every mutator except PlayScene and PauseScene saves
 * all three at once, while scene_status stays in memory only. The Next methods cycle values by
 * modulo, so each counter must stay above zero.
 */
using UnityEngine;

public static class app_configuration {

	public static int language;
	public static Type_Quality quality;
	public static Type_Sound_Status sound_status;
	public static Type_Scene_Status scene_status;

	/// <summary>
	/// Not among the saved keys, so it returns to 1 when static state is reset unless
	/// SetAvailableLanguages runs again.
	/// </summary>
	private static int available_languajes = 1;
	private static int available_qualities = 3;

	//Carga inicial para iniciar la app
	public static void LoadData(){

		language = PlayerPrefs.GetInt ("language", 0);
		quality = (Type_Quality)PlayerPrefs.GetInt ("quality", 2);
		sound_status = (Type_Sound_Status)PlayerPrefs.GetInt ("sound_status", 0);
	}

	public static void SaveData(){

		PlayerPrefs.SetInt ("language", language);
		PlayerPrefs.SetInt ("quality", (int)quality);
		PlayerPrefs.SetInt ("sound_status", (int)sound_status);

		PlayerPrefs.Save ();
	}
		
	public static void PlayScene(){
		scene_status = Type_Scene_Status.play;
	}

	public static void PauseScene(){
		scene_status = Type_Scene_Status.pause;
	}

	public static void NextLanguage(){
		
		// With the default count of 1 this always gives 0; with 3 languages, 2 wraps to 0.
		language = (language + 1)% available_languajes;

		SaveData ();
	}

	public static void SetLanguage(int lan){
		
		language = lan;

		SaveData ();
	}

	public static void SetAvailableLanguages(int lnumber){

		available_languajes = lnumber;
		
		SaveData ();
	}
		
	public static void NextSoundState(){

		// Toggles between values 0 and 1: 0 gives 1, 1 gives 0.
		sound_status = (Type_Sound_Status) (((int)sound_status + 1) % 2);
		
		SaveData ();
	}

	public static void NextQuality(){

		//Máximo 3 estados
		quality = (Type_Quality) (((int)quality + 1) % available_qualities);

		SaveData ();
	}
}
