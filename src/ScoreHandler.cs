/*
 * Keeps per-player float scores, shows them in UI texts, and at round end chooses between a
 * record-entry screen and the final score table. ShowFinalScore copies the scores to integers by
 * game mode, sets scoresToCheck, and asks the PG_ScoreManager on ScoreRanksSaver whether each
 * score is a record. SubmitButton continues from that state to submit the right player's score. A
 * win or lose sound then follows from comparing the two scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreHandler : MonoBehaviour
{
	/// <summary>
	/// Carries the PG_ScoreManager and Generic_SceneStats components, fetched with GetComponent at
	/// each use, and is the object activated to show record entry.
	/// </summary>
	public GameObject ScoreRanksSaver;
	/// <summary>
	/// Record checks still pending: ShowFinalScore sets 1 for cpu and 2 for versus_local, and each
	/// completed check lowers it; SubmitButton branches on it together with the game mode.
	/// </summary>
	public int scoresToCheck;

	/// <summary>
	/// Length of scores; ShowFinalScore reads scores[0] and scores[1], so it must be at least 2.
	/// </summary>
	public int max_players = 2;

	public bool inverted_score;
	public float[] scores;
	public GameObject final_score_table;
	public GameObject winner;
	public GameObject losser;
	public GameObject mainCanvas;
	public AudioClip sound_win;
	public AudioClip sound_lose;
	public Text[] text_to_update;
	public Text[] text_to_update_v2;

	/// <summary>
	/// Integer copies taken by ShowFinalScore for the record checks and later read by SubmitButton.
	/// </summary>
	int score0;
	int score1;
	// Use this for initialization
	void Awake()
	{
		// Replaces any array set in the inspector, so every score starts at zero.
		scores = new float[max_players];
	}
	
	/// <summary>
	/// Adds score, which may be negative, clamps the total at zero and shows it padded to three
	/// characters. Example: 5 plus 12 shows 017; 3 minus 10 clamps to 0 and shows 000.
	/// </summary>
	public void IncreaseScore(Type_TurnGame_Current_Player player, float score)
	{
		scores[(int)player] += score;
		if(scores[(int)player] < 0)
			scores[(int)player] = 0;
		text_to_update[(int)player].text = scores[(int)player].ToString().PadLeft(3, '0');
	}

	public void SubmitButton()
	{
		// cpu mode has a single check, so player 1's score is submitted and the final table shown.
		if(scoresToCheck == 1 && GameOptions.game_mode == Type_Mode.cpu)
		{
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score0;
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().SubmitScore();
			final_score_table.SetActive(true);
			mainCanvas.SetActive(false);
			
		}
		else if(scoresToCheck == 2 && GameOptions.game_mode == Type_Mode.versus_local)
		{
			// Two pending checks in versus_local means ShowFinalScore found a record for player 1,
			// so that entry is submitted before player 2 is checked.
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score0;
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().SubmitScore();
			final_score_table.SetActive(true);
			mainCanvas.SetActive(false);
			// Lowered to 1 so the next SubmitButton call takes the last branch and submits score1.
			scoresToCheck = 1;
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score1;
			Debug.LogError("Checking player 2 vs player 1 record...");
			// If player 2 also has a record, the entry screen is reset and reopened over the
			// table; otherwise the table shown above stays.
			if(ScoreRanksSaver.GetComponent<PG_ScoreManager>().CheckRecord(ScoreRanksSaver.GetComponent<Generic_SceneStats>().gameName))
			{
				Debug.LogError("New record! (2º player) "+ ScoreRanksSaver.GetComponent<PG_ScoreManager>().score);
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownText.text = score1.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpText.text = score1.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpPlayerText.text = "Jugador 2";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownPlayerText.text = "Jugador 2";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[0] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[1] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[2] = 0;
				ScoreRanksSaver.SetActive(true);
				final_score_table.SetActive(false);
				mainCanvas.SetActive(false);
			}
			else Debug.LogError("No record!");
		}
		else if(scoresToCheck == 1 && GameOptions.game_mode == Type_Mode.versus_local)
		{
			// Reached after player 2's entry, whether it was opened in the branch above or
			// directly by ShowFinalScore.
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score1;
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().SubmitScore();
			final_score_table.SetActive(true);
			mainCanvas.SetActive(false);
		}
	}

	public void ShowFinalScore()
	{
		Debug.LogError("GAME TYPE: "+ GameOptions.game_mode);
		Debug.LogError("FINAL SCORE PLAYER1: "+scores[0]+" FINAL SCORE PLAYER2: "+scores[1]);
		// player1_record and player2_record tell whether player one or player two opened the record
		// screen; the final table is shown only if neither did.
		bool player1_record = false;
		bool player2_record = false;

		switch(GameOptions.game_mode)
		{
		case Type_Mode.cpu:
			// The cast truncates: 12.7 becomes 12.
			score0 = (int)scores[0];
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score0;
			scoresToCheck = 1;
			Debug.LogError("Checking player 1 vs cpu record...");
			if(ScoreRanksSaver.GetComponent<PG_ScoreManager>().CheckRecord(ScoreRanksSaver.GetComponent<Generic_SceneStats>().gameName))
			{ 
				Debug.LogError("New record! "+ ScoreRanksSaver.GetComponent<PG_ScoreManager>().score);
				// Prepares the entry screen: both record labels show the score and player, the
				// three name letters in both rows reset to A, and the character indices to 0.
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownText.text = score0.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpText.text = score0.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpPlayerText.text = "Jugador 1";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownPlayerText.text = "Jugador 1";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[0] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[1] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[2] = 0;
				ScoreRanksSaver.SetActive(true);
				final_score_table.SetActive(false);
				mainCanvas.SetActive(false);
				player1_record = true;
				
			}
			else
			{
				Debug.LogError("No record for player 1!");
				player1_record = false;
			}
			break;
		case Type_Mode.versus_local:
			score0 = (int)scores[0];
			score1 = (int)scores[1];
			scoresToCheck = 2;
			ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score0;
			Debug.LogError("Checking player 1 vs player 2 record...");
			if(ScoreRanksSaver.GetComponent<PG_ScoreManager>().CheckRecord(ScoreRanksSaver.GetComponent<Generic_SceneStats>().gameName))
			{ 
				Debug.LogError("New record! "+ ScoreRanksSaver.GetComponent<PG_ScoreManager>().score);
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownText.text = score0.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpText.text = score0.ToString();
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpPlayerText.text = "Jugador 1";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownPlayerText.text = "Jugador 1";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter2.text = "A";
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[0] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[1] = 0;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[2] = 0;
				ScoreRanksSaver.SetActive(true);
				final_score_table.SetActive(false);
				mainCanvas.SetActive(false);
				player1_record = true;
			}
			else
			{
				Debug.LogError("No record for player 1!");
				player1_record = false;
				// Player 1 has no record, so one check remains and player 2 is checked right away
				// instead of after a submit.
				scoresToCheck = scoresToCheck-1;
				ScoreRanksSaver.GetComponent<PG_ScoreManager>().score = score1;
				Debug.LogError("Checking player 2 vs player 1 record...");
				if(ScoreRanksSaver.GetComponent<PG_ScoreManager>().CheckRecord(ScoreRanksSaver.GetComponent<Generic_SceneStats>().gameName))
				{
					Debug.LogError("New record! (2º player) "+ ScoreRanksSaver.GetComponent<PG_ScoreManager>().score);
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownText.text = score1.ToString();
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpText.text = score1.ToString();
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordUpPlayerText.text = "Jugador 2";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().recordDownPlayerText.text = "Jugador 2";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().firstLetter2.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().secondLetter2.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().thirdLetter2.text = "A";
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[0] = 0;
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[1] = 0;
					ScoreRanksSaver.GetComponent<PG_ScoreManager>().currentCharacterIndex[2] = 0;
					ScoreRanksSaver.SetActive(true);
					final_score_table.SetActive(false);
					mainCanvas.SetActive(false);
					player2_record = true;
				}
				else
				{
					Debug.LogError("No record for player 2!");
					player2_record = false;
				}
			}
			break;
		}

		// Shows the final table only when no entry screen was opened; other modes, such as
		// versus_net, show neither here.
		switch(GameOptions.game_mode)
		{
		case Type_Mode.cpu:
			if(!player1_record)
			{
				mainCanvas.SetActive(false);
				final_score_table.SetActive(true);
			}
			break;
		case Type_Mode.versus_local:
			if(!player1_record && !player2_record)
			{
				mainCanvas.SetActive(false);
				final_score_table.SetActive(true);
			}
			break;
		}
		
		// Copied by index, so text_to_update must be at least as long as text_to_update_v2.
		for (int index = 0; index < text_to_update_v2.Length; index++) {
			text_to_update_v2[index].text = text_to_update[index].text;	
		}
		
		// A tie falls to the else branch: at 10 to 10 the lose sound plays, or the win sound when
		// inverted_score is set.
		if(scores[0] > scores[1])
		{
			if(inverted_score)
			{
				if(sound_lose != null)
					audio.PlayOneShot(sound_lose);
			}
			else
			{
				if(sound_win != null)
					audio.PlayOneShot(sound_win);
			}
		}
		else
		{
			if(inverted_score)
			{
				if(sound_win != null)
					audio.PlayOneShot(sound_win);
			}
			else
			{
				if(sound_lose != null)
					audio.PlayOneShot(sound_lose);
			}
		}
	}
	
	public void Quit()
	{
		// Loads the scene by name, so it must be included in the build settings.
		Application.LoadLevel("main_menu");
	}
}
