/*
 * On start, screens whose width/height falls below ratio, such as 4:3 (1.33 against 1.35), get
 * every listed icon moved to X = new_Pos_X with Y kept, while 16:9 (1.78) is left unchanged.
 */
using UnityEngine;

public class IconPosition : MonoBehaviour {
	public RectTransform[] screen_Icon;
	public float ratio = 1.35f;
	public float new_Pos_X = 80.0f;
	
	
	void Start(){
		if((float)Screen.width/Screen.height < ratio){
			foreach(RectTransform rt in screen_Icon){
				rt.anchoredPosition = new Vector2(new_Pos_X, rt.anchoredPosition.y);
			}
		}
	}
}
