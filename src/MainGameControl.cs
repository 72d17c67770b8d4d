/*
 * Runs the match turn loop. Start configures the ball with player1's animations, then either opens
 * shooting at once or, in a network match, waits for a ready exchange over RPC. After a local shot
 * it sends the serialized shot to the other peer and waits seconds_to_complete_shoot. It then
 * polls every half second until the rival's shot arrives, replays it through
 * input_control.MimicShoot, and enables shooting again. OnGUI offers connect, host and disconnect
 * buttons that use net_data's address and port.
 */
using UnityEngine;
using System.Collections;
public class MainGameControl : NetGameControl {

public GameObject player1,player2;
public Type_Mode type_mode;
Type_Main_Game_Status status;
public FlickInputControl input_control;

public float seconds_to_start_game=2;
public float seconds_to_complete_shoot=5;

public int round=1;

/// <summary>
/// Rival shots received by RemoteShootData. Only the first is replayed, and the whole queue is
/// cleared with it.
/// </summary>
public ArrayList shoots_to_view=new ArrayList();

void Start()
{
	// The ball plays the kick of player1's character, as MGControl hands it its shooter.
	PlayerData pdata=player1.GetComponent<PlayerData>();
	input_control.shoot_controller.ball_control.SetBallHittingCharacter(pdata.GetAnimation(),pdata.GetTargetBallHittingAnimV2(),pdata.GetIdleAnim(),pdata.GetGoalAnim(),pdata.GetFailAnim(),pdata.GetTargetBallHittingPercentV2());
	switch(type_mode)
	{
	case Type_Mode.cpu:
		break;
	case Type_Mode.versus_local:
		break;
	case Type_Mode.versus_net:
		break;
	}
	status=Type_Main_Game_Status.getting_shoot_input;
	// A network match starts once the rival is ready (NotifyReady).
	if(type_mode!=Type_Mode.versus_net)
		StartGame();
}

void Update()
{
}

void OnServerInitialized()
{
	// Each side announces readiness when it starts hosting or finishes connecting.
	networkView.RPC("NotifyReady",RPCMode.Others);
}
void OnConnectedToServer()
{
	networkView.RPC("NotifyReady",RPCMode.Others);
}

void OnDisconnectedFromServer(NetworkDisconnection info)
{
	if(info==NetworkDisconnection.LostConnection)
		Debug.LogError("Lost connection to the server");
	else
		Debug.LogError("Successfully disconnected from the server");
}
void OnFailedToConnect(NetworkConnectionError error)
{
	Debug.LogError("Could not connect to server: "+error);
}

void OnFailedToConnectToMasterServer(NetworkConnectionError info)
{
	Debug.LogError("Could not connect to master server: "+info);
}
	
[RPC]
void NotifyReady()
{
	// The server echoes a client's ready back, and the client does not echo, so after one round
	// trip both sides start the countdown to StartGame.
	if(Network.isServer==true)
		networkView.RPC("NotifyReady",RPCMode.Others);

	Debug.LogError("Rival ready");
	status=Type_Main_Game_Status.count_to_start;
	Invoke ("StartGame",seconds_to_start_game);
}
[RPC]
void RemoteShootData(string shoot_data)
{
	MGShootData dt=MGShootData.Deserialize (shoot_data);
	shoots_to_view.Add (dt);
}

public override void NotifyShootPerformed(Vector3 destiny,float velocity,Vector3 effect_power, float distx, float height)
{
	// Only the flick parameters are sent. The rival reproduces the shot from them with MimicShoot.
	MGShootData shoot_data=new MGShootData();
	shoot_data.velocity=velocity;
	shoot_data.effect_power=effect_power;
	shoot_data.distx=distx;
	shoot_data.height=height;
	networkView.RPC("RemoteShootData",RPCMode.Others,shoot_data.Serialize());
	status=Type_Main_Game_Status.live_shoot_action;
	// The own shot plays out first. After that the rival's shot is awaited.
	Invoke("WaitForOnlineShoot",seconds_to_complete_shoot);
}

void StartGame()
{
	status=Type_Main_Game_Status.getting_shoot_input;
	input_control.CanShoot(true);
}

void WaitForOnlineShoot()
{
	status=Type_Main_Game_Status.synch_online_shoot;
	CheckOnlineShootReady();
}

void CheckOnlineShootReady()
{ 
	// No rival shot yet, so check again in 0.5 s until one arrives.
	if(shoots_to_view.Count==0)
		Invoke("CheckOnlineShootReady",0.5f);
	else
	{
		status=Type_Main_Game_Status.show_online_shoot;
		MGShootData shoot=shoots_to_view[0] as MGShootData;
		Debug.LogError("Replaying rival shoot");
		input_control.MimicShoot(shoot.velocity,shoot.effect_power,shoot.distx,shoot.height);
		// Clearing drops any extra shots that arrived together with the first.
		shoots_to_view.Clear();
		Invoke("OnlineShootEnd",seconds_to_complete_shoot);
	}
}

void OnlineShootEnd()
{
	status=Type_Main_Game_Status.checking_match_finished;
	input_control.CanShoot(true);
}

void OnGUI()
{
	if (Network.peerType == NetworkPeerType.Disconnected)
	{
		GUI.Label(new Rect(10, 10, 200, 20), "Status: Disconnected");
		
		if (GUI.Button(new Rect(10, 30, 120, 20), "Client Connect"))
		{
			// Logs the connection error code returned by Network.Connect.
			Debug.LogError( Network.Connect(net_data.MS_ipAddress,net_data.MS_port));
			Debug.LogError(Network.peerType);
		}

		if (GUI.Button(new Rect(10, 50, 120, 20), "Initialize Server"))
		{
			// Hosts for at most 2 connections on net_data's port, with NAT punchthrough enabled.
			Debug.LogError( Network.InitializeServer(2, net_data.MS_port,true));
		}
	}
	else if (Network.peerType == NetworkPeerType.Client)
	{
		GUI.Label(new Rect(10, 10, 300, 20), "Status: Connected as Client");
		if (GUI.Button(new Rect(10, 30, 120, 20), "Disconnect"))
			Network.Disconnect(200);
	}
}

}
