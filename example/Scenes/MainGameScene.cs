// The scene MainGame: the turn-based network prototype (MainGameControl) on the free kick's field,
// ball and flick input, with its two players' characters. Its OnGUI buttons start a server or join one
// at the master server's address (net_data), so both players point that setting at the same free port
// of this machine (README).
using UnityEngine;

public static partial class Scenes
{
	static void BuildMainGame()
	{
		GameObject controlObject = new GameObject("MainGameControl");
		controlObject.AddComponent<NetworkView>();
		MainGameControl main = controlObject.AddComponent<MainGameControl>();
		main.type_mode = Type_Mode.versus_net;
		main.player1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("nrm_portugal_01"));
		main.player2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("nrm_iran_01"));
		Transform field = Ui.Object(null, "Field", Vector3.zero).transform;
		Transform rig = Ui.Object(null, "ShooterStructure", Vector3.zero).transform;
		Ui.MainCamera(new Vector3(0f, 2.5f, -6f), GoalCenter).transform.parent = rig;
		BoxCollider goalZone, gameZone, crossbar, boards;
		Goal(field, out goalZone, out gameZone, out crossbar, out boards);
		main.input_control = FlickInput(controlObject, main, BallAndShot(rig, Vector3.zero, main, field, goalZone, gameZone, crossbar, boards, new Collider[] { crossbar, boards }));
	}
}
