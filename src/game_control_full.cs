/*
 * Runs a two-board race match, local against CPU, local against local, or local against a remote
 * peer, with the mode taken from GameOptions. In network mode it alternates between searching the
 * master server's host list as a client and registering as a host until a peer joins. The peers
 * then trade player names over RPC, or serialized SoapData in competitive games, before starting.
 * Starting goes StartNow → initiateGame (timed messages) → messagesOff sets startGame → Update
 * calls initiate once the ready flags and gameSelected are also true. initiate builds both
 * characters and wires their components onto the two boards. Update waits until both boards report
 * their points, then picks a winner and, for competitive games, sends the scores through the soap
 * service once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Collections;
using System.Text;

public class game_control_full : NetGameControl, I_SoapEvent
{
	/// <summary>
	/// The two board objects carry game_control and PlayerControlData; nearly every setup step
	/// reads or writes components through these two references, so they must be assigned before
	/// initiate runs.
	/// </summary>
	public GameObject gameBoardLocalPlayer;
	public GameObject gameBoardRemotePlayer;
	public GameObject gameRules;
	public GameObject scoreHandler;
	public GameObject menuHandler;
	public GameObject soundHandler;
		
	/// <summary>
	/// Set by getPlayer1Points and getPlayer2Points; Update compares the points only when both
	/// flags are true.
	/// </summary>
	private bool player1finished = false;
	private bool player2finished = false;
	
	/// <summary>
	/// These four public flags are the gate in Update: when all are true at once, Update clears the
	/// first three and calls initiate; reset sets three of them true to queue another round.
	/// </summary>
	public bool player1ready;
	public bool player2ready;
	public bool gameSelected;
	public bool startGame;
	
	/// <summary>
	/// Final points handed in by each board through getPlayer1Points and getPlayer2Points.
	/// </summary>
	private float player1points;
	private float player2points;
	private float playerWinnerPoints;
	/// <summary>
	/// 1 when player 1 has more points, 2 when player 2 has more, -1 on a tie, and 0 before a
	/// result or after a reset.
	/// </summary>
	private int winner;
	/// <summary>
	/// Rebuilt by initiate: centred on the screen width with its top at half its own height, so on
	/// an 800 px screen with the 100 px defaults it is Rect(350, 50, 100, 100).
	/// </summary>
	private Rect winnerRect;
	private float winnerRectWidth = 100f;
	private float winnerRectHeight = 100f;
	
	/// <summary>
	/// Passed to LevelControl when a round is set up; reset raises it by one after a round that
	/// player 1 won.
	/// </summary>
	public int initialLevel;
	
	/// <summary>
	/// Copied from GameOptions player names in initiate; each string is both the Resources path
	/// that gets instantiated and the key that picks the CharacterType.
	/// </summary>
	public string localCharacterString;
	public string remoteCharacterString;
	
	/// <summary>
	/// Only read by the collider switches near the end of initiate, which choose the collider
	/// template per character.
	/// </summary>
	public CharacterType localCharacter;
	public CharacterType remoteCharacter;
	
	public GameObject localPlayer;
	public GameObject remotePlayer;
	
	public GameObject prefab_colombia;
	public GameObject prefab_alemania;
	public GameObject prefab_holanda;
	public GameObject prefab_colombia_alter_ego;
	
	public bool showPoints;
	/// <summary>
	/// Written into the static game_rules.speed at the end of initiate.
	/// </summary>
	public float initialSpeed = 13f;
	public float walkSpeed = 5f;
	
	public GameObject mainSongHandler;
	
	/// <summary>
	/// Guards the end-of-match block in Update so the final score and the result upload happen once
	/// per match; also stops SuccessfulConnection from restarting a finished match.
	/// </summary>
	private bool finalGame;
	public bool checking_local_shoot = true;
	/// <summary>
	/// The role the next TryToConnect call will take; TryToConnect flips it on each call, so calls
	/// alternate between searching as client and hosting as server.
	/// </summary>
	private Type_Net_Role type_net_role;
	/// <summary>
	/// Counts unsuccessful host-list polls and failed joins; reaching
	/// GameOptions.max_checks_to_change_net_mode switches from searching to hosting.
	/// </summary>
	private int net_hotlist_check_number;
	private Type_Net_Status net_status = Type_Net_Status.none;
	/// <summary>
	/// Set by whichever ready RPC arrives first, so a repeated or echoed notification cannot start
	/// the match or create the room twice.
	/// </summary>
	private bool net_game_started = false;
	/// <summary>
	/// One instance created in Awake and reused by sendEventList for every event it sends.
	/// </summary>
	private MGEventListControl mgEventListControl;
	public GameObject button_Pause;
	public RectTransform panel_SoapMessages;
	public Text text_SoapMessages;
	private float time_To_Send_Score = 15f;
	public SoapService soap_Service_Script;
	/// <summary>
	/// Holds the local player's data after it is sent, and is overwritten by the peer's data when
	/// NotifyReadyD arrives.
	/// </summary>
	private SoapData soap_Data;
	private float accumulated_Time;
	/// <summary>
	/// Overwritten by StartNow from the type_mode, so this initial value only matters if initiate
	/// runs before StartNow.
	/// </summary>
	public GameType gameType = GameType.localPlayer_VS_remotePlayer;
#region Net Events
	
	/// <summary>
	/// Only index -1 shows the message panel with its fixed text; any other index leaves the panel
	/// as it is. ResetSoapMessages hides it again.
	/// </summary>
	public void SoapMessage(int msgIdx)
	{
		if (msgIdx == -1) {
			panel_SoapMessages.gameObject.SetActive(true);
			text_SoapMessages.text = "Cargando";
		}
	}
	
	public void SoapMessage(string msg, bool hide)
	{
		
	}
	
	/// <summary>
	/// Works as a two-state loop. The client branch resets the poll counter and schedules
	/// CheckHostList 0.5 s later, and it sets the role to server, so the next call hosts. The
	/// server branch registers a host and schedules WaitAsHostFinished; that timeout calls back
	/// here with the role set to client, so searching starts again. For example, from StartNow the
	/// loop searches first, hosts after max_checks_to_change_net_mode empty polls, then searches
	/// again if nobody joins within seconds_waiting_as_host.
	/// </summary>
	public void TryToConnect()
	{
		Debug.Log("Try to connect");
		switch(type_net_role) {
		case Type_Net_Role.client:
			net_hotlist_check_number = 0;
			net_status = Type_Net_Status.waiting_data;
			type_net_role = Type_Net_Role.server;
			Invoke("CheckHostList", 0.5f);
			break;
			
		case Type_Net_Role.server:
			// NAT facilitator and master server endpoints must be set before InitializeServer and
			// RegisterHost use them.
			Network.natFacilitatorIP = net_data.NF_ipAddress;
			Network.natFacilitatorPort = net_data.NF_port;
			MasterServer.ipAddress = net_data.MS_ipAddress;
			MasterServer.port = net_data.MS_port;
			
			// The server is started inside the log call, so the log line cannot be removed on its
			// own. It allows two connections, and NAT punchthrough is requested when the machine
			// has no public address.
			Debug.LogError(Network.InitializeServer(2, net_data.my_net_port, !Network.HavePublicAddress()));
			// GetGameName is registered as the game type, the fixed main_game_name as the game
			// name, and the GK1 name as the comment; CheckHostList matches on the same type and
			// name and reads the comment back.
			MasterServer.RegisterHost(GetGameName(), GameOptions.main_game_name, GameOptions.GetGK1Name());
			Debug.LogError(Network.peerType);
			net_status = Type_Net_Status.connecting_as_server;
			Invoke("WaitAsHostFinished", GameOptions.seconds_waiting_as_host);
			
			// Flipped back so the next TryToConnect, normally from WaitAsHostFinished, searches as
			// a client again.
			type_net_role = Type_Net_Role.client;
			
			break;
		}
	}
	
	/// <summary>
	/// Returns the master-server game type for the current net style and, as a side effect, sets
	/// the password that incoming connections must give: the private password for private games and
	/// none otherwise. For a style outside these three it returns an empty string and leaves the
	/// password unchanged. Host and client both call it, so they search and register under the same
	/// type.
	/// </summary>
	public string GetGameName()
	{
		string txt = string.Empty;
		if (GameOptions.net_game_style == Type_Net_Game_Style.private_game) {
			txt = GameOptions.private_game_name;
			Network.incomingPassword = GameOptions.private_game_password;
			
		} else if (GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game) {
			txt = GameOptions.game_non_competitive_name;
			Network.incomingPassword = string.Empty;
			
		} else if (GameOptions.net_game_style == Type_Net_Game_Style.competitive_game) {
			txt = GameOptions.game_competitive_name;
			Network.incomingPassword = string.Empty;
		}
		
		return txt;
	}
	
	/// <summary>
	/// RequestHostList only starts a query; PollHostList returns the list received so far, so an
	/// early poll can be empty and the retries below are what give the reply time to arrive. The
	/// loop joins the first host with the matching game name and exactly one connected player,
	/// which is only the host itself. It stores that host's comment as the GK1 name and supplies
	/// the private password when the style is private.
	/// </summary>
	public void CheckHostList()
	{
		MasterServer.RequestHostList(GetGameName());
		HostData[] data = MasterServer.PollHostList();
		
		Debug.LogError(data.Length);
		if (data.Length > 0) {
			foreach(HostData hostData in data) {
				
				if (hostData.gameName == GameOptions.main_game_name && hostData.connectedPlayers == 1) {
					GameOptions.SetGK1Name(hostData.comment);
					
					if( GameOptions.net_game_style == Type_Net_Game_Style.private_game) {
						Network.Connect(hostData, GameOptions.private_game_password);
                    
					} else {
						Network.Connect(hostData);
						
					}
					net_status = Type_Net_Status.connecting_as_client;
					break;
				}
			}
		}
		
		// A poll that started no connection counts toward the limit; at the limit TryToConnect
		// switches to hosting, otherwise another poll follows after seconds_among_net_checks.
		if (net_status != Type_Net_Status.connecting_as_client) {
			net_hotlist_check_number ++;
			if (net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode) {
				TryToConnect();
			} else {
				Invoke ("CheckHostList", GameOptions.seconds_among_net_checks);
			}
		}
	}
	
	/// <summary>
	/// Fires only if no player joined within seconds_waiting_as_host, because OnPlayerConnected
	/// cancels it. The host is dropped and TryToConnect runs with the role already set back to
	/// client.
	/// </summary>
	public void WaitAsHostFinished()
	{
		Debug.LogError("waitashostfinished");
		MasterServer.UnregisterHost();
		Network.Disconnect();
		TryToConnect();
	}
	
	/// <summary>
	/// Client-side join callback. Every pending retry timer is cancelled first, so a late
	/// CheckHostList or host timeout cannot tear down the new connection. The client then
	/// introduces itself: in competitive games with serialized SoapData holding its id, an empty
	/// date and its character name, sent as UTF-8 bytes; otherwise with the character name alone.
	/// </summary>
	void OnConnectedToServer()
	{
		CancelInvoke("CheckHostList");
		CancelInvoke("WaitAsHostFinished");
		CancelInvoke("TryToConnect");
		
		Debug.LogWarning("On connected server");
		
		if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game) {
			soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), string.Empty, GameOptions.GetPlayer1Name());
			byte[] bytes = Encoding.UTF8.GetBytes(soap_Data.Serialize());
			networkView.RPC ("NotifyReadyD", RPCMode.Others, new object[] { bytes });
		
		} else {
			networkView.RPC ("NotifyReady", RPCMode.Others, new object[] { GameOptions.GetPlayer1Name() });
		
		}
		
	}
	
	/// <summary>
	/// Competitive handshake. The server receives the client's data first and creates the
	/// competitive room with both ids. The client later receives the server's data, sent from
	/// SuccessfulConnection with the date, and confirms the room using that date. The flag makes
	/// only the first arrival on each peer act; soap_Data is replaced on every call.
	/// </summary>
	[RPC]
	void NotifyReadyD(byte[] data)
	{
		Debug.LogWarning("Notify Data");
		soap_Data = SoapData.Deserialize(Encoding.UTF8.GetString(data));
		
		if (!net_game_started) {
			net_game_started = true;
			GameOptions.SetPlayer2Name(soap_Data.player_Name);
			GameOptions.SetIdUserOtherPlayer(soap_Data.id_OtherUser);
			GameOptions.SetDate(soap_Data.date);
			
			if (Network.isServer) {
				Debug.Log ("Game to load: " + ((int)GameOptions.GetGameToLoad()) + " id other: " + GameOptions.GetIdUserOtherPlayer());
				soap_Service_Script.CreateCompetitiveRoom(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(), (int)GameOptions.GetGameToLoad());
				
			} else {
				soap_Service_Script.ConfirmCompetitiveRoom(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate());
				
			}
		}
		
	}
	
	/// <summary>
	/// Friendly and private handshake. The client sends its name on connect; the server stores it,
	/// unregisters so no third peer can find the game, and replies with its own name. The client's
	/// reply handler sees it is not the server and does not answer again. Both peers then run
	/// initiateGame.
	/// </summary>
	[RPC]
	void NotifyReady(string rival_char_name)
	{
		Debug.LogWarning("Notify amistoso-privado");
		if (!net_game_started) {
			net_game_started = true;
			GameOptions.SetPlayer2Name(rival_char_name);
			
			if(Network.isServer) {
				MasterServer.UnregisterHost();
				networkView.RPC ("NotifyReady", RPCMode.Others, new object[] { GameOptions.GetPlayer1Name() });
			}else {
				Debug.LogError("Else notifyReady");
			}
			
			initiateGame();
		}
	}
	
	/// <summary>
	/// Only the server sends. The obstacle list is split into four parallel lists, corridor,
	/// deviation, distance and object index, in the same order, serialized, and sent as UTF-8 bytes
	/// to the other peers.
	/// </summary>
	[RPC]
	public void sendMap(ArrayList obstaclesMap)
	{
		if(Network.peerType == NetworkPeerType.Server)
		{
			MGObstacleData mgobstacleData = new MGObstacleData();

			mgobstacleData.corridors = new ArrayList();
			mgobstacleData.desviations = new ArrayList();
			mgobstacleData.distances = new ArrayList();
			mgobstacleData.objectIndexs = new ArrayList();

			foreach (obstacleData obData in obstaclesMap)
			{
				mgobstacleData.corridors.Add(obData.corridor);
				mgobstacleData.desviations.Add(obData.desviation);
				mgobstacleData.distances.Add(obData.distance);
				mgobstacleData.objectIndexs.Add(obData.objectIndex);
			}

			byte[] bytes = Encoding.UTF8.GetBytes (mgobstacleData.Serialize());

			Debug.LogError("Enviando.....");
			networkView.RPC("ReadMap",RPCMode.Others,new object[]{bytes});
		}
	}

	/// <summary>
	/// Rebuilds each obstacle from position i of the four parallel lists, using the corridor count
	/// as the length; all four lists must have the same number of entries.
	/// </summary>
	[RPC]
	void ReadMap(byte[] obstacles)
	{
		MGObstacleData mgobstacleData = MGObstacleData.Deserialize(Encoding.UTF8.GetString(obstacles));

		Debug.LogError("---Leyendo obstaculos---");

		ArrayList _obstaclesMap = new ArrayList();
		for(int i = 0; i < mgobstacleData.corridors.Count; i ++)
		{
			_obstaclesMap.Add(new obstacleData((float)(mgobstacleData.distances[i]), (int)(mgobstacleData.corridors[i]), (int)(mgobstacleData.objectIndexs[i]), (float)(mgobstacleData.desviations[i])));
		}

		// Both boards receive the same ArrayList instance, not two separate lists.
		gameBoardLocalPlayer.GetComponent<game_control>().obstaclesMap = _obstaclesMap;
		gameBoardRemotePlayer.GetComponent<game_control>().obstaclesMap = _obstaclesMap;
	}

	/// <summary>
	/// Reuses the single event instance, so the values must be serialized before the next call
	/// changes them, which happens here in the same call.
	/// </summary>
	[RPC]
	public void sendEventList(float meter, int eventList)
	{
		mgEventListControl.meter = meter;
		mgEventListControl.eventType = eventList;

		networkView.RPC("ReadEventControl", RPCMode.Others, new object[]{mgEventListControl.Serialize()});
	}

	/// <summary>
	/// The local variable shadows the field of the same name. Each received event is appended to
	/// the local board's eventListLogger, with the int converted back to the eventList enum.
	/// </summary>
	[RPC]
	void ReadEventControl(string game_event)
	{
		MGEventListControl mgEventListControl = MGEventListControl.Deserialize(game_event);
		gameBoardLocalPlayer.GetComponent<game_control>().eventListLogger.Add(new eventList_control(mgEventListControl.meter, (eventList)(mgEventListControl.eventType)));
	}
	
	void OnDisconnectedFromServer(NetworkDisconnection info) {
        if (info == NetworkDisconnection.Disconnected)
            Debug.LogWarning("SERVER DISCONNECTED");
        else if(info == NetworkDisconnection.LostConnection)
			Debug.LogWarning("CONNECTION LOST");
        else
        	Debug.LogWarning("Successfully disconnected from the server");
    }
	
	/// <summary>
	/// Retries straight away with a new poll, unlike CheckHostList's scheduled retry, and a failed
	/// join counts toward the same limit as an empty poll.
	/// </summary>
	void OnFailedToConnect(NetworkConnectionError error) {
		// The failed join is counted and the search goes on from a clean status.
		net_status = Type_Net_Status.waiting_data;
		net_hotlist_check_number++;
		if (net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode) {
			TryToConnect();
		
		} else {
			CheckHostList();
		}
    }
	
	/// <summary>
	/// A peer joined, so the hosting timeout is cancelled and the host stays up.
	/// </summary>
	void OnPlayerConnected()
	{
		CancelInvoke("WaitAsHostFinished");
		
		
	}
	
	void OnPlayerDisconnected()
	{
		Debug.LogError("Finish Game");
	}
	
	/// <summary>
	/// Restarts the connect loop after 15 s with whatever role type_net_role currently holds.
	/// </summary>
	void OnFailedToConnectToMasterServer(NetworkConnectionError info) 
	{
		Invoke("TryToConnect", 15f);
	}
	
	/// <summary>
	/// A server unregisters before disconnecting; a client only disconnects. The cached host list
	/// is cleared so a later search does not start from stale entries.
	/// </summary>
	void OnDestroy()
	{
		if(Network.isServer) {
			MasterServer.UnregisterHost();
			Network.Disconnect();
			
		} else if(Network.isClient) {
        	Network.Disconnect();
		}
		
		MasterServer.ClearHostList();
	}
#endregion
	
	/// <summary>
	/// A stored music setting of 0 turns off the AudioSource on the object tagged Music; with no
	/// stored key the music is left as it is. Registering with the soap service here lets its
	/// callbacks (SoapMessage, SuccessfulConnection, Failed) reach this object. Default character
	/// names cover a scene started without a selection, and the time count starts here.
	/// </summary>
	public void Awake()
	{
		if(PlayerPrefs.HasKey("settings_music"))
		{
			if(PlayerPrefs.GetInt("settings_music") == 0) 
			{
				GameObject.FindGameObjectWithTag ("Music").GetComponent<AudioSource> ().enabled = false;
			}
		}
		
		soap_Service_Script.NotifyMe(this);
		mgEventListControl = new MGEventListControl ();
		if(GameOptions.GetPlayer1Name() == null) {
			GameOptions.SetPlayer1Name("sht_australia_01");
		}
		
		if(GameOptions.GetPlayer2Name() == null) {
			GameOptions.SetPlayer2Name("nrm_columbia_01");
		}
		
		SetTypeMode(GameOptions.game_mode);
		
		finalGame = false;
		
		Spend_Time.StartCountTime();
	}
	
	/// <summary>
	/// The pause button stays hidden until messagesOff shows it; SetCameraType hides it again.
	/// </summary>
	void Start()
	{
		if (button_Pause != null) {
			button_Pause.SetActive(false);
		}
	}
	
	public override void SetTypeMode(Type_Mode tm)
	{
		type_mode = tm;
	}
	
	/// <summary>
	/// Divides the template collider's size and centre by the player's local scale on each axis and
	/// writes the result into the player's own BoxCollider, then enables it. For example, with
	/// scale (2, 2, 2) and template size (1, 3, 1) the collider size becomes (0.5, 1.5, 0.5).
	/// </summary>
	private void changeColliderRuntime(GameObject player, BoxCollider col)
	{
		Vector3 newSize = new Vector3((1 / player.transform.localScale.x) * col.size.x, (1 / player.transform.localScale.y) * col.size.y, (1 / player.transform.localScale.z) * col.size.z);
		Vector3 newCenter = new Vector3((1 / player.transform.localScale.x) * col.center.x, (1 / player.transform.localScale.y) * col.center.y, (1 / player.transform.localScale.z) * col.center.z);
		
		player.GetComponent<BoxCollider>().size = newSize;
		player.GetComponent<BoxCollider>().center = newCenter;
		player.GetComponent<BoxCollider>().enabled = true;
		player.GetComponent<BoxCollider>().collider.enabled = true;
	}
	
	/// <summary>
	/// Builds one round. It sets the level, resets round state, instantiates both characters,
	/// parents them under their boards' player objects, and wires animation, colliders,
	/// controllers, sound and score into each board. It then selects which controller drives each
	/// board and starts the floors. Each step relies on the one before: PlayerControlData.initiate
	/// must run before its level and fenotype are read, and the character must be parented before
	/// its animation is handed over.
	/// </summary>
	private void initiate()
	{
		switch(gameType)
		{
		case (GameType.localPlayer_VS_localCPU):
			GetComponent<LevelControl>().setLevel_VS_CPU(initialLevel);
			
			break;
		case (GameType.localPlayer_VS_localPlayer):
		case (GameType.localPlayer_VS_remotePlayer):
			GetComponent<LevelControl>().setLevel_VS_REMOTE_or_LOCAL(initialLevel);
			
			// The remote board runs the same distance as the local one; the level setup above
			// fills in the local value.
			gameBoardRemotePlayer.GetComponent<game_control>().max_meters = gameBoardLocalPlayer.GetComponent<game_control>().max_meters;
			
			break;
		}
		
		player1finished = false;
		player2finished = false;
		player1points = 0;
		player2points = 0;
		winner = 0;
		winnerRect = new Rect(Screen.width / 2 - winnerRectWidth / 2,
							  winnerRectHeight / 2,
							  winnerRectWidth,
							  winnerRectHeight );
		
		//Localiza los personajes en la escena
		localCharacterString = GameOptions.GetPlayer1Name();
		remoteCharacterString = GameOptions.GetPlayer2Name();
		
		//Instanciación
		switch(localCharacterString)
		{
		case ("big_england_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Inglaterra;
			break;		
		case ("big_germany_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Alemania;
			break;	
		case ("big_ghana_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Ghana;
			break;	
		case ("nrm_belgium_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Belgica;
			break;	
		case ("nrm_bosnia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Bosnia;
			break;	
		case ("nrm_brasil_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Brazil;
			break;	
		case ("nrm_cameron_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Camerun;
			break;	
		case ("nrm_chile_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Chile;
			break;	
		case ("nrm_columbia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Colombia;
			break;	
		case ("nrm_costarica_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.CostaRica;
			break;	
		case ("nrm_espana_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.España;
			break;
		case ("nrm_france_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Francia;
			break;	
		case ("nrm_greece_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Grecia;
			break;	
		case ("nrm_honduras_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Honduras;
			break;	
		case ("nrm_iran_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Iran;
			break;	
		case ("nrm_italy_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Italia;
			break;	
		case ("nrm_japan_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Japon;
			break;	
		case ("nrm_mexico_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Mexico;
			break;	
		case ("nrm_portugal_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Portugal;
			break;	
		case ("nrm_switzerland_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Suiza;
			break;	
		case ("nrm_uruguay_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Uruguay;
			break;	
		case ("sht_australia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Australia;
			break;	
		case ("sht_costamarfil_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.CostaDeMarfil;
			break;	
		case ("sht_croatia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Croacia;
			break;	
		case ("sht_ecuador_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Ecuador;
			break;	
		case ("wmn_argelia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Argelia;
			break;	
		case ("wmn_argentina_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Argentina;
			break;	
		case ("wmn_EEUU_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.EEUU;
			break;
		case ("wmn_holland_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Holanda;
			break;	
		case ("wmn_korea_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.CoreaDelSur;
			break;	
		case ("wmn_Nigeria_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Nigeria;
			break;	
		case ("wmn_Rusia_01"):
			localPlayer = Instantiate(Resources.Load(localCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardLocalPlayer.GetComponent<PlayerControlData>().character = CharacterType.Rusia;
			break;	
			
		}
		
		// Same mapping as above, for the second player's board.
		switch(remoteCharacterString)
		{
		case ("big_england_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Inglaterra;
			break;		
		case ("big_germany_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Alemania;
			break;	
		case ("big_ghana_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Ghana;
			break;	
		case ("nrm_belgium_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Belgica;
			break;	
		case ("nrm_bosnia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Bosnia;
			break;	
		case ("nrm_brasil_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Brazil;
			break;	
		case ("nrm_cameron_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Camerun;
			break;	
		case ("nrm_chile_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Chile;
			break;	
		case ("nrm_columbia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Colombia;
			break;	
		case ("nrm_costarica_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.CostaRica;
			break;	
		case ("nrm_espana_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.España;
			break;
		case ("nrm_france_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Francia;
			break;	
		case ("nrm_greece_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Grecia;
			break;	
		case ("nrm_honduras_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Honduras;
			break;	
		case ("nrm_iran_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Iran;
			break;	
		case ("nrm_italy_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Italia;
			break;	
		case ("nrm_japan_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Japon;
			break;	
		case ("nrm_mexico_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Mexico;
			break;	
		case ("nrm_portugal_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Portugal;
			break;	
		case ("nrm_switzerland_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Suiza;
			break;	
		case ("nrm_uruguay_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Uruguay;
			break;	
		case ("sht_australia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Australia;
			break;	
		case ("sht_costamarfil_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.CostaDeMarfil;
			break;	
		case ("sht_croatia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Croacia;
			break;	
		case ("sht_ecuador_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Ecuador;
			break;	
		case ("wmn_argelia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Argelia;
			break;	
		case ("wmn_argentina_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Argentina;
			break;	
		case ("wmn_EEUU_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.EEUU;
			break;
		case ("wmn_holland_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Holanda;
			break;	
		case ("wmn_korea_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.CoreaDelSur;
			break;	
		case ("wmn_Nigeria_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Nigeria;
			break;	
		case ("wmn_Rusia_01"):
			remotePlayer = Instantiate(Resources.Load(remoteCharacterString), Vector3.zero, Quaternion.identity) as GameObject;
			gameBoardRemotePlayer.GetComponent<PlayerControlData>().character = CharacterType.Rusia;
			break;	
			
		}
		
		
		//Inicialización de los personajes
		gameBoardLocalPlayer.GetComponent<PlayerControlData>().initiate();
		gameBoardRemotePlayer.GetComponent<PlayerControlData>().initiate();
		
		// The remote board's CPU behaviour value comes from its level, which
		// PlayerControlData.initiate has just set up.
		gameBoardRemotePlayer.GetComponent<game_control>().dumbness = gameBoardRemotePlayer.GetComponent<PlayerControlData>().level.dumbNess;
		
		//Empalme del personaje con el juego
		gameBoardLocalPlayer.GetComponent<game_control>().player.transform.parent = gameBoardLocalPlayer.transform;
		gameBoardRemotePlayer.GetComponent<game_control>().player.transform.parent = gameBoardRemotePlayer.transform;
		
		gameBoardLocalPlayer.GetComponent<PlayerControlData>().setAdjustmenfOfColliderParams(gameBoardLocalPlayer.GetComponent<game_control>().player,
                                                                                            gameBoardLocalPlayer.GetComponent<PlayerControlData>().fenotype,
                                                                                            PlayerConnectionType.local);
		
		gameBoardRemotePlayer.GetComponent<PlayerControlData>().setAdjustmenfOfColliderParams(gameBoardRemotePlayer.GetComponent<game_control>().player,
                                                                                              gameBoardRemotePlayer.GetComponent<PlayerControlData>().fenotype,
                                                                                              PlayerConnectionType.remote);
		
		// The character model sits at the local origin of its board's player object, so it follows
		// that object's movement.
		localPlayer.transform.parent = gameBoardLocalPlayer.GetComponent<game_control>().player.transform;
		remotePlayer.transform.parent = gameBoardRemotePlayer.GetComponent<game_control>().player.transform;
		
		localPlayer.transform.localPosition = new Vector3(0, 0, 0);
		remotePlayer.transform.localPosition = new Vector3(0, 0, 0);
		
		//Asignación de las animaciones al personaje
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().anim = localPlayer.GetComponent<PlayerData>().GetAnimation();
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().anim = remotePlayer.GetComponent<PlayerData>().GetAnimation();
		
		//Definición de los nombres de las animaciones del personaje.
		string[] nameAnimationsVelocityLocal = localPlayer.GetComponent<PlayerData>().GetAnimationVelocity();
		string[] nameAnimationsVelocityRemote = remotePlayer.GetComponent<PlayerData>().GetAnimationVelocity();
		
		localPlayer.GetComponent<PlayerData>().ShowPlayerIndex(0);
		remotePlayer.GetComponent<PlayerData>().ShowPlayerIndex(1);
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().updateAnimationNames(nameAnimationsVelocityLocal[0],
                                                                                                                       nameAnimationsVelocityLocal[1],
                                                                                                                       nameAnimationsVelocityLocal[2],
                                                                                                                       nameAnimationsVelocityLocal[3],
                                                                                                                       nameAnimationsVelocityLocal[4]);
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().updateAnimationNames(nameAnimationsVelocityRemote[0],
                                                                                                                        nameAnimationsVelocityRemote[1],
                                                                                                                        nameAnimationsVelocityRemote[2],
                                                                                                                        nameAnimationsVelocityRemote[3],
                                                                                                                        nameAnimationsVelocityRemote[4]);
		
        //Son las velocidades medias a las que el personaje empieza o cesa de jugar la animación.
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().newTime(
                                      gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().accelerationToPlayAnimationToJump,
                                      gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().accelerationToPlayAnimationToRunDown);
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().newTime(
                                      gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().accelerationToPlayAnimationToJump,
                                      gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().accelerationToPlayAnimationToRunDown);
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().UpdateVelocity();
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().UpdateVelocity();
		
		// initiate runs before the component is enabled, so its update never runs with unset
		// animation data.
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().initiate();
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().enabled = true;
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().initiate();
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<AnimationControl>().enabled = true;
		
		//Actualización de la altura de los puntos cuando son recogidos
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<points_control>().heightAdjustToFenotype(gameBoardLocalPlayer.GetComponent<PlayerControlData>().fenotype);
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<points_control>().heightAdjustToFenotype(gameBoardRemotePlayer.GetComponent<PlayerControlData>().fenotype);
		
		//Caminos del remoto
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().left_way = gameBoardRemotePlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotLeft");
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().right_way = gameBoardRemotePlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotRight");
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().left_way = gameBoardRemotePlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotLeft");
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().right_way = gameBoardRemotePlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotRight");
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().gameController = gameBoardRemotePlayer ;
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().gameControllerLocal = gameBoardLocalPlayer;
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().gameController= gameBoardLocalPlayer ;
		
		//Caminos del local
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().left_way = gameBoardLocalPlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotLeft");
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().right_way = gameBoardLocalPlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotRight");
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().left_way = gameBoardLocalPlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotLeft");
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().right_way = gameBoardLocalPlayer.GetComponent<game_control>().transform.FindChild("GameLimits").transform.FindChild("centerPivotRight");
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().gameController = gameBoardRemotePlayer ;
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().gameControllerLocal = gameBoardLocalPlayer;
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().gameController= gameBoardLocalPlayer ;
		
		//Ajuste del offset de los colliders de los personajes
		changeColliderRuntime(gameBoardLocalPlayer.GetComponent<game_control>().player, gameBoardLocalPlayer.GetComponent<PlayerControlData>().boxcollider0);
		changeColliderRuntime(gameBoardRemotePlayer.GetComponent<game_control>().player, gameBoardRemotePlayer.GetComponent<PlayerControlData>().boxcollider0);
		
		switch(localCharacter) {
		case (CharacterType.Colombia):
			changeColliderRuntime(gameBoardLocalPlayer.GetComponent<game_control>().player, gameBoardLocalPlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		case (CharacterType.Alemania):
			
			changeColliderRuntime(gameBoardLocalPlayer.GetComponent<game_control>().player, gameBoardLocalPlayer.GetComponent<PlayerControlData>().boxcollider3);
			
			break;
		case (CharacterType.Holanda):
			changeColliderRuntime(gameBoardLocalPlayer.GetComponent<game_control>().player, gameBoardLocalPlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		case (CharacterType.Colombia_AlterEgo):
			changeColliderRuntime(gameBoardLocalPlayer.GetComponent<game_control>().player, gameBoardLocalPlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		}
		
		switch(remoteCharacter) {
		case (CharacterType.Colombia):
			changeColliderRuntime(gameBoardRemotePlayer.GetComponent<game_control>().player, gameBoardRemotePlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		case (CharacterType.Alemania):
			
			changeColliderRuntime(gameBoardRemotePlayer.GetComponent<game_control>().player, gameBoardRemotePlayer.GetComponent<PlayerControlData>().boxcollider3);
			
			break;
		case (CharacterType.Holanda):
			changeColliderRuntime(gameBoardRemotePlayer.GetComponent<game_control>().player, gameBoardRemotePlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		case (CharacterType.Colombia_AlterEgo):
			changeColliderRuntime(gameBoardRemotePlayer.GetComponent<game_control>().player, gameBoardRemotePlayer.GetComponent<PlayerControlData>().boxcollider0);
			break;
		}
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<collision_control>().gameController = gameBoardLocalPlayer;
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<collision_control>().gameController = gameBoardRemotePlayer;
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<collision_control>().playerControlAnimated = gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>();
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<collision_control>().playerControlAnimated_Remote = gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>();
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<collision_control>().playerControlAnimated = gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>();
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<collision_control>().playerControlAnimated_Remote = gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>();
		
		//Se asigna el texto para mostrar la puntuación.
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<points_control>().scoreHandler = scoreHandler;
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<points_control>().scoreHandler = scoreHandler;
		
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().soundHolder = soundHandler;
		gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<collision_control>().soundHolder = soundHandler;
		
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().soundHolder = soundHandler;
		gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<collision_control>().soundHolder = soundHandler;
		
		// In every mode the local board is driven by PlayerControlAnimated and the remote board by
		// PlayerControlAnimated_Remote; only the connection type differs (CPU, local2 or remote).
		// The network case does not call activateOtherPlayer, so the boards keep the active state
		// they already have.
		switch(gameType)
		{
		case (GameType.localPlayer_VS_localCPU):
			gameBoardLocalPlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.local;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = true;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = false;
			
			gameBoardRemotePlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.CPU;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = false;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = true;
			
			activateOtherPlayer();
			
			break;
		case (GameType.localPlayer_VS_localPlayer):
			gameBoardLocalPlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.local;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = false;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = true;
			
			gameBoardRemotePlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.local2;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = false;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = true;
			
			activateOtherPlayer();
			
			break;
		case (GameType.localPlayer_VS_remotePlayer):
			gameBoardLocalPlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.local;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = false;
			gameBoardLocalPlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = true;
			
			gameBoardRemotePlayer.GetComponent<game_control>().playerConnection = PlayerConnectionType.remote;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated>().enabled = false;
			gameBoardRemotePlayer.GetComponent<game_control>().player.GetComponent<PlayerControlAnimated_Remote>().enabled = true;

			break;
		}
		
		gameRules.GetComponent<game_rules_refresh>().initiate ();
		
		// Order matters: the local board initiates first, the remote board gets its turn, jump and
		// go-down distances from its level, then the local board's initiateOther runs, and last
		// the remote board's own initiateLocal and initiateOther.
		gameBoardLocalPlayer.GetComponent<game_control>().initiateLocal();
		
		gameBoardRemotePlayer.GetComponent<game_control>().minimunDistanceToTurn = gameBoardRemotePlayer.GetComponent<PlayerControlData>().level.minDistanceToTurn;
		gameBoardRemotePlayer.GetComponent<game_control>().minimunDistanceToJump = gameBoardRemotePlayer.GetComponent<PlayerControlData>().level.minDistanceToJump;
		gameBoardRemotePlayer.GetComponent<game_control>().minimunDistanceToGoDown = gameBoardRemotePlayer.GetComponent<PlayerControlData>().level.minDistanceToGoDown;
		
		gameBoardLocalPlayer.GetComponent<game_control>().initiateOther();
		initiateOtherPlayer();
		
		game_rules.speed = initialSpeed;
		
		// The remote board does not update until activateRemote runs, after 5 s in network mode or
		// at once in other modes.
		gameBoardLocalPlayer.GetComponent<game_control>().enableUpdate = true;
		gameBoardRemotePlayer.GetComponent<game_control>().enableUpdate = false;
		
		gameBoardLocalPlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().enabled = true;
		gameBoardRemotePlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().enabled = true;
		
		// The speed background is only enabled in the Normal camera mode.
		if (GameOptions.camera_mode == Type_Camera.Normal) {
			transform.FindChild("BG_Velocity").GetComponent<background_control>().enabled = true;
		}
		
		mainSongHandler.GetComponent<AudioSource>().Play();
		
		gameBoardRemotePlayer.GetComponent<game_control>().distanceToStartGoalParticles = gameBoardLocalPlayer.GetComponent<game_control>().distanceToStartGoalParticles;

		if(type_mode == Type_Mode.versus_net) {
			Invoke("activateRemote", 5f);
		}else{
			activateRemote();
		}
	}
	
	/// <summary>
	/// Zeroing the floor distance and meters when updates start means the remote board counts from
	/// zero, so the 5 s network delay does not count as distance.
	/// </summary>
	private void activateRemote()
	{
		gameBoardRemotePlayer.GetComponent<game_control>().enableUpdate = true;		
		gameBoardRemotePlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().distance = 0;
		gameBoardRemotePlayer.GetComponent<game_control>().meters = 0;
	}
	
	/// <summary>
	/// Message timeline: the starting message at 0 s, the shoot message at 3 s, and at 4 s
	/// messagesOff clears them and sets startGame, which lets Update call initiate.
	/// </summary>
	public void initiateGame()
	{
		menuHandler.GetComponent<MessagesController>().SetMessage(Type_Ingame_Message.starting);
		
		Invoke("changeToShoot", 3f);
		Invoke("messagesOff", 4f);
	}
	
	public void changeToShoot()
	{
		menuHandler.GetComponent<MessagesController>().SetMessage(Type_Ingame_Message.shoot);
	}
	
	/// <summary>
	/// The pause button is shown in every mode except network play. Auxiliary floors run only for
	/// the velocity game in the Normal camera. A network server unregisters its host again once
	/// play starts.
	/// </summary>
	public void messagesOff()
	{
		if (button_Pause != null && GameOptions.GetGameMode() != Type_Mode.versus_net) {
			button_Pause.SetActive(true);
		}
		
		menuHandler.GetComponent<MessagesController>().TurnOffMessages();
		startGame = true;
		Debug.LogWarning("Message off");
		if (GameOptions.camera_mode == Type_Camera.Normal && GameOptions.GetGameToLoad() == Type_Game_To_Load.velocity) {
			transform.FindChild("Auxfloor1").GetComponent<floor_behaviour>().enabled = true;
			transform.FindChild("Auxfloor2").GetComponent<floor_behaviour>().enabled = true;
		}
		
		if (GameOptions.GetGameMode() == Type_Mode.versus_net && Network.isServer) {
			MasterServer.UnregisterHost();
		}
	}
	
	public void goGame()
	{
	}

	private void activateOtherPlayer()
	{
		gameBoardLocalPlayer.SetActive(true);
		gameBoardRemotePlayer.SetActive(true);
	}
	
	private void initiateOtherPlayer()
	{
		gameBoardRemotePlayer.GetComponent<game_control>().initiateLocal();
		gameBoardRemotePlayer.GetComponent<game_control>().initiateOther();
	}
	
	/// <summary>
	/// Called with a board's final points; the winner is decided in Update only after both players
	/// have reported.
	/// </summary>
	public void getPlayer1Points(float points)
	{
		player1points = points;
		player1finished = true;
	}
	
	public void getPlayer2Points(float points)
	{
		player2points = points;
		player2finished = true;
	}
	
	/// <summary>
	/// Destroys both player objects, rewinds both boards' indices, floors and meters, and queues a
	/// new round. startGame is cleared and the ready and selection flags are set, so initiate runs
	/// only after initiateGame's messages finish and messagesOff sets startGame again. winner is
	/// checked before it is zeroed, so a player 1 win raises initialLevel by one.
	/// </summary>
	private void reset()
	{
		Destroy(gameBoardLocalPlayer.GetComponent<game_control>().player);
		Destroy(gameBoardRemotePlayer.GetComponent<game_control>().player);
		
		GetComponent<PlayerSelection_Control>().showMenu = false;
		gameBoardLocalPlayer.GetComponent<game_control>().showPoints = false;
		gameBoardRemotePlayer.GetComponent<game_control>().showPoints = false;
		gameBoardLocalPlayer.GetComponent<game_control>().enableUpdate = false;
		gameBoardRemotePlayer.GetComponent<game_control>().enableUpdate = false;
		gameBoardLocalPlayer.GetComponent<game_control>().obstaclesMap_Index = 0;
		gameBoardRemotePlayer.GetComponent<game_control>().obstaclesMap_Index = 0;
		gameBoardLocalPlayer.GetComponent<game_control>().distanceMarkersIndex = 0;
		gameBoardRemotePlayer.GetComponent<game_control>().distanceMarkersIndex = 0;
		gameBoardLocalPlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().distance = 0;
		gameBoardRemotePlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().distance = 0;
		
		gameBoardLocalPlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().enabled = false;
		gameBoardRemotePlayer.GetComponent<game_control>().floor.GetComponent<floor_behaviour>().enabled = false;
		
		gameBoardLocalPlayer.GetComponent<game_control>().meters = 0;
		gameBoardRemotePlayer.GetComponent<game_control>().meters = 0;
		
		player1ready = false;
		player2ready = false;
		player2finished = false;
		player2finished = false;
		finalGame = false;
		startGame = false;
		
		player1ready = true;
		player2ready = true;
		gameSelected = true;
		
		if (winner == 1) initialLevel++;
		
		player1points = 0;
		player2points = 0;
		winner = 0;
		initiateGame();
	}
	
	
	
	void Update()
	{
		
		// The winner is recomputed on every frame while both flags are set, but the block below
		// acts once. For example, 120 against 95 gives winner 1 with 120 points, and a tie gives
		// -1.
		if(player1finished && player2finished)
		{
			if(player1points > player2points)
			{
				winner = 1;
				playerWinnerPoints = player1points;
			}
			else if(player2points > player1points)
			{
				winner = 2;
				playerWinnerPoints = player2points;
			}
			else if(player2points == player1points)
			{
				winner = -1;
				playerWinnerPoints = player2points;
			}
			
			if (!finalGame) {
				finalGame = true;
				
				Spend_Time.UpdateGameTime();
				
				scoreHandler.GetComponent<ScoreHandler>().ShowFinalScore();
				
				// Both calls pass the host first: on the client the ids and scores are swapped, so
				// with scores [40, 70] on the client the upload gives the host 70 and the client
				// 40.
				if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game) {
					if (Network.isServer) {
						soap_Service_Script.SendResultHost(GameOptions.GetIdUser(), 
						                                    GameOptions.GetIdUserOtherPlayer(),
						                                    (int)GameOptions.GetGameToLoad(),
						                                    GameOptions.GetDate(),
						                                    (int)scoreHandler.GetComponent<ScoreHandler>().scores[0],
						                                    (int)scoreHandler.GetComponent<ScoreHandler>().scores[1]);
					} else {
						soap_Service_Script.SendResultClient(GameOptions.GetIdUserOtherPlayer(), 
						                                    GameOptions.GetIdUser(),
						                                    (int)GameOptions.GetGameToLoad(),
						                                    GameOptions.GetDate(),
						                                    (int)scoreHandler.GetComponent<ScoreHandler>().scores[1],
						                                    (int)scoreHandler.GetComponent<ScoreHandler>().scores[0]);
					}
				}
				
				// Scores are cleared only after the upload has read them.
				scoreHandler.GetComponent<ScoreHandler>().scores[0] = 0;
				scoreHandler.GetComponent<ScoreHandler>().scores[1] = 0;
			}
		}
		
		// The ready and selection flags are cleared before initiate, so a round is set up once per
		// time the flags are raised.
		if(player1ready && player2ready  && gameSelected && startGame)
		{
			player1ready = false;
			player2ready = false;
			gameSelected = false;
			
			GetComponent<PlayerSelection_Control>().showMenu = false;
			
			initiate();
		}
		
	}

	/// <summary>
	/// In AR mode nothing starts here and the match waits for NotifyTargetFound; any other camera
	/// type starts at once.
	/// </summary>
	public override void SetCameraType (Type_Camera type)
	{
		Debug.LogError(type);
		
		if (button_Pause != null) {
			button_Pause.SetActive(false);
		}
		if(type == Type_Camera.AR) {
			
		} else {
			StartNow();
		}
	}
	
	/// <summary>
	/// applicationStarted makes StartNow run only on the first target detection, even if the target
	/// is lost and found again.
	/// </summary>
	public override void NotifyTargetFound ()
	{
		Debug.LogError(applicationStarted);
		if (!applicationStarted) {
			applicationStarted = true;
			StartNow();
		}
	}
	
	/// <summary>
	/// Maps type_mode to gameType. In CPU and local versus, the local board gets the big goal and
	/// the remote board is marked as already through the goal. In network mode neither is, and the
	/// role is set to client so the first TryToConnect searches before hosting. A null local board
	/// skips these settings, and in network mode it skips the connection attempt too.
	/// </summary>
	private void StartNow ()
	{
		switch(type_mode)
		{
		case (Type_Mode.cpu):
			gameType = GameType.localPlayer_VS_localCPU;
			if (gameBoardLocalPlayer != null) {
				gameBoardLocalPlayer.GetComponent<game_control>().bigGoal = true;
			
				gameBoardRemotePlayer.GetComponent<game_control>().bigGoal = false;
				gameBoardRemotePlayer.GetComponent<game_control>().passedThorughGoal = true;
			}
			initiateGame();
		break;
		case (Type_Mode.versus_local):
			gameType = GameType.localPlayer_VS_localPlayer;
			if (gameBoardLocalPlayer != null) {
				gameBoardLocalPlayer.GetComponent<game_control>().bigGoal = true;
			
				gameBoardRemotePlayer.GetComponent<game_control>().bigGoal = false;
				gameBoardRemotePlayer.GetComponent<game_control>().passedThorughGoal = true;
			}
			initiateGame();
		break;
		case (Type_Mode.versus_net):
			gameType = GameType.localPlayer_VS_remotePlayer;
			if (gameBoardLocalPlayer != null) {
				gameBoardLocalPlayer.GetComponent<game_control>().bigGoal = false;
				gameBoardRemotePlayer.GetComponent<game_control>().bigGoal = false;
				gameBoardRemotePlayer.GetComponent<game_control>().passedThorughGoal = false;
				gameBoardRemotePlayer.GetComponent<game_control>().passedThorughGoal = false;
				type_net_role = Type_Net_Role.client;
				
				menuHandler.GetComponent<MessagesController>().SetMessage(Type_Ingame_Message.waiting_for_players);
				TryToConnect();
			}
		break;
		}
		
		// In network play the skill game's start message comes later from SuccessfulConnection or
		// initiateHost instead of here.
		if (GameOptions.game_to_load == Type_Game_To_Load.skill && gameType != GameType.localPlayer_VS_remotePlayer) {
			transform.GetComponent<SkillGameController>().startGameMessage();
		}
	}

	/// <summary>
	/// Hands the failure to the skill game controller and hides the soap message panel.
	/// </summary>
	public void FailedConnection ()
	{
		transform.GetComponent<SkillGameController>().Failed();
		ResetSoapMessages();
	}

	public void Failed ()
	{
		FailedConnection();
	}
	
	/// <summary>
	/// Does nothing once the match has ended, though the panel is still hidden. The server sends
	/// its own data with the stored date to the client, which lets the client confirm the room, and
	/// then starts 0.5 s later. The client starts the velocity game at once, or loads characters
	/// for the skill game.
	/// </summary>
	public void SuccessfulConnection ()
	{
		Debug.Log ("Successful " + Network.isServer);
		if (!finalGame) {
			if(Network.isServer) {
				soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), GameOptions.GetDate(), GameOptions.GetPlayer1Name());
				byte[] bytes = Encoding.UTF8.GetBytes(soap_Data.Serialize());
				networkView.RPC ("NotifyReadyD", RPCMode.Others, new object[] { bytes });
				Invoke("initiateHost", 0.5f);
				
			} else if(GameOptions.GetGameToLoad() == Type_Game_To_Load.velocity) {
				initiateGame();
			} else {
				transform.GetComponent<SkillGameController>().loadCharacters();
				transform.GetComponent<SkillGameController>().startGameMessage();
			}
		}
		
		ResetSoapMessages();
	}

	public void ResetSoapMessages ()
	{
		panel_SoapMessages.gameObject.SetActive(false);
		text_SoapMessages.text = string.Empty;
	}
	
	/// <summary>
	/// Delayed start for the server after it has sent its data: the velocity game goes through
	/// initiateGame, and any other game loads the skill characters and shows the start message.
	/// </summary>
	private void initiateHost()
	{
		if(GameOptions.GetGameToLoad() == Type_Game_To_Load.velocity) {
			initiateGame();
		} else {
			transform.GetComponent<SkillGameController>().loadCharacters();
			transform.GetComponent<SkillGameController>().startGameMessage();
		}
	}
}
