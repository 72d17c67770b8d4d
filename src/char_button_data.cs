/*
 * Holds a character name and index that are set together through SetData.
 */
using UnityEngine;

public class char_button_data : MonoBehaviour {

	public string name_char;
	public int index;
	
	public void SetData(string nm, int ind){
		name_char = nm;
		index = ind;
	}
}
