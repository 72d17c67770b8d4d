/*
 * On a click, casts a ray from the main camera, and if it hits colliders[i], spawns screens[i] at
 * the same index and destroys this object.
 */
using UnityEngine;

public class example : MonoBehaviour {
	public Collider[] colliders;
	public GameObject[] screens;
		
	RaycastHit hit ;

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
			{
				for(int i=0; i<colliders.Length; i++){
					if(colliders[i]==hit.collider){
						Instantiate(screens[i]);		
						Destroy(this.gameObject);
					}
				}
			}
		}
	}
}
