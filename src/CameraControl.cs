/*
 * Loads the player character from Resources, attaches it to this object and lets the user interact
 * with it. Tapping it plays its special animation, tapping a collider named "BACK" swaps in
 * another scene prefab, dragging one finger orbits and pinching two fingers zooms. Update handles
 * taps first and then calls checkTouch, which sends one touch to rotation and two touches to the
 * pinch zoom. Both gestures share cameraState, which decides how the other gesture rebases its
 * reference values. The state returns to idle when the pointer is released or both pinch fingers
 * end.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public float minAngleX=40f, maxAngleX=340f;
	public float minZoom = 20.0f;
	public float maxZoom = 60.0f;
	public float velocityZoomScroll = 30.0f;
	public float velocityZoomTouch = 0.5f;
	public Camera camera_to_use;
	public GameObject main_prefab;
	public GameObject back_scene;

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
		
	void Awake(){
		// The prefab name comes from GameOptions; parenting it to this transform makes the model
		// turn with the orbiting object.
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
	

	void Start () {
		// A drag across the full screen width turns 360 degrees of yaw, so 1080 px wide gives
		// about 0.333 degrees per pixel; pitch uses (360 - maxZoom + minZoom) / height, which is
		// 320/height with the defaults.
		velocityTurnY = 360.0f / Screen.width;
		velocityTurnX = (360.0f-maxZoom+minZoom)/Screen.height;
		cameraState = CameraState.idle;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(camera_to_use.ScreenPointToRay(Input.mousePosition),out hit)){			
			if(hit.collider.name == "BACK"){
				AudioHandler.PlaySound(Type_Audio.fxs, sound_back, false);
				Instantiate(back_scene);
				Destroy(main_prefab);
			} else {
				AudioHandler.PlaySound(Type_Audio.fxs, sound_touch, false);
				// Cancelling the pending return lets a repeated tap restart the special clip, with
				// idle rescheduled for one clip length after this tap rather than an earlier one.
				CancelInvoke("BackToIdle");
				anim.CrossFade(action,0.2f);
				Invoke("BackToIdle",anim[action].length);
			}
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
				
				// touch0 is kept from the frame the first finger began, so a second finger landing
				// later still measures its starting gap against it.
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					touch0 = Input.GetTouch(0).position;
				}
				
				if(Input.GetTouch(1).phase == TouchPhase.Began){
					beforeDifference = Vector2.Distance(touch0 ,Input.GetTouch(1).position);
				}
	
				// Zoom only when neither finger has just begun, so beforeDifference is a real
				// baseline; spreading from 200 to 240 px at 0.5 lowers the field of view by 20,
				// from 60 to 40, and the result is clamped to minZoom..maxZoom.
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
					
					// Carrying the distance forward makes each frame apply only its own change in
					// spread.
					beforeDifference = actualDifference;
				}
				if(Input.GetTouch(0).phase == TouchPhase.Ended && Input.GetTouch(1).phase == TouchPhase.Ended){					
					cameraState = CameraState.idle;
				}	

			} else {
					// Arriving here mid-drag, the baseline is seeded with the current gap so the
					// first pinch frame has no jump; zooming begins on the next frame.
					cameraState = CameraState.zoom;
					beforeDifference = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			}			
		}	
	}
	
	//ROTATE CAMERA --------------------------------------
	private void rotation(){
		
		if(cameraState == CameraState.zoom ){
				// After a pinch, the drag origin is rebased to the current pointer so the first
				// drag frame does not rotate by the whole distance from an old position.
				beforePosition = Input.mousePosition;
				cameraState = CameraState.rotation;
		}else {
			cameraState = CameraState.rotation;
			if(Input.GetMouseButtonDown(0)){
				beforePosition = Input.mousePosition;
			}else if(Input.GetMouseButton(0)){
				differencePosition = (Vector2)Input.mousePosition-beforePosition;
				angleX = transform.eulerAngles.x + velocityTurnX * differencePosition.y;	
				// eulerAngles.x is in 0..360, so the allowed pitch is -20..40 or 340..400 with the
				// defaults; 35 plus 10 gives 45, which falls in the next branch and is clamped to
				// 40.
				if(angleX >= maxAngleX - 360f && angleX <= minAngleX || angleX >= maxAngleX && angleX <= 360f + minAngleX){
					transform.eulerAngles = new Vector3(angleX,transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				} else if(angleX > minAngleX && angleX < 90){
					transform.eulerAngles = new Vector3(minAngleX,transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				} else {
					// Everything else, such as 345 minus 10 giving 335, snaps to maxAngleX, 340.
					transform.eulerAngles = new Vector3(maxAngleX,transform.eulerAngles.y + velocityTurnY * differencePosition.x,0);
				}
				beforePosition = Input.mousePosition;
			} else {
				// With no button down or held, the state returns to idle so a later pinch starts
				// cleanly.
				cameraState = CameraState.idle;
			}
		}				
	}
}
