using UnityEngine;
using Vuforia;

/// <summary>
/// Starts a game scene: hands the scene's controller the game mode and camera mode chosen in the
/// menu. In AR mode the controller waits, and the starter tells it when the AR camera finds the
/// marker.
/// </summary>
public class GameStarter : MonoBehaviour, ITrackableEventHandler {

	public NetGameControl gameControl;
	public TrackableBehaviour marker;

	void Start () {
		if(marker != null){
			marker.RegisterTrackableEventHandler(this);
		}
		gameControl.SetTypeMode(GameOptions.GetGameMode());
		gameControl.SetCameraType(GameOptions.GetCameraMode());
	}

	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus){
		if(GameOptions.GetCameraMode() == Type_Camera.AR && newStatus != TrackableBehaviour.Status.NOT_FOUND){
			gameControl.NotifyTargetFound();
		}
	}
}
