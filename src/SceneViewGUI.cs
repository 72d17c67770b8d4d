/*
 * Remembers the main camera's pose at Start. BackButton detaches the camera, puts it back in that
 * pose, shows the canvas passed to SetCFG and destroys this object. SetCFG must be called before
 * BackButton, or canvas_GUI is null.
 */
using UnityEngine;

public class SceneViewGUI : MonoBehaviour {
	
	GameObject canvas_GUI;
	Vector3 initialPositionCamera;
	Quaternion initialangleCamera;
	
	void Start () {
		initialPositionCamera = Camera.main.transform.position;
		initialangleCamera = Camera.main.transform.rotation;
	}

	public void BackButton () {
		// The camera is detached first so the stored world position and rotation are applied
		// without a parent.
		Camera.main.transform.parent = null;
		Camera.main.transform.position = initialPositionCamera;
		Camera.main.transform.rotation = initialangleCamera;
		canvas_GUI.SetActive(true);
		DestroyImmediate (this.gameObject);
	}

	public void SetCFG (GameObject canvasGUI) {
		canvas_GUI = canvasGUI;
	}
}
