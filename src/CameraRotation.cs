/*
 * Uses the same tap, one-finger orbit and pinch-zoom handling as the standalone orbit camera, but
 * rotates a separate pivot, rotation_camera. The main camera and generic are parented to that
 * pivot, while the player model sits at player_position. Awake records the main camera's pose and
 * spawns the player, Start then reparents the camera under the pivot, and BackScene undoes that
 * before destroying main_prefab. A tap on any collider plays the special animation; leaving goes
 * through the public BackScene method instead of a collider name.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public GameObject player_position;
	public GameObject rotation_camera;
	
	public GameObject main_prefab;
	public GameObject back_scene;
	public GameObject generic;
	public float minAngleX=10f, maxAngleX=300f;
	public float minZoom = 20.0f;
	public float maxZoom = 60.0f;
	public float velocityZoomScroll = 30.0f;
	public float velocityZoomTouch = 0.5f;
	
	public AudioClip sound_back;
	public AudioClip sound_touch;
	
	private float angleX;
	private float fieldOfView;
	private float velocityTurnY, velocityTurnX, actualDifference, beforeDifference;
	private Vector2 differencePosition, beforePosition, touch0;
	private CameraState cameraState;
	private Animation anim;
	private string idle, action;
	private RaycastHit hit;
	private Vector3 initialPositionCamera;
	private Quaternion initialangleCamera;
		
	void Awake(){
		
		
		// The pose is captured in Awake, before Start reparents the camera, so BackScene can
		// restore it exactly.
		initialPositionCamera = Camera.main.transform.position;
		initialangleCamera = Camera.main.transform.rotation;
		
		GameObject player;
		// When no player name is set, this fixed prefab is loaded instead.
		if(GameOptions.GetPlayer1Name() != null){
			player = Instantiate(Resources.Load<GameObject>(GameOptions.GetPlayer1Name())) as GameObject;
		} else {
			player = Instantiate(Resources.Load<GameObject>("wmn_holland_01")) as GameObject;
		}
		
		// The model is enlarged by 1.5, centred on player_position through a zero local position,
		// and turned 180 degrees about Y.
		player.transform.localScale = player.transform.localScale * 1.5f;
		player.transform.parent = player_position.transform;
		player.transform.localPosition = Vector3.zero;
		player.transform.eulerAngles = Vector3.up * 180.0f;
		PlayerData data = player.GetComponent<PlayerData>();
		anim = data.GetAnimation();
		idle = data.GetIdleAnim();
		action = data.GetSpecialAnim();
	}
	

	void Start () {
		// The camera and generic follow the pivot, which is the only transform rotation() changes.
		Camera.main.transform.parent = rotation_camera.transform;
		generic.transform.parent = rotation_camera.transform;
		
		// With a 1920 px tall screen, pitch moves 320/1920, about 0.167 degrees per pixel.
		velocityTurnY = 360.0f / Screen.width;
		velocityTurnX = (360.0f-maxZoom+minZoom)/Screen.height;
		cameraState = CameraState.idle;
	}
	
	// Update is called once per frame
	void Update () {
		// Any collider hit triggers the animation, with no name check.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit)){			
			
			AudioHandler.PlaySound(Type_Audio.fxs, sound_touch, false);
			CancelInvoke("BackToIdle");
			anim.CrossFade(action,0.2f);
			Invoke("BackToIdle",anim[action].length);
		}
		
		checkTouch();
	}
	
	void BackToIdle(){anim.CrossFade(idle,0.2f);}
	
	//CHECK MOUSE INPUTS --------------------------------------
	private void checkMouse(){
		rotation();
		if(Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetAxis("Mouse ScrollWheel") < 0){
			fieldOfView = Camera.main.fieldOfView - Input.GetAxis("Mouse ScrollWheel") * velocityZoomScroll;
			if(fieldOfView < minZoom){		
				Camera.main.fieldOfView = minZoom;
			} else if (fieldOfView > maxZoom){
				Camera.main.fieldOfView = maxZoom;
			}else {
				Camera.main.fieldOfView = fieldOfView;
			}
		}	
	}
	
	//CHECK TOUCH INPUTS --------------------------------------
	private void checkTouch(){
		if(Input.touches.Length == 1){
			rotation();
		}else if(Input.touches.Length >=2){		
			if(cameraState == CameraState.idle || cameraState == CameraState.zoom){
				cameraState = CameraState.zoom;
				
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					touch0 = Input.GetTouch(0).position;
				}
				
				if(Input.GetTouch(1).phase == TouchPhase.Began){
					beforeDifference = Vector2.Distance(touch0 ,Input.GetTouch(1).position);
				}
	
				// A gap of 300 px shrinking to 280 px at 0.5 raises the field of view by 10,
				// clamped to minZoom..maxZoom.
				if(Input.GetTouch(0).phase != TouchPhase.Began && Input.GetTouch(1).phase != TouchPhase.Began ){
					
					actualDifference = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
					fieldOfView = Camera.main.fieldOfView - (actualDifference-beforeDifference)*velocityZoomTouch;
					
					if(fieldOfView < minZoom){
						Camera.main.fieldOfView = minZoom;
					} else if (fieldOfView > maxZoom){
						Camera.main.fieldOfView = maxZoom;
					} else {
						Camera.main.fieldOfView = fieldOfView;
					}
					
					beforeDifference = actualDifference;
				}
				if(Input.GetTouch(0).phase == TouchPhase.Ended && Input.GetTouch(1).phase == TouchPhase.Ended){					
					cameraState = CameraState.idle;
				}	

			} else {
					cameraState = CameraState.zoom;
					// Coming from a drag, the current gap becomes the baseline so zoom starts
					// without a jump on the next frame.
					beforeDifference = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			}			
		}	
	}
	
	//ROTATE CAMERA --------------------------------------
	private void rotation(){
		
		if(cameraState == CameraState.zoom ){
				// The pointer is rebased after a pinch so the pivot does not leap on the first
				// drag frame.
				beforePosition = Input.mousePosition;
				cameraState = CameraState.rotation;
		}else {
			cameraState = CameraState.rotation;
			if(Input.GetMouseButtonDown(0)){
				beforePosition = Input.mousePosition;
			}else if(Input.GetMouseButton(0)){
				differencePosition = (Vector2)Input.mousePosition-beforePosition;
				angleX = rotation_camera.transform.eulerAngles.x + velocityTurnX * differencePosition.y;	
				// With 10 and 300, pitch may be -60..10 or 300..370; 15 lands in the next branch
				// and clamps to 10, while 295 clamps to 300.
				if(angleX >= maxAngleX - 360f && angleX <= minAngleX || angleX >= maxAngleX && angleX <= 360f + minAngleX){
					rotation_camera.transform.eulerAngles = new Vector3(angleX,rotation_camera.transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				} else if(angleX > minAngleX && angleX < 90){
					rotation_camera.transform.eulerAngles = new Vector3(minAngleX,rotation_camera.transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				} else {
					rotation_camera.transform.eulerAngles = new Vector3(maxAngleX,rotation_camera.transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				}
				beforePosition = Input.mousePosition;
			} else {
				cameraState = CameraState.idle;
			}
		}				
	}
	
	
	
	
	/// <summary>
	/// The camera is unparented from the pivot and returned to its Awake position and rotation
	/// before main_prefab is destroyed.
	/// </summary>
	public void BackScene(){
		AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
		Instantiate(back_scene);
		Camera.main.transform.parent = null;
		Camera.main.transform.position = initialPositionCamera;
		Camera.main.transform.rotation = initialangleCamera;
		Destroy(main_prefab);
	}
}
