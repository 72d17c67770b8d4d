/*
 * Taps in the bottom-right and bottom-left quarters grow or shrink a set of characters, other taps
 * cycle through scenes, Escape swaps which of two characters is shown, and the first character's x
 * scale is drawn on screen every GUI pass.
 */
using UnityEngine;

public class ScaleController : MonoBehaviour {
	public Transform[] characters_to_scale;
	public Transform[] characters_to_switch;
	public Transform[] scene_to_switch;
	int scene_i = 0;
	int i = 0;
	public float size_step = .2f;
	
	void Start () {

	}
	
	void Update () {
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			// The lower half scales the characters; the upper half changes the scene.
			if(Input.mousePosition.x > Screen.width/2f  && Input.mousePosition.y < Screen.height/2f)
			{
				//next
				foreach(Transform character in characters_to_scale)
				{
					// Adds size_step on every axis, so with the default 0.2 a scale of 1 becomes
					// 1.2.
					character.localScale += (Vector3.one * size_step);
				}
			}
			else if(Input.mousePosition.x < Screen.width/2f && Input.mousePosition.y < Screen.height/2f)
			{
				//prev
				foreach(Transform character in characters_to_scale)
				{
					character.localScale -= (Vector3.one * size_step);
				}
			}
			else
			{
				//scene change
				
				scene_to_switch[scene_i].gameObject.SetActive(false);
				scene_i++;
				// Wraps after the last scene.
				if(scene_i>=scene_to_switch.Length) { scene_i = 0; }
				scene_to_switch[scene_i].gameObject.SetActive(true);
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Shows the current character, flips i and hides the other, so from i = 0 the first
			// press leaves element 0 visible and element 1 hidden. This needs at least two
			// elements.
			characters_to_switch[i].gameObject.SetActive(true);
			if(i == 0) { i = 1; }
			else { i = 0; }
			characters_to_switch[i].gameObject.SetActive(false);
		}
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect (0, 0, 200, 200), characters_to_scale[0].localScale.x.ToString() );
	}
}
