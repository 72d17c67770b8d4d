/*
 * Keeps a fixed-length leaderboard in PlayerPrefs, with rank 1 at the top and one points key and
 * one name key per rank, using the keys Generic_SceneStats builds. The initializers seed empty
 * slots. CheckHighScore or CheckLowScore finds the rank a score reaches, and SaveScore then shifts
 * lower entries down and writes it there. sceneStats_cs must be assigned before any call.
 */
using UnityEngine;


public class Generic_ScoreOperations : MonoBehaviour {

	public Generic_SceneStats sceneStats_cs;


	public void InitializePlayerPrefs(){

		int totRanks = sceneStats_cs.GetRankedScores();
		Debug.Log("NUMBER OF RANK ENTRIES: " + totRanks);
		// Walks up from the last rank and stops at the first slot that already has a name, so only
		// a trailing run of empty slots is filled with "???".
		for(int r = totRanks; (r > 0); r--){
			if(PlayerPrefs.GetString(sceneStats_cs.returnScoreNameLabel(r), string.Empty) == string.Empty){
				PlayerPrefs.SetString(sceneStats_cs.returnScoreNameLabel(r), "???");
				Debug.Log("NAME " + r + " WAS EMPTY");
			}
			else{
				break;
			}
		}		
	}
	public void InitializePlayerPrefs(int[] initialPoints, string[] initialNames){

		int totRanks = sceneStats_cs.GetRankedScores();
		Debug.Log("NUMBER OF RANK ENTRIES: " + totRanks);

		for(int r = totRanks; (r > 0); r--){
			// A slot holding 0 points counts as empty here. Both arrays are read at r-1, so each
			// needs at least GetRankedScores() entries.
			if(PlayerPrefs.GetInt(sceneStats_cs.returnScorePointsLabel(r), 0) == 0){
				Debug.Log("SCORE " + r + " WAS EMPTY");
				PlayerPrefs.SetInt(sceneStats_cs.returnScorePointsLabel(r), initialPoints[r-1]);
			}
			else{
				break;
			}
		}
		for(int r = totRanks; (r > 0); r--){
			if(PlayerPrefs.GetString(sceneStats_cs.returnScoreNameLabel(r), string.Empty) == string.Empty){
				Debug.Log("NAME " + r + " WAS EMPTY");
				PlayerPrefs.SetString(sceneStats_cs.returnScoreNameLabel(r), initialNames[r-1]);
			}
			else{
				break;
			}
		}		
	}

	public int CheckLowScore(int _score){
		int totRanks = sceneStats_cs.GetRankedScores();
		int _rankAchieved = 0;

		for(int r = totRanks; (r > 0); r--){
			if(_score < PlayerPrefs.GetInt(sceneStats_cs.returnScorePointsLabel(r))){
				_rankAchieved = r;
			}
			else{
				break;
			}
		}
		return _rankAchieved;
	}

	public int CheckHighScore(int _score){
		int totRanks = sceneStats_cs.GetRankedScores();
		int _rankAchieved = 0;

		// The table is taken as best-first. With stored 100,80,60,40,20 and a score of 70, ranks
		// 5, 4 and 3 are beaten, rank 2 (80) stops the loop, and 3 is returned. A return of 0
		// means no rank was reached. CheckLowScore mirrors this for tables where lower is better.
		for(int r = totRanks; (r > 0); r--){
			if(_score > PlayerPrefs.GetInt(sceneStats_cs.returnScorePointsLabel(r))){
				_rankAchieved = r;
			}
			else{
				break;
			}
		}
		return _rankAchieved;
	}

	public void SaveScore(int _score, string _name, int _rankAchieved){
		int totRanks = sceneStats_cs.GetRankedScores();

		// Copies each entry one slot down, from the bottom up, so the old last entry drops off.
		// For rank 3 of 5: 4 moves to 5, then 3 moves to 4, and the new score overwrites 3.
		for(int r = totRanks; (r > _rankAchieved); r--){
			PlayerPrefs.SetInt(sceneStats_cs.returnScorePointsLabel(r), PlayerPrefs.GetInt(sceneStats_cs.returnScorePointsLabel(r-1)));
			PlayerPrefs.SetString(sceneStats_cs.returnScoreNameLabel(r), PlayerPrefs.GetString(sceneStats_cs.returnScoreNameLabel(r-1)));
		}

		PlayerPrefs.SetInt(sceneStats_cs.returnScorePointsLabel(_rankAchieved), _score);
		PlayerPrefs.SetString(sceneStats_cs.returnScoreNameLabel(_rankAchieved), _name);
	}

}
