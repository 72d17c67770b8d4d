/*
 * Scores a run, checks it against stored records, lets the player enter a three-letter name and
 * saves it. RetrieveAndCalculate adds points from partialTimes, and CheckRecord stores the rank
 * that SubmitScore later saves through operations_cs. The up/down methods cycle each letter
 * through nameCharacters. UpdateRecordsUI fills the table from PlayerPrefs keys named by
 * sceneStats_cs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System.Xml.Serialization;

public class PG_ScoreManager : MonoBehaviour {
    
    public UnityEngine.UI.Text recordUpText, recordDownText, firstLetter, secondLetter,thirdLetter, firstLetter2, secondLetter2,thirdLetter2, recordUpPlayerText, recordDownPlayerText;
    public int score, pointsPerPath = 10, pointsPerTimeUnderMax=1, maxTimeForBonus = 10, rankAchieved;
    public List<int> partialTimes;
    public string name, nameCharacters;
    /// <summary>
    /// Each entry is the current position in nameCharacters for one of the three name letters.
    /// </summary>
    public int[] currentCharacterIndex = new int[3];
    public UnityEngine.UI.Text[] character = new UnityEngine.UI.Text[3];
    public Generic_ScoreOperations operations_cs;
    public Generic_SceneStats sceneStats_cs;
    public bool isTable =true;

    public void OnEnable()
    {
        // The table is refreshed every time this object is enabled, so it reflects any score saved
        // since.
        if (isTable)
        {
            UpdateRecordsUI();
        }

    }

    public void Start()
    {
        InitializeScore();     
    }

    public void InitializeScore()
    {
        // The set has 40 characters: 26 letters, ".!?", the digits 9 down to 0 and a space.
        nameCharacters = (("ABCDEFGHIJKLMNOPQRSTUVWXYZ" + ".!?") + "9876543210") + " ";
    }


    public UnityEngine.UI.Text[] positions, nameText, scoreText;
    private static Dictionary<string, int> cachedScores = null;

    public void UpdateRecordsUI()
    {
        // Rows 0..GetRankedScores()-1 read keys for ranks 1 and up, so positions, nameText and
        // scoreText need at least that many elements; a missing key shows an empty name and 0.
        for (int i = 0; i < sceneStats_cs.GetRankedScores(); i++)
        {

            positions[i].text = (i + 1).ToString();
            nameText[i].text = PlayerPrefs.GetString(sceneStats_cs.returnScoreNameLabel(i + 1));
            scoreText[i].text = PlayerPrefs.GetInt(sceneStats_cs.returnScorePointsLabel(i + 1)).ToString();
            Debug.LogError(positions[i].text + " " + nameText[i].text + " " + scoreText[i].text);
        }
    }

    public void FirstCharacterUp()
    {
        // Up wraps from index 39, the space, to 0, 'A'; the same letter is written to slot 0 and
        // to slot 3.
        currentCharacterIndex[0] += 1;
        if (currentCharacterIndex[0] >= nameCharacters.Length)
        {
            currentCharacterIndex[0] = 0;
        }
        character[0].text = nameCharacters.Substring(currentCharacterIndex[0], 1);
        character[3].text = nameCharacters.Substring(currentCharacterIndex[0], 1);
    }
    public void FirstCharacterDown()
    {
        // Down wraps from index 0 to 39.
        currentCharacterIndex[0] -= 1;
        if (currentCharacterIndex[0] < 0)
        {
            currentCharacterIndex[0] = nameCharacters.Length - 1;
        }
        character[0].text = nameCharacters.Substring(currentCharacterIndex[0], 1);
        character[3].text = nameCharacters.Substring(currentCharacterIndex[0], 1);
    }

    public void SecondtCharacterUp()
    {
        currentCharacterIndex[1] += 1;
        if (currentCharacterIndex[1] >= nameCharacters.Length)
        {
            currentCharacterIndex[1] = 0;
        }
        character[1].text = nameCharacters.Substring(currentCharacterIndex[1], 1);
        character[4].text = nameCharacters.Substring(currentCharacterIndex[1], 1);
    }
    public void SecondCharacterDown()
    {
        currentCharacterIndex[1] -= 1;
        if (currentCharacterIndex[1] < 0)
        {
            currentCharacterIndex[1] = nameCharacters.Length - 1;
        }
        character[1].text = nameCharacters.Substring(currentCharacterIndex[1], 1);
        character[4].text = nameCharacters.Substring(currentCharacterIndex[1], 1);
    }


    public void ThirdCharacterUp()
    {
        currentCharacterIndex[2] += 1;
        if (currentCharacterIndex[2] >= nameCharacters.Length)
        {
            currentCharacterIndex[2] = 0;
        }
        character[2].text = nameCharacters.Substring(currentCharacterIndex[2], 1);
        character[5].text = nameCharacters.Substring(currentCharacterIndex[2], 1);
    }
    public void ThirdCharacterDown()
    {
        currentCharacterIndex[2] -= 1;
        if (currentCharacterIndex[2] < 0)
        {
            currentCharacterIndex[2] = nameCharacters.Length - 1;
        }
        character[2].text = nameCharacters.Substring(currentCharacterIndex[2], 1);
        character[5].text = nameCharacters.Substring(currentCharacterIndex[2], 1);
    }
    public void SubmitScore()
    {
        // The name is taken from the displayed letters; rankAchieved must already have been set by
        // CheckRecord.
        name = character[0].text + character[1].text + character[2].text;
        operations_cs.SaveScore(score, name, rankAchieved);
        Debug.LogError("Submited score: " + rankAchieved + " " + name + " " + score);
        this.gameObject.SetActive(false);
    }

    public void ClearData()
    {
        // ClearData is needed between runs, because RetrieveAndCalculate adds to score instead of
        // replacing it.
        partialTimes.Clear();
        score = 0;
    }

    public void RetrieveAndCalculate()
    {
        int i;
        // Each partial time earns pointsPerPath, plus pointsPerTimeUnderMax for each unit under
        // maxTimeForBonus; with the defaults, times [4, 12] add (10+6)+10 = 26.
        for (i = 0; i < partialTimes.Count; i++)
        {
            if (partialTimes[i] < maxTimeForBonus)
            {
                score += pointsPerTimeUnderMax * (maxTimeForBonus - partialTimes[i]);
            }
            score += pointsPerPath;
        }
    }



    public bool CheckRecord(string gamename)
    {
        // "Powershooter" is ranked with CheckLowScore and every other name with CheckHighScore; a
        // rank of 0 means no place and returns false.
        switch (gamename)
        {
            case "Powershooter":
                Debug.LogError("Checking record low: " + score);
                rankAchieved = operations_cs.CheckLowScore(score);
                if (rankAchieved == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

                
            default:
                 Debug.LogError("Checking record high: " + score);
                rankAchieved = operations_cs.CheckHighScore(score);
                if(rankAchieved == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
        }
    }

}
