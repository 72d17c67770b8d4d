/*
 * Builds a ring of character buttons on a rotator and lets one or two players pick characters from
 * it. Start places the buttons and dims locked ones. Update bends the ring's height, spins it on
 * horizontal drags, and turns a click without a drag into a pick that shows the big model, names
 * and stat pentagon. SelectPlayer confirms a pick and advances select_Players, which Update
 * watches before handing off through GoToNextScreen. Start must run before Update, because Update
 * reads the buttons array that Start fills.
 */
using UnityEngine;

using UnityEngine.UI;
using Vuforia;

public class chars_carrousel : MonoBehaviour
{
    /// <summary>
    /// Scene name chosen in GoToNextScreen and read later by LoadScene when the Invoke delay ends.
    /// </summary>
    string sceneToLoad;

    public GameObject prefab_root;
    public GameObject previous_screen_PC;
    public GameObject previous_screen_Mobile;
	public GameObject goalkeeper_selection;
	
	public AudioClip sound_selected;
	public AudioClip sound_back;
    public float localScaleBox;
	
	public Transform rotator;
	
	public GameObject button_prefab;
	public GameObject[] icon_prefab;
    public GameObject[] big_prefab;

    public string[] character_names;
	public Material[] locked_renders;
    public string[] character_names_to_show;
    public string[] character_fmnames_to_show;

    /// <summary>
    /// Ring size; Start indexes icon_prefab and character_names by every slot, so both must hold at
    /// least this many entries.
    /// </summary>
    public int items = 32;
	public float z_distance;
	public float z_distance_icon;
	
	private float displacement_to_rotation;
	public float rotation_per_screen_slide;
	
	public AnimationCurve height;
	
	private float step;
	private float last_mouse_position;
	public float min_xdist_to_drag = 8f;
	
	private GameObject[] buttons;
	private GameObject player_1_draw;
	private GameObject player_2_draw;
	
	private float initial_mouse_position_x;
	private bool drag;
	
	private RaycastHit hit;
	private int current_player;
    /// <summary>
    /// 0 while player 1 chooses, 1 once player 1 is confirmed, 2 once both are; reaching 2 ends the
    /// screen.
    /// </summary>
    private int select_Players;
    /// <summary>
    /// Stays true until the first valid pick, so that pick is the only one that shows the select
    /// button and hides the first shadow.
    /// </summary>
    private bool active_Button;

    public Text player1_fmname;
    public Text player1_name;
    public Text player2_fmname;
    public Text player2_name;
    public Text text_Select_Char;
    
    public GameObject text_SC;
    public GameObject text_SP;

    public GameObject button_Select;

    public GameObject char_Shadow_1;
    public GameObject char_Shadow_2;

    public draw_char_line pentagon_p1;
	public draw_char_line pentagon_p2;

    public Transform player1_big_draw_position;
    public Transform player2_big_draw_position;

    public RectTransform rt_Button_P1;
    public RectTransform rt_Name_P1;
    public GameObject pentagono_P1;
    public GameObject pentagono_P1_2;
    public GameObject pentagono_P2;
    public GameObject pentagono_P2_2;
    public GameObject p1_Character_Center;

    /// <summary>
    /// Per-character stats indexed like the buttons; draw_char_line divides each by 5, so a 5
    /// reaches the pentagon's outer pointer.
    /// </summary>
    public int[] power;
	public int[] velocity;
	public int[] skill;
	public int[] precision;
    public int[] mental;

	public CharSelectorGUI charSelectorGUI;
	
	void Start()
	{      
        
        select_Players = 0;
        active_Button = true;
        button_Select.SetActive(false);
        Color color = new Color(1,1,1,0.5f);
        // Network versus and the mental game have a single chooser here, so player 1's widgets
        // move to the centre and player 2's pentagon, shadow and prompt texts are hidden.
        if(GameOptions.GetGameMode() == Type_Mode.versus_net || GameOptions.game_to_load == Type_Game_To_Load.mental)
        {
            player1_name.alignment = TextAnchor.MiddleCenter;
            pentagono_P1.transform.position = new Vector3(-6.1795f, 10.43f, pentagono_P1.transform.position.z);
            pentagono_P1_2.transform.position = new Vector3(-6.15f, 10.43f, pentagono_P1_2.transform.position.z);
            pentagono_P2.SetActive(false);
            pentagono_P2_2.SetActive(false);
            p1_Character_Center.transform.position = new Vector3(0f, 9.06f, 4.765f);

            rt_Button_P1.anchoredPosition = new Vector2(165, 80);
            rt_Name_P1.anchoredPosition = new Vector2(-180, 100);

            char_Shadow_2.SetActive(false);
            text_SC.SetActive(false);
            text_SP.SetActive(false);
            char_Shadow_1.transform.localScale = Vector3.one * 2f;
        }
		// Angle between neighbouring buttons; with 32 items each step is 11.25 degrees.
		step = 360f / items;
		buttons = new GameObject[items];
		for (int i = 0; i < items; i++)
		{
			GameObject item = Instantiate(button_prefab) as GameObject;
			GameObject item_icon = Instantiate(icon_prefab[i]) as GameObject;
			item.transform.parent = rotator;
			item.transform.localPosition = Vector3.zero;
			item.transform.PositionZ(z_distance);
			
			char_button_data cbd = item.AddComponent<char_button_data>();
			cbd.SetData(character_names[i], i);
			
			item_icon.transform.parent = item.transform;
			item_icon.transform.localPosition = Vector3.zero;
			item_icon.transform.PositionZ(z_distance + z_distance_icon);

			if(UpdateCharStatus.CheckCharacterAvailable(i) == 0)
                item_icon.renderer.material.color = color;

            buttons[i] = item;
			// The rotator turns one step after each button, so each button is placed under a
			// different rotator orientation; after all items it has turned 32 times 11.25, which
			// is 360 degrees, and is back at its start.
			rotator.Rotate(Vector3.up * step);
            item.transform.localScale = Vector3.one * localScaleBox;
 		}
		// Degrees of ring rotation per pixel, taken from Screen.width at start; 180 over a 1080
		// pixel width gives about 0.167 degrees per pixel.
		displacement_to_rotation = rotation_per_screen_slide / Screen.width;
    }
	
	void Update()
	{
		for (int i = 0; i < items; i++)
		{
			// Each button's local height follows the curve sampled at its world yaw as a 0 to 1
			// fraction, so a button at 90 degrees uses the curve at 0.25.
			buttons[i].transform.localPosition = new Vector3(buttons[i].transform.localPosition.x, height.Evaluate(buttons[i].transform.eulerAngles.y / 360f), buttons[i].transform.localPosition.z);
		}
		
		// A press only records where it started; nothing rotates until the pointer has moved more
		// than min_xdist_to_drag pixels.
		if (Input.GetMouseButtonDown(0))
		{
			initial_mouse_position_x = Input.mousePosition.x;
		}
		else if (Input.GetMouseButton(0))
		{
			if (drag)
			{
				// Rotation uses the change since the previous frame, not since the press, so the
				// ring tracks the pointer.
				rotator.Rotate(-Vector3.up * (Input.mousePosition.x - last_mouse_position) * displacement_to_rotation);
				last_mouse_position = Input.mousePosition.x;
			}
			else if (Mathf.Abs(initial_mouse_position_x - Input.mousePosition.x) > min_xdist_to_drag)
			{
				// Starting from the current x avoids a jump by the threshold distance when
				// dragging begins.
				last_mouse_position = Input.mousePosition.x;
				drag = true;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// raycast!
			if (!drag && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
                // Only a release that never became a drag counts as a click, so swiping the ring
                // never selects anything; a collider named BACK leaves the screen.
                if (hit.collider.name == "BACK")
                {
					AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
                    GoBack();
                }
				else if (UpdateCharStatus.CheckCharacterAvailable(hit.collider.gameObject.GetComponent<char_button_data>().index) >= 1)
				{
					audio.PlayOneShot(sound_selected);
                    if (active_Button) {
                        button_Select.SetActive(true);
                        active_Button = false;
                        char_Shadow_1.SetActive(false);
                    }
                    // Until player 1 confirms, each new tap replaces player 1's model, name and
                    // pentagon, so the pick can change freely before SelectPlayer.
                    if (select_Players == 0)
					{
						
						GameOptions.SetPlayer1Name(hit.collider.gameObject.GetComponent<char_button_data>().name_char);

						if(player_1_draw != null)
							Destroy(player_1_draw);
						
						player_1_draw = Instantiate(big_prefab[hit.collider.gameObject.GetComponent<char_button_data>().index]) as GameObject;
						player_1_draw.transform.position = player1_big_draw_position.position;
						player_1_draw.transform.parent = prefab_root.transform;

                        int press_index = hit.collider.gameObject.GetComponent<char_button_data>().index;
                        pentagon_p1.UpdateCoords(power[press_index], velocity[press_index], skill[press_index], precision[press_index], mental[press_index]);
                        if (GameOptions.GetGameMode() != Type_Mode.versus_net && GameOptions.game_to_load != Type_Game_To_Load.mental)
                        {
                            player1_name.text = character_names_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                            player1_fmname.text = character_fmnames_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                        }
                        else
                        {
                            // In the single-chooser layout the model is drawn 30 percent larger,
                            // and first and family name share one text.
                            player_1_draw.transform.localScale *= 1.3f;
                            player1_name.text = character_names_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index] + " " + 
                                             character_fmnames_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                        }
                    }
					else if (select_Players == 1)
					{                        
                        // Hiding the second shadow is the condition SelectPlayer checks before
                        // confirming player 2.
                        char_Shadow_2.SetActive(false); // textura sombra
						GameOptions.SetPlayer2Name(hit.collider.gameObject.GetComponent<char_button_data>().name_char);
						
						if(player_2_draw != null)
							Destroy(player_2_draw);
						
						player_2_draw = Instantiate(big_prefab[hit.collider.gameObject.GetComponent<char_button_data>().index]) as GameObject;
						player_2_draw.transform.position = player2_big_draw_position.position;
						player_2_draw.transform.parent = prefab_root.transform;
						player_2_draw.transform.localScale = new Vector3(-player_2_draw.transform.localScale.x, player_2_draw.transform.localScale.y, player_2_draw.transform.localScale.z);
						player2_name.text = character_names_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                        player2_fmname.text = character_fmnames_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                        int index_player_2 = hit.collider.gameObject.GetComponent<char_button_data>().index;
                        pentagon_p2.UpdateCoords(power[index_player_2], velocity[index_player_2], skill[index_player_2], precision[index_player_2], mental[index_player_2]);

                    }
				}
				else
				{
					
					// Tapping a locked character only plays the back sound.
					audio.PlayOneShot(sound_back);
				}
			}
			// Reset on every release, so the next press starts as a possible click.
			drag = false;
			
			// With a single chooser, the first release after player 1 is confirmed moves on
			// without waiting for a second pick.
			if (select_Players == 1)
			{
                if (GameOptions.game_to_load == Type_Game_To_Load.mental || GameOptions.GetGameMode() == Type_Mode.versus_net)
                {
                    GoToNextScreen();
                    this.enabled = false;
                }
			}
		}
		
		// Disabling the component stops Update, so the hand-off runs once.
		if (select_Players >= 2)
		{
			GoToNextScreen();
			this.enabled = false;
		}
	}
	
	public void GoBack()
	{
        Instantiate(previous_screen_Mobile);
		Destroy(prefab_root);
	}
	public void GoToNextScreen()
	{
		audio.PlayOneShot(sound_selected);
		
        // Routes by game_to_load: goalkeeper modes open the goalkeeper selection and destroy
        // prefab_root, shooting modes set a scene name and load it 1.5 seconds later, and other
        // values do nothing.
        switch(GameOptions.game_to_load) 
		{
			// GOALKEEPER SELECTION
			case Type_Game_To_Load.mental: 
            case Type_Game_To_Load.game:
                charSelectorGUI.GoalKeeper();
					Destroy(prefab_root);
				break;
			
			case Type_Game_To_Load.power:
                    sceneToLoad = "GAME_POWERSHOOTER";
				// Invoke finds LoadScene by name, so renaming that method breaks every scene
				// switch here.
				Invoke("LoadScene", 1.5f);
				break;
			
			case Type_Game_To_Load.precision:
                    sceneToLoad = "GAME_SHARPSHOOTER";
				Invoke("LoadScene", 1.5f);
				break;
			
			case Type_Game_To_Load.skill:
                    sceneToLoad = "GAME_SKILL";
				Invoke("LoadScene", 1.5f);
				break;

			case Type_Game_To_Load.velocity:
                    sceneToLoad = "GAME_VELOCITY";
				Invoke("LoadScene", 1.5f);
				break;

			default:
				break;
		}
	}

    public void LoadScene()
    {
        Application.LoadLevel(sceneToLoad);
    }

      /// <summary>
      /// Each call confirms at most one player, and only once that player has a pick showing,
      /// because only a valid pick hides the matching shadow; the prompt then shows 2 for the
      /// second chooser.
      /// </summary>
      public void SelectPlayer() {
          if (select_Players == 0 && !char_Shadow_1.activeSelf) {
              audio.PlayOneShot(sound_selected);
			select_Players++;
			text_Select_Char.text = "2";
          } else if (select_Players == 1 && !char_Shadow_2.activeSelf) {
			select_Players++;
              audio.PlayOneShot(sound_selected);
		}
	}
}
