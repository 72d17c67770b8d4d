/*
 * Turns left mouse clicks into collider events. Each frame a new press casts a ray from the
 * current camera through the pointer, limited to clickable_layer, and passes any hit collider to
 * SceneEventListeners. The camera is static and shared by all instances: Awake takes the
 * MainCamera-tagged one, and SetCamera or UpdateCamera replace it.
 */
using UnityEngine;

public class MouseControl : MonoBehaviour {

	public static Camera camera_to_use;

	public LayerMask clickable_layer;
	private int layer_mask;

	private RaycastHit hit_info;

	private static Camera current_camera;

	// Use this for initialization
	void Awake () {
		current_camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		// LayerMask converts to its int bit mask for Physics.Raycast.
		layer_mask = clickable_layer;
	}

	public static void SetCamera(Camera cam){
		current_camera = cam;
	}

	public static void UpdateCamera(){
		current_camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
	}

	// Update is called once per frame
	void Update () {

		// The raycast only runs on the frame the button goes down, because && stops after a false
		// first check.
		if (     Input.GetMouseButtonDown(0) && 
				Physics.Raycast(current_camera.ScreenPointToRay(Input.mousePosition), out hit_info,Mathf.Infinity, layer_mask) ){
					SceneEventListeners.ColliderClickDetected (hit_info.collider);
		}
	}
}
