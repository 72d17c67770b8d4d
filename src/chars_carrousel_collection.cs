/*
 * Shows the collected characters on a spinning ring whose height follows a curve; drags rotate it
 * and clicks without a drag pick a character. Each button gets an xN count label when a label
 * prefab is set, and locked characters are dimmed. Picking an available character replaces the big
 * model, shield, name and country, reveals the AR, 3D and exchange buttons, and records the pick
 * in GameOptions through GetCharSelected. Colliders named BACK, 3D and AR swap this screen for
 * another prefab.
 */
using UnityEngine;

using UnityEngine.UI;
using Vuforia;

public class chars_carrousel_collection : MonoBehaviour
{    
    public GameObject prefab_root;
    public GameObject previous_screen;
    public GameObject next_screen_AR;
    public GameObject next_screen_3D;
	public GameObject button_AR;
	public GameObject button_3D;
	public GameObject button_Exchange_Code;
	
    public float localScaleBox;
	public AudioClip sound_selected;
    public AudioClip sound_next;
    public AudioClip sound_back;

    public Transform rotator;
	public GameObject button_prefab;
	public GameObject[] icon_prefab;
    public GameObject[] big_prefab;
    public string[] character_names;
    public GameObject text_Char_number_pf;
    public Material[] locked_renders;
	
	/// <summary>
	/// Start indexes icon_prefab and character_names by every slot, so they need at least items
	/// entries.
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

    public string[] character_names_to_show;
    public string[] character_fmnames_to_show;
    public string[] character_country_to_show;
    
    public Text player1_name;
    public Text player1_country;
    /// <summary>
    /// Per character, a value cast to int that picks which entry of shields to show.
    /// </summary>
    public type_Shield[] shield_Player;
    public GameObject[] shields;
    
    public draw_char_line pentagon_p1;
	public draw_char_line pentagon_p2;
	
	public Transform player1_big_draw_position;
    public Transform player2_big_draw_position;
	
	public int[] power;
	public int[] velocity;
	public int[] skill;
	public int[] precision;
    public int[] mental;
    public float factor_Scale = 1.2f;
	
	/// <summary>
	/// Last tapped character index, stored before the availability check, so it can name a locked
	/// character.
	/// </summary>
	int char_Selected;
	
    /// <summary>
    /// Local offset of the count label inside a button, pushed forward by z_distance_icon so it
    /// sits at the icon's depth.
    /// </summary>
    Vector3 pos_Number_Chars = new Vector3(1.56f, 0.78f, -0.3f);

	void Start()
    {
        // All shields start hidden; a pick shows one.
        foreach (GameObject shield in shields)
            shield.SetActive(false);
		step = 360f / items;
		buttons = new GameObject[items];
		Color color = new Color(1,1,1,0.5f);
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
			rotator.Rotate(Vector3.up * step);
            item.transform.localScale = Vector3.one * localScaleBox;

            // The availability check returns a count: 3 gives the label x3, while 0 gives no label
            // and a dimmed icon.
            if (text_Char_number_pf != null) {
                 int number_chars = UpdateCharStatus.CheckCharacterAvailable(i);
                
                if (number_chars > 0) {
                    GameObject num_Character = Instantiate(text_Char_number_pf) as GameObject;
                    num_Character.transform.parent = item.transform;
            		num_Character.transform.localPosition = pos_Number_Chars + Vector3.forward * z_distance_icon;
                    num_Character.GetComponent<TextMesh>().text = "x" + number_chars.ToString();
             	}
            }
 		}

		// Degrees per pixel; 180 over a 1080 pixel width is about 0.167.
		displacement_to_rotation = rotation_per_screen_slide / Screen.width;

        // These buttons stay hidden until the first valid pick.
        if(button_AR != null)
            button_AR.SetActive(false);
        if(button_3D != null)
            button_3D.SetActive(false);
        if(button_Exchange_Code != null)
            button_Exchange_Code.SetActive(false);

    }
    
    void Update()
    {
        for (int i = 0; i < items; i++)
        {
            buttons[i].transform.localPosition = new Vector3(buttons[i].transform.localPosition.x, height.Evaluate(buttons[i].transform.eulerAngles.y / 360f), buttons[i].transform.localPosition.z);
        }
        
        if(Input.GetMouseButtonDown(0))
        {
            initial_mouse_position_x = Input.mousePosition.x;
        }
        else if(Input.GetMouseButton(0))
        {
            if(drag)
            {
                // Rotation is the pointer's change since the previous frame times degrees per
                // pixel, and a press must move more than min_xdist_to_drag before it counts as a
                // drag.
                rotator.Rotate(-Vector3.up * (Input.mousePosition.x - last_mouse_position) * displacement_to_rotation);
                last_mouse_position = Input.mousePosition.x;
            }
            else if(Mathf.Abs(initial_mouse_position_x - Input.mousePosition.x) > min_xdist_to_drag)
            {
                last_mouse_position = Input.mousePosition.x;
                drag = true;
            }
        }
        else if(Input.GetMouseButtonUp(0))
        {
            // raycast!
            if(!drag && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                // Named colliders are tested first; any other hit is read as a character button.
                if (hit.collider.name == "BACK")
                {
                    GoBack();
                }
				else if (hit.collider.name == "3D")
				{
					Load3D();
				}
				else if (hit.collider.name == "AR")
				{
					LoadAR();
				}
                else
				{
					char_Selected = hit.collider.gameObject.GetComponent<char_button_data>().index;
					if(UpdateCharStatus.CheckCharacterAvailable(char_Selected) >= 1)
					{
						// The call inside the log is what records the pick: GetCharSelected writes
						// it to GameOptions as character 1.
						Debug.Log(GetCharSelected());
						AudioHandler.PlaySound(Type_Audio.fxs, sound_selected, false);
						if(button_AR != null)
							button_AR.SetActive(true);
						
						if(button_3D != null)
							button_3D.SetActive(true);
						
						if(button_Exchange_Code != null)
							button_Exchange_Code.SetActive(true);
						
						GameOptions.SetPlayer1Name(hit.collider.gameObject.GetComponent<char_button_data>().name_char);
					
						// Replacing a model also hides every shield, so only the new character's
						// shield ends up shown.
						if (player_1_draw != null) {
							Destroy (player_1_draw);
                            foreach (GameObject shield in shields)
                                shield.SetActive(false);
						}
                        player_1_draw = Instantiate(big_prefab[hit.collider.gameObject.GetComponent<char_button_data>().index]) as GameObject;
                        player_1_draw.transform.position = player1_big_draw_position.position;
						player_1_draw.transform.parent = prefab_root.transform;
						// factor_Scale enlarges the model, 1.2 times by default.
						player_1_draw.transform.localScale *= factor_Scale;
                        shields[(int)shield_Player[hit.collider.gameObject.GetComponent<char_button_data>().index]].SetActive(true);
                        player1_name.text = character_names_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index] + " " +
                                             character_fmnames_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index];
                        // The country is upper-cased between dashes, so brazil shows as - BRAZIL
                        // -.
                        player1_country.text = "- " + character_country_to_show[hit.collider.gameObject.GetComponent<char_button_data>().index].ToUpper() + " -";
                    }
                }
            }
            // Cleared on every release, so the next press starts as a possible click.
            drag = false;
        }
    }
    
	/// <summary>
	/// Each navigation method plays a sound, instantiates the target screen prefab and destroys
	/// prefab_root.
	/// </summary>
	public void GoBack()
	{
        AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
        Instantiate(previous_screen);
        Destroy(prefab_root);
	}
	
	public void Load3D()
	{
        AudioHandler.PlaySound(Type_Audio.fxs, sound_next, false);
        Instantiate(next_screen_3D);
        Destroy(prefab_root);
	}
	
	public void LoadAR()
	{
        AudioHandler.PlaySound(Type_Audio.fxs, sound_next, false);
        Instantiate(next_screen_AR);
        Destroy(prefab_root);
	}
	
	/// <summary>
	/// Returns the last tapped index and stores it as character 1 only when at least one is
	/// available; otherwise it returns -1 and leaves GameOptions unchanged.
	/// </summary>
	public int GetCharSelected()
	{
		Debug.LogWarning("Char get: " + char_Selected.ToString());
		if(UpdateCharStatus.CheckCharacterAvailable(char_Selected) >= 1)
		{
			GameOptions.SetCharacter1(char_Selected);
        	return char_Selected;
		}
		else return -1;
	}
}
