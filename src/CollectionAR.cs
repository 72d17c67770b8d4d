/*
 * Shows the chosen player model under this object, seen through camera_to_use, and plays its
 * special animation whenever a tap ray hits a collider. BackScreen returns to the main menu scene.
 */
using UnityEngine;

public class CollectionAR : MonoBehaviour {

	public Camera camera_to_use;
	public GameObject back_screen;
	public GameObject main_prefab;

	public AudioClip sound_back;
	public AudioClip sound_touch;
	
	private Animation anim;
	private string idle, action;
	private RaycastHit hit;
	
	void Start () {
		// The object tagged MainCamera is switched off here, so taps are cast through
		// camera_to_use.
		GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);
		
		GameObject player = Instantiate(Resources.Load<GameObject>(GameOptions.GetPlayer1Name())) as GameObject;
		player.transform.parent = transform;
		player.transform.position = transform.position;
		player.transform.localEulerAngles = Vector3.zero;
		PlayerData data = player.GetComponent<PlayerData>();
		anim = data.GetAnimation();
		idle = data.GetIdleAnim();
		action = data.GetSpecialAnim();
		data.ShowPlayerIndex(0);
	}
		
	void Update(){
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(camera_to_use.ScreenPointToRay(Input.mousePosition),out hit)){
			AudioHandler.PlaySound(Type_Audio.fxs, sound_touch, false);
			CancelInvoke("BackToIdle");
			anim.CrossFade(action,0.2f);
			Invoke("BackToIdle",anim[action].length);
		}
	}
	
	void BackToIdle(){anim.CrossFade(idle,0.2f);}
	
	void GoBack(){Application.LoadLevel("main_menu");}
	public void BackScreen(){
		AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
		// The menu choice is set before the scene loads so the main menu opens on the characters
		// collection; GoBack loads it 0.5 s later through Invoke.
		GameOptions.menu_to_show_on_init = Type_Menu_To_Load.characters_collection;
		Invoke("GoBack",0.5f);
	}
}
