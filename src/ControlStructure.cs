/*
 * Sets up a two-player match according to type_mode. In cpu and versus_local modes, Start loads
 * both characters and begins the start sequence at once. In versus_net, both steps wait until the
 * peers swap character names through the NotifyReady RPC. The start sequence is timed with Invoke:
 * a starting message, then the countdown-finished message 3 s later, cleared 2 s after that, with
 * Shoot scheduled 0.5 s in for local modes. LoadCharacters fills the players and pdata arrays that
 * NextPlayerTurn and GetSceneReady later index by current_player.
 */
using UnityEngine;

/// <summary>
/// Base class that manages modes of play. Inheritances will give the correct
/// directives depending on the mode selected
/// </summary>
public class ControlStructure : NetGameControl
{
	public Transform marker;
	public IngameController ingame_controller;
	public Type_Ingame_Message countdown_finished_message = Type_Ingame_Message.shoot;
	public ScoreHandler score_handler;
	public GameObject points_visualization;
	/// <summary>
	/// Resource names passed to Resources.Load in LoadCharacters; in network play player2_char_name
	/// is replaced by the name the rival sends.
	/// </summary>
	public string player1_char_name = "01";
	public string player2_char_name = "02";
	public MessagesController messages_controller;

	/// <summary>
	/// Cast to int to index players and pdata, so player1 and player2 must map to 0 and 1.
	/// </summary>
	Type_TurnGame_Current_Player current_player;
	int max_players_number = 2;
	GameObject[] players;
	PlayerData[] pdata;
	
	/// <summary>
	/// Awake runs before Start, so the waiting message is up in every mode; in versus_net it stays
	/// until NotifyReady starts the sequence.
	/// </summary>
	void Awake()
	{
		// Common calls
		messages_controller.SetMessage(Type_Ingame_Message.waiting_for_players);

	}
	
	// Use this for initialization
	void Start ()
	{
		players = new GameObject[max_players_number];
		pdata = new PlayerData[max_players_number];
		
		// Specific directives per mode
		switch(type_mode)
		{
		case Type_Mode.cpu:
			LoadCharacters();
			StartGameMessage();
			break;
		case Type_Mode.versus_local:
			LoadCharacters();
			StartGameMessage();
			break;
		case Type_Mode.versus_net:
			break;
		}
	}
	
	void OnServerInitialized()
	{
	}
	
	void OnConnectedToServer()
	{
		// Each client that connects sends its own character name, which runs NotifyReady on the
		// server.
		networkView.RPC("NotifyReady",RPCMode.Others,player1_char_name);
	}

	[RPC]
	void NotifyReady(string rival_char_name)
	{
		player2_char_name = rival_char_name;
        // Only the server answers, so the exchange ends after one round trip: the client sends,
        // the server replies, and the client loads without replying again.
        if(Network.isServer)
        {
            networkView.RPC("NotifyReady", RPCMode.Others, player1_char_name);
        }
		LoadCharacters();
		StartGameMessage();
	}
	
	void OnDisconnectedFromServer(NetworkDisconnection info)
	{
		if(info == NetworkDisconnection.LostConnection)
			Debug.LogWarning("Lost connection to the server");
		else
			Debug.LogWarning("Successfully disconnected from the server");
	}
	
	void OnFailedToConnect(NetworkConnectionError error)
	{
	}
	
	void OnFailedToConnectToMasterServer(NetworkConnectionError info)
	{
	}
	
	void OnGUI()
	{
		if(Network.peerType == NetworkPeerType.Disconnected)
		{

			// Server Connections UI
			GUI.Label(new Rect(10,10,200,20), "Status: Disconnected");

			// Client button
			if(GUI.Button(new Rect(10,30,120,20), "Client Connect"))
			{
				Debug.LogWarning(Network.Connect(net_data.MS_ipAddress, net_data.MS_port));
				Debug.LogWarning(Network.peerType);
			}
			
			// Server button
			if(GUI.Button(new Rect(10,50,120,20), "Initialize Server"))
			{
				// Allows 2 connections on the configured port with NAT punch-through enabled; the
				// result is logged.
				Debug.LogWarning(Network.InitializeServer(2, net_data.MS_port, true));
			}
			
		}
		else if(Network.peerType == NetworkPeerType.Client)
		{
			GUI.Label(new Rect(10,10,300,20), "Status: Connected as Client");
			
			if(GUI.Button(new Rect(10,30,120,20), "Disconnect"))
			{
				Network.Disconnect(200);// Disconnect after 200 ms
			}
		}
	}
	

	void LoadCharacters()
	{
		players[0] = Instantiate(Resources.Load(player1_char_name)) as GameObject;
		pdata[0] = players[0].GetComponent<PlayerData>();
		pdata[0].ShowPlayerIndex(0);
		
		players[1] = Instantiate(Resources.Load(player2_char_name)) as GameObject;
		pdata[1] = players[1].GetComponent<PlayerData>();
		// Player 1 starts hidden; GetSceneReady toggles which of the two is active.
		players[1].SetActive(false);
		
		players[0].transform.parent = marker;
		players[1].transform.parent = marker;

		ingame_controller.CharactersLoaded(players,pdata);
	}

	// Initial graphical messages before start
	void StartGameMessage()
	{
		messages_controller.SetMessage(Type_Ingame_Message.starting);
		// Invoke looks the method up by name, so renaming StartGameMessageFinished breaks this
		// without a compile error.
		Invoke("StartGameMessageFinished",3.0f);
	}

	void StartGameMessageFinished()
	{
		messages_controller.SetMessage(countdown_finished_message);
		Invoke("QuitMessages",2.0f);
		switch(type_mode)
		{
		case Type_Mode.cpu:
			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_local:
			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_net:
			break;
		}
	}
	void QuitMessages()
	{
		messages_controller.SetMessage(Type_Ingame_Message.none);
	}

	// Common shoot function
	void Shoot()
	{
		switch(type_mode)
		{
		case Type_Mode.cpu:
			break;
		case Type_Mode.versus_local:
			break;
		case Type_Mode.versus_net:
			break;
		}
	}
	
	public void ShootEnd()
	{

	}

	// Called when round finished
	public void ShowFinalScoreBoard()
	{

		score_handler.ShowFinalScore();
	}
	
	/// <summary>
	/// Example: from player1 the turn passes to player2, pdata[1] shows index 1, then GetSceneReady
	/// hides player 0 and shows player 1.
	/// </summary>
	void  NextPlayerTurn()
	{
		Debug.LogError("NextPlayer");
		if(current_player == Type_TurnGame_Current_Player.player1)
		{
			current_player = Type_TurnGame_Current_Player.player2;
			pdata[(int)current_player].ShowPlayerIndex((int)current_player);
		}
		else
		{
			current_player = Type_TurnGame_Current_Player.player1;
			pdata[(int)current_player].ShowPlayerIndex((int)current_player);
		}

		GetSceneReady();
	}
	
	void GetSceneReady()
	{
		
		if(current_player == Type_TurnGame_Current_Player.player1)
		{
			players[1].SetActive(false);
			players[0].SetActive(true);
		}
		else
		{
			players[0].SetActive(false);
			players[1].SetActive(true);
		}
	}
}
