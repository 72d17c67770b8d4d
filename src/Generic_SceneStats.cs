/*
 * Holds the current game, mode, difficulty, level, player profile and leaderboard length, and
 * builds from them the PlayerPrefs keys for each leaderboard slot, so each combination of these
 * values reads and writes its own table.
 */
using UnityEngine;

public class Generic_SceneStats : MonoBehaviour {

	public string gameName = "game";
	public string gameMode = "mode";
	public string gameDifficulty = "normal";
	public string levelName = "0";
	public string playerProfile = "default";
	public int rankedScores = 5;
	

	public void SetGameName(string _name){
		gameName = _name;
	}

	public void SetGameMode(string _mode){
		gameMode = _mode;
	}

	public void SetGameDifficulty(string _difficulty){
		gameDifficulty = _difficulty;
	}

	public void SetLevelName(string _level){
		levelName = _level;
	}

	public void SetPlayerProfile(string _profile){
		playerProfile = _profile;
	}

	public void SetRankedScores(int _ranks){
		rankedScores = _ranks;
	}

	public string GetGameName(){
		return gameName;
	}
	public string GetGameMode(){
		return gameMode;
	}
	public string GetGameDifficulty(){
		return gameDifficulty;
	}
	public string GetLevelName(){
		return levelName;
	}
	public string GetPlayerProfile(){
		return playerProfile;
	}
	public int GetRankedScores(){
		return rankedScores;
	}

	/// <summary>
	/// The five fields are joined by underscores, then a suffix and the rank: with the defaults,
	/// rank 3 gives "game_mode_normal_0_default_points_3", and the name key differs only by
	/// "_score_".
	/// </summary>
	public string returnScorePointsLabel(int _score){
		return gameName + "_" + gameMode + "_" + gameDifficulty + "_" + levelName + "_" + playerProfile + "_points_" + _score.ToString();
	}
	public string returnScoreNameLabel(int _score){
		return gameName + "_" + gameMode + "_" + gameDifficulty + "_" + levelName + "_" + playerProfile + "_score_" + _score.ToString();
	}
}
