/*
 * Lets players pick one of three goalkeepers and then loads the matching game scene. Init resets
 * to the first pick, hides the bubbles and dims every entry to half alpha. SelectPlayer highlights
 * the chosen keeper, enlarged and moved into the highlight containers, and SaveGK stores its level
 * name in GameOptions and may start a delayed scene load. In the mental game two keepers are
 * picked in turn, tracked by current_character, except over network versus, where the first pick
 * loads; other games load the free-kick scene after one pick.
 */
using UnityEngine;

using UnityEngine.UI;
using Vuforia;

public class goalkeeper_selection : MonoBehaviour 
{
   
	public GameObject prefab_root;
    public GameObject char_selection;
	
	public AudioClip sound_selected;
	public AudioClip sound_back;
    
    string character_1_selection;
    /// <summary>
    /// Number of keepers already saved: 0 before the first pick, 1 after it in the mental game.
    /// </summary>
    int current_character;
    
    /// <summary>
    /// Entries 0 to 2 mark the first chooser's pick, and entries 3 to 5 the second's.
    /// </summary>
    public GameObject[] bubble_GK;
    /// <summary>
    /// Entries 0 to 2 are the keepers' home slots, and 3 and 4 are the layers a highlighted
    /// background and keeper move into.
    /// </summary>
    public GameObject[] containers;

    public RectTransform[] goalkeepers;
    public RectTransform[] backgrounds_GK;
    
    public CanvasRenderer[] gk_Canvas;
    public CanvasRenderer[] bg_Canvas;

    private int GK_Select;

    public Canvas canvas_Loading;

    // Use this for initialization
    public void Init () {
        current_character = 0;

        foreach (GameObject gk in bubble_GK)  {
            gk.SetActive(false);
        }

        for(int i = 0 ; i < gk_Canvas.Length; i++) {
            gk_Canvas[i].SetAlpha(0.5f);
            bg_Canvas[i].SetAlpha(0.5f);
        }
    }
	
	/// <summary>
	/// First pick: the keeper is shown at 1.3 times size in the highlight layers at full alpha,
	/// then saved, and RestartAspect puts it back one second later.
	/// </summary>
	public void SelectPlayer(int gk) {
        GK_Select = gk;
        if (current_character == 0) {
		    AudioHandler.PlaySound(Type_Audio.fxs, sound_selected, false);
            bubble_GK[GK_Select].SetActive(true);
            backgrounds_GK[GK_Select].localScale = Vector3.one * 1.3f;
            goalkeepers[GK_Select].localScale = Vector3.one * 1.3f;
            backgrounds_GK[GK_Select].parent = containers[3].transform;
            goalkeepers[GK_Select].parent = containers[4].transform;
            gk_Canvas[GK_Select].SetAlpha(1f);
            bg_Canvas[GK_Select].SetAlpha(1f);
            SaveGK();
            Invoke("RestartAspect",1f);

		}
        else if (current_character == 1 && GameOptions.GetGameToLoad() == Type_Game_To_Load.mental) {
            AudioHandler.PlaySound(Type_Audio.fxs, sound_selected, false);
            bubble_GK[3 + GK_Select].SetActive(true);
            backgrounds_GK[GK_Select].localScale = Vector3.one * 1.3f;
            backgrounds_GK[GK_Select].parent = containers[3].transform;
            goalkeepers[GK_Select].localScale = Vector3.one * 1.3f;
            goalkeepers[GK_Select].parent = containers[4].transform;
            gk_Canvas[GK_Select].SetAlpha(1f);
            bg_Canvas[GK_Select].SetAlpha(1f);
            SaveGK();
        }
	}

    /// <summary>
    /// Steps back one pick and hides the given bubble, using the bubble layout from SelectPlayer.
    /// </summary>
    public void CancelPlayer(int bubble) {
            current_character--;
            bubble_GK[bubble].SetActive(false);
    }

    public void Back() {
		AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
		gameObject.SetActive(false);
	}

    /// <summary>
    /// Undoes SelectPlayer's highlight: normal size, back in the keeper's own container, half
    /// alpha.
    /// </summary>
    private void RestartAspect() {
        backgrounds_GK[GK_Select].localScale = Vector3.one;
        goalkeepers[GK_Select].localScale = Vector3.one;
        backgrounds_GK[GK_Select].parent = containers[GK_Select].transform;
        goalkeepers[GK_Select].parent = containers[GK_Select].transform;
        gk_Canvas[GK_Select].SetAlpha(0.5f);
        bg_Canvas[GK_Select].SetAlpha(0.5f);
    }

    /// <summary>
    /// Maps GK_Select 0, 1 and 2 to GoalKeeperLevel1, 2 and 3; any other value saves nothing.
    /// </summary>
    void SaveGK() {
        switch (GK_Select) {
        case 0:
            // In the mental game off the network, picking keeper 0 first stores it as keeper 1 and
            // waits; the next pick is stored as keeper 2, shows the loading canvas and loads
            // GAME_GOALKEEPER after 1.5 seconds.
            if (GameOptions.GetGameToLoad() == Type_Game_To_Load.mental) {
                if (current_character == 0) {
                    GameOptions.SetGK1Name("GoalKeeperLevel1");
                    current_character++;
                    if (GameOptions.game_mode == Type_Mode.versus_net) {
                        this.enabled = false;
                        canvas_Loading.gameObject.SetActive(true);
                        Invoke("LoadGoalKeeperGame", 1.5f);
                    }
                }
                else {
                    current_character++;
                    GameOptions.SetGK2Name("GoalKeeperLevel1");
                    canvas_Loading.gameObject.SetActive(true);
                    Invoke("LoadGoalKeeperGame", 1.5f);
                    this.enabled = false;
                }
            }

            else {
                // Outside the mental game one keeper is enough: the free-kick scene loads after 1
                // second here and after 1.5 seconds in the other cases.
                GameOptions.SetGK1Name("GoalKeeperLevel1");
                canvas_Loading.gameObject.SetActive(true);
                Invoke("LoadFreeKickGame", 1f);
                this.enabled = false;

            }
            break;
        case 1:
            if (GameOptions.GetGameToLoad() == Type_Game_To_Load.mental) {
                if (current_character == 0) {
                    GameOptions.SetGK1Name("GoalKeeperLevel2");
                    current_character++;
                    if (GameOptions.game_mode == Type_Mode.versus_net) {
                        this.enabled = false;
                        canvas_Loading.gameObject.SetActive(true);
                        Invoke("LoadGoalKeeperGame", 1.5f);
                    }
                }
                else {
                    current_character++;
                    GameOptions.SetGK2Name("GoalKeeperLevel2");
                    canvas_Loading.gameObject.SetActive(true);
                    Invoke("LoadGoalKeeperGame", 1.5f);
                    this.enabled = false;
                }
            }

            else {
                GameOptions.SetGK1Name("GoalKeeperLevel2");
                canvas_Loading.gameObject.SetActive(true);
                Invoke("LoadFreeKickGame", 1.5f);
                this.enabled = false;

            }
            break;

        case 2:
            if (GameOptions.GetGameToLoad() == Type_Game_To_Load.mental) {
                if (current_character == 0) {
                    GameOptions.SetGK1Name("GoalKeeperLevel3");
                    current_character++;
                    if (GameOptions.game_mode == Type_Mode.versus_net) {
                        this.enabled = false;
                        canvas_Loading.gameObject.SetActive(true);
                        Invoke("LoadGoalKeeperGame", 1.5f);
                    }
                }
                else {
                    current_character++;
                    GameOptions.SetGK2Name("GoalKeeperLevel3");
                    canvas_Loading.gameObject.SetActive(true);
                    Invoke("LoadGoalKeeperGame", 1.5f);
                    this.enabled = false;
                }
            }

            else {
                current_character++;
                GameOptions.SetGK1Name("GoalKeeperLevel3");
                canvas_Loading.gameObject.SetActive(true);
                Invoke("LoadFreeKickGame", 1.5f);
                this.enabled = false;

            }
            break;
        }
    }
    /// <summary>
    /// Called by name through Invoke, so these method names must match the strings in SaveGK.
    /// </summary>
    void LoadGoalKeeperGame()
    {
        Application.LoadLevel("GAME_GOALKEEPER");
    }

    void LoadFreeKickGame()
    {
        Application.LoadLevel("GAME_FREEKICK");
    }
	
}
