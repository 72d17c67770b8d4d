/*
 * Accumulates play time per game configuration in PlayerPrefs. StartCountTime records the start
 * time and picks a Type_Game_Time key, and UpdateGameTime adds the elapsed whole seconds under
 * that key's name.
 */
using UnityEngine;

public static class Spend_Time{
	
	
	private static Type_Game_Time game_Play;
	private static float initial_Time;
	
	
	public static void StartCountTime(){
		initial_Time = Time.time;
		
		int i =0;
		// The key index is (game-1)*10 + camera*5 + mode, plus the net style only for versus_net;
		// game 2, camera 1 and mode 3 give 18.
		i += ((int)GameOptions.GetGameToLoad() - 1) * 10;//GAME
		i += (int)GameOptions.GetCameraMode() * 5;//CAMERA
		i += (int)GameOptions.GetGameMode();//GAME MODE
		if(GameOptions.GetGameMode() == Type_Mode.versus_net){
			i += (int)GameOptions.net_game_style;//NET GAME STYLE
		}
		game_Play = (Type_Game_Time)i;
		
		
		Debug.LogWarning(game_Play.ToString() + " Ini time: " + initial_Time.ToString());
	}
	
	public static void UpdateGameTime(){
		// Fractions of a second are truncated, and calling this twice without a new StartCountTime
		// counts from the same start again.
		int game_Time = PlayerPrefs.GetInt(game_Play.ToString()) + (int)(Time.time - initial_Time);
		PlayerPrefs.SetInt(game_Play.ToString(),game_Time);
		Debug.LogWarning(game_Play.ToString() + " Result time: " + game_Time.ToString());
	}
}
