/*
 * Coordinates a two-player power-shooting match in CPU, local versus or networked mode, with one
 * PowerShootingControl and ball mover per player. StartNow either loads characters and runs the
 * start messages or begins the network search, and after the messages Shoot arms both shooters at
 * once. For player 2, Shoot schedules a CPU shot timed from power_bar_p2 or polls the queue of
 * rival shots received by RPC. Shooters report back through NotifyShootPerformed and
 * NotifyShootFinished, which re-arm a player or mark them finished. When every entry of
 * players_finished is true the scoreboard is shown, and competitive net results go out through the
 * SOAP service. Networking flips between searching the master server as client and hosting, while
 * an AFK invoke ends net matches whose turn timer lapses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class PowerShooterGameControl : NetGameControl, I_SoapEvent 
{
	public float rounds = 3;
	public float shoots_per_round = 10;
	public float seconds_to_start_game = 2;
	public PowerBarControl power_bar_p2;
	public Transform game_surface;
	public ScoreHandler score_handler;
	public MessagesController messages_controller;
	/// <summary>
	/// Indexed like players: 0 for player 1, 1 for player 2.
	/// </summary>
	public powershoot_ball_movement[] ball_controller;
	
	private Type_TurnGame_Current_Player current_player; // Current Player
	/// <summary>
	/// Index 0 is player 1 and index 1 is player 2, matching players, pdata and players_finished.
	/// </summary>
	public PowerShootingControl[] input_control; // Referencia a los lanzadores
	public int shoot_index;
	public float seconds_to_complete_shoot = 5;

	//Loaded Players
	private GameObject[] players;
	private PlayerData[] pdata;
	public Transform initial_position_p1, initial_position_p2;

	//End round
	private bool[] players_finished;

	//Cpu Parameters
	private Vector2 player2_cpu_min_rnd_power;

	//Cpu Calutations
	private float cpu_probability_to_underpower = 0.15f;
	private float cpu_seconds_to_hit;

	//Networking parameters
	private Type_Net_Role type_net_role;
	private int net_hotlist_check_number;
	private Type_Net_Status net_status;
	/// <summary>
	/// FIFO of PSGShootData filled by RemoteShootData and consumed one entry at a time by
	/// PerformAutoShoot.
	/// </summary>
	public System.Collections.ArrayList shoots_to_view = new System.Collections.ArrayList();
	/// <summary>
	/// Guards NotifyReady and NotifyReadyD so that only the first ready message sets up the rival.
	/// </summary>
	private bool net_game_started;

	public string player1_char_name = "01";
	public string player2_char_name = "02";
	/// <summary>
	/// Sizes players, pdata and players_finished in StartNow.
	/// </summary>
	private int max_players = 2;

	//Button Pause
	public GameObject button_Pause;

    #region Services
    public RectTransform panel_SoapMessages;
    public Text text_SoapMessages;

    public void SoapMessage(int msgIdx)
    {
        // Only index -1 shows the loading panel; other indices change nothing.
        if (msgIdx == -1)
        {
            panel_SoapMessages.gameObject.SetActive(true);
            text_SoapMessages.text = "Cargando";
        }
    }

    public void SoapMessage(string msg, bool hide)
    {

    }

    public SoapService soap_Service_Script;
    private SoapData soap_Data;

    /// <summary>
    /// Holds a Time.time deadline for FailedConnection's result resend; 0 means none is pending.
    /// </summary>
    float accumulated_Time = 0;
    float time_To_Send_Score = 15f;

    #endregion

    /// <summary>
    /// Set once the scoreboard is shown. It stops AfkPlayer and SuccessfulConnection from acting
    /// and enables the resend path in FailedConnection.
    /// </summary>
    bool final_Game = false;

    void Awake()
    {
        // Music is muted only when the setting is stored as 0; a missing key leaves it playing.
        if (PlayerPrefs.HasKey("settings_music"))
        {
            if (PlayerPrefs.GetInt("settings_music") == 0)
            {
                GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().enabled = false;
            }
        }

        soap_Service_Script.NotifyMe(this);

        // Fallback resource names used by LoadCharacters when no character was chosen.
        if (GameOptions.GetPlayer1Name() == null)
            GameOptions.SetPlayer1Name("sht_australia_01");
        if (GameOptions.GetPlayer2Name() == null)
            GameOptions.SetPlayer2Name("nrm_columbia_01");

		messages_controller.SetMessage(Type_Ingame_Message.waiting_for_players);

        soap_Service_Script.NotifyMe(this);
        time_To_Send_Score = 15f;
        accumulated_Time = 0;
        final_Game = false;

        Spend_Time.StartCountTime();
	}

    void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    void Start()
    {
		
	}

	/// <summary>
	/// AR cameras wait for NotifyTargetFound to start; any other camera type starts at once.
	/// </summary>
	public override void SetCameraType(Type_Camera type){

		if (button_Pause != null)
			button_Pause.SetActive(false);

		if (type == Type_Camera.AR){
		}else{
            StartNow();
		}
			
	}

	public override void NotifyTargetFound(){
		// Only the first target detection starts the match.
		if ( !applicationStarted ){
			applicationStarted = true;
			
            StartNow();
		}
	}

	private void StartNow(){
		if ( button_Pause != null)
			button_Pause.SetActive(false);

		//Initial Setup depends on the Game Type
		players = new GameObject[max_players];
		pdata = new PlayerData[max_players];
		players_finished = new bool[max_players];

		switch(type_mode){
		case Type_Mode.cpu:
			LoadCharacters();
			StartGameMessage();
			break;
		case Type_Mode.versus_local:
			LoadCharacters();
			StartGameMessage();
			break;
		// Net mode loads characters only once the rival is ready, in NotifyReady or
		// SuccessfulConnection.
		case Type_Mode.versus_net:
			TryToConnect();
			break;
		}
	}

	private void LoadCharacters(){
		// Loads the prefab at the chosen name from Resources, places it at the start point and
		// parents it to the game surface.
		players[0] = Instantiate(Resources.Load(GameOptions.GetPlayer1Name())) as GameObject;
        players[0].transform.position = initial_position_p1.position;
		players[0].transform.parent = game_surface;

		players[1] = Instantiate(Resources.Load(GameOptions.GetPlayer2Name())) as GameObject;
        players[1].transform.position = initial_position_p2.position;
		players[1].transform.parent = game_surface;

		pdata[0] = players[0].GetComponent<PlayerData>();
		pdata[1] = players[1].GetComponent<PlayerData>();

        

        

		// Each character's power sets its bar's maximum through the shooter.
		input_control[0].ConfigPowerBar(pdata[0].power);
		input_control[1].ConfigPowerBar(pdata[1].power);

        pdata[0].GetAnimation().Play(pdata[0].GetFastIdleAnim());
        pdata[1].GetAnimation().Play(pdata[1].GetFastIdleAnim());

        ball_controller[0].SetBallHittingCharacter(pdata[0].GetAnimation(), pdata[0].GetFastShootAnim(), pdata[0].GetFastIdleAnim(),pdata[0].GetFastHittingPercent());
        ball_controller[1].SetBallHittingCharacter(pdata[1].GetAnimation(), pdata[1].GetFastShootAnim(), pdata[1].GetFastIdleAnim(),pdata[1].GetFastHittingPercent());

        pdata[0].ShowPlayerIndex(0);
        pdata[1].ShowPlayerIndex(1);
        
		// Player 2's power picks the CPU aim, e.g. power 3 gives base 0.3 plus up to 0.1 at
		// random; values outside 0–5 keep the previous vector.
		switch (pdata[1].GetPlayerPower()){
		case 0:
			player2_cpu_min_rnd_power = new Vector2(0.25f, 0.05f); break;
		case 1:
			player2_cpu_min_rnd_power = new Vector2(0.25f, 0.05f); break;
		case 2:
			player2_cpu_min_rnd_power =	new Vector2(0.25f, 0.1f); break;
		case 3:
			player2_cpu_min_rnd_power =	new Vector2(0.3f, 0.1f); break; 
		case 4:
			player2_cpu_min_rnd_power =	new Vector2(0.3f, 0.2f); break; 
		case 5:
			player2_cpu_min_rnd_power =	new Vector2(0.4f, 0.1f); break;
		}
	}

	private void StartGameMessage(){
		//First Message
		messages_controller.SetMessage(Type_Ingame_Message.starting);
		// Sequence: starting message for 3 s, then the shoot message, Shoot 0.5 s later and
		// messages cleared 2 s after that.
		Invoke("StartGameMessageFinished", 3);
	}
	private void StartGameMessageFinished(){
		messages_controller.SetMessage(Type_Ingame_Message.shoot);
		Invoke("QuitMessages", 2);

		switch(type_mode){
		case Type_Mode.cpu:
			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_local:
			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_net:
			Invoke("Shoot",0.5f);
			break;
		}
	}
	private void QuitMessages(){

		if (button_Pause != null)
			if (GameOptions.GetGameMode() != Type_Mode.versus_net)
				button_Pause.SetActive(true);

		messages_controller.SetMessage(Type_Ingame_Message.none);
		// Once the net match is underway the host is removed from the master server list.
		if ( GameOptions.GetGameMode() == Type_Mode.versus_net){
			if ( Network.isServer){
				MasterServer.UnregisterHost();
			}
		}
	}
	private void Shoot(){

        // Both players shoot at the same time, so both shooters are armed on each call.
        switch (type_mode)
        {
            case Type_Mode.cpu:
                input_control[0].SetControlType(Type_Live_Screen_Input_Control.single_human_control);
				input_control[0].CanShoot(true);
                input_control[1].SetControlType(Type_Live_Screen_Input_Control.cpu);
				input_control[1].CanShoot(true);
                CPUShootCalculation();
			break;
		case Type_Mode.versus_local:
				input_control[0].SetControlType(Type_Live_Screen_Input_Control.local_vs);
				input_control[0].CanShoot(true);
				input_control[1].SetControlType(Type_Live_Screen_Input_Control.local_vs);
				input_control[1].CanShoot(true);
			break;
		case Type_Mode.versus_net:
            Debug.Log("AFK TIME");
            // The timeout is armed only if none is pending, so repeated calls do not stack; a
            // local shot cancels it in NotifyShootPerformed.
            if (!IsInvoking("AfkPlayer"))
            {
                Invoke("AfkPlayer", timeOutTimer.timeToComplete);
                timeOutTimer.StartAgain();
            }
                

                input_control[0].SetControlType(Type_Live_Screen_Input_Control.single_human_control);
			input_control[0].CanShoot(true);
				input_control[1].SetControlType(Type_Live_Screen_Input_Control.net_human_player);
			input_control[1].CanShoot(true);
			
			// In net mode player 2 shoots only by replaying queued rival shots.
			WaitForShootsSync();
			break;
		}
	}

    public TimeOutTimer timeOutTimer;

    public void AfkPlayer()
    {
        // A timeout left pending once the match is over, or once this player has finished, ends nothing.
        if (final_Game || players_finished[0]) return;
        Debug.Log("DISCONNECTED");
        // Marks the match over before the scoreboard so later callbacks see it.
        final_Game = true;
        ShowFinalScoreBoard();
        OnDisconnectedFromServer(NetworkDisconnection.Disconnected);
    }

	private void CPUShootCalculation(){
		// With the 0.15 default, about 15% of CPU shots aim at x times a random value (at most 0.3
		// for power 3); the rest aim at x plus up to y (0.3–0.4). SecondsToValue turns the gap
		// from the current phase into a delay, and PerformAutoShootLocal then reads the bar.
		if ( UnityEngine.Random.value <= cpu_probability_to_underpower){
			cpu_seconds_to_hit = power_bar_p2.SecondsToValue(player2_cpu_min_rnd_power.x * UnityEngine.Random.value);
		}else{
            cpu_seconds_to_hit=  power_bar_p2.SecondsToValue(player2_cpu_min_rnd_power.x + (player2_cpu_min_rnd_power.y * UnityEngine.Random.value));
		}

        Invoke("PerformAutoShootLocal",cpu_seconds_to_hit);
		//Esperar tiempo y realizar disparo
    }

	/// <summary>
	/// Polls every 0.5 s until a rival shot arrives, then replays only the oldest one.
	/// </summary>
	private void WaitForShootsSync(){

		if ( shoots_to_view.Count == 0){
			Invoke("WaitForShootsSync", 0.5f);
		}else{
			PerformAutoShoot();
		}
	}

	public override void NotifyShootPerformed(int shoot_index, float power, int chain, float total_power){
		//Net Controller
		if (type_mode == Type_Mode.versus_net){
            

            Debug.Log("AFK TIME CANCEL");
            CancelInvoke("AfkPlayer");
            timeOutTimer.StopAgain();

            Debug.LogError("Notify Net Rival Shoot");
			PSGShootData psd = new PSGShootData();
			psd.shoot_power = power;
			psd.multiply_chain = input_control[0].GetChain();
			networkView.RPC("RemoteShootData", RPCMode.Others, psd.Serialize());
		}
	}

	public void NotifyShootFinished(Type_TurnGame_Current_Player player){

        // In net games each finished shot re-arms the AFK timeout unless one is already pending.
        if (GameOptions.GetGameMode() == Type_Mode.versus_net)
        {
            Debug.Log("AFK TIME");
                if (!IsInvoking("AfkPlayer"))
                {
                    Invoke("AfkPlayer",timeOutTimer.timeToComplete);
                    timeOutTimer.StartAgain();
                }
        }

		if ( !players_finished[(int)player]){
			// Once one player has finished, the other ends as soon as they lead: player 1 done at
			// 10 and player 2 reaching 11 ends player 2, and the scoreboard follows.
			if ( players_finished[0] && ( score_handler.scores[1] - score_handler.scores[0]) > 0) {
				NotifyPlayerEnd(player);
			}else if ( players_finished[1] && ( score_handler.scores[0] - score_handler.scores[1]) > 0) {
				NotifyPlayerEnd(player);
			}else{
				// Otherwise the player is re-armed. For player 2 the next CPU shot is scheduled or
				// the next rival net shot awaited; local versus needs nothing more.
				input_control[(int)player].CanShoot(true);
				if ( player != Type_TurnGame_Current_Player.player1){
					switch(type_mode){
					case Type_Mode.cpu:
						CPUShootCalculation();
						break;
					case Type_Mode.versus_local:
						
						break;
					case Type_Mode.versus_net:
						
						WaitForShootsSync();
						
						break;
					}
				}
			}
		}
	}

	public void NotifyPlayerEnd(Type_TurnGame_Current_Player player){
		Debug.LogError("Player Finished : "+player);
		// The scoreboard appears only when both entries are true.
		players_finished[(int)player] = true;
		CheckAllPlayersFinished();
	}

	private void CheckAllPlayersFinished(){

        bool round_Finished = true;

		foreach(bool b in players_finished){
			if (!b)
				round_Finished = false;
		}
		if (round_Finished){
            ShowFinalScoreBoard();
		}
	}

	private void NextPlayerTurn(){
		Debug.LogError("Reset Shoot Index");
		// Resets the shot count, swaps the current player and, through GetSceneReady, shows only
		// that player's character before calling Shoot.
		shoot_index = 0;
		Debug.LogError("Change Current Player");
		if (current_player == Type_TurnGame_Current_Player.player1)
			current_player = Type_TurnGame_Current_Player.player2;
		else
			current_player = Type_TurnGame_Current_Player.player1;

		
		GetSceneReady();
	}

	private void GetSceneReady(){
		Debug.LogError("GetSceneReady");
		if ( current_player == Type_TurnGame_Current_Player.player1){
			players[1].GetComponent<Animation>().Stop();
			players[1].SetActive(false);
			players[0].SetActive(true);
			players[0].GetComponent<Animation>().Play();
		}else{
			players[0].GetComponent<Animation>().Stop();
			players[0].SetActive(false);
			players[1].SetActive(true);
			players[1].GetComponent<Animation>().Play();
		}

		Shoot();
	}

	private void PerformAutoShoot(){
		// WaitForShootsSync calls this only when the queue has an entry.
		PSGShootData data = shoots_to_view[0] as PSGShootData;
		Debug.LogError(data.multiply_chain);
		input_control[1].MimicShoot(data.shoot_power, data.multiply_chain);
		shoots_to_view.RemoveAt(0);
	}

	private void PerformAutoShootLocal(){
		// Uses the bar's phase at the moment the invoke fires; the chain uses the +0.5 offset rule
		// of GetMultiplier(float).
		input_control[1].MimicShoot(power_bar_p2.GetNormalizedCurrentPower(), input_control[1].UpdateMultiplier( power_bar_p2.GetNormalizedCurrentPower()));
	}

	private void ShootFinished(){
		Shoot();
		
		if (current_player == Type_TurnGame_Current_Player.player1){
			current_player = Type_TurnGame_Current_Player.player2;
			Shoot();
		}else{
			current_player = Type_TurnGame_Current_Player.player1;
			Shoot();
		}
	}

    public void ShowFinalScoreBoard()
    {
        Spend_Time.UpdateGameTime();
        // Set before results are sent so AFK and connection callbacks stop acting.
        final_Game = true;
        score_handler.ShowFinalScore();
        
        // Both sides report host first: the server sends its own id and scores[0], while the
        // client sends the other player's id and scores[1] first, scores[0] being the local player
        // on each side.
        if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {
            if (Network.isServer)
            {
                soap_Service_Script.SendResultHost(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate(), (int)score_handler.scores[0], (int)score_handler.scores[1]);
            }
            else
            {
                soap_Service_Script.SendResultClient(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate(), (int)score_handler.scores[1], (int)score_handler.scores[0]);
            }
        }

        // Both shooters are switched off so no further shots occur.
        input_control[0].SetControlType(Type_Live_Screen_Input_Control.single_human_control);
        input_control[0].CanShoot(false);
        input_control[1].SetControlType(Type_Live_Screen_Input_Control.net_human_player);
        input_control[1].CanShoot(false);
    }
	/* Networking */

	public void TryToConnect(){
		// Each call flips the role. The client phase polls the master server for hosts; the server
		// phase registers a host and waits seconds_waiting_as_host before calling again.
		switch(type_net_role){
		case Type_Net_Role.client:
			net_hotlist_check_number = 0;
			net_status = Type_Net_Status.waiting_data;
			type_net_role = Type_Net_Role.server;
			Invoke("CheckHostList", 0.5f);
			break;
		case Type_Net_Role.server:

			Network.natFacilitatorIP = net_data.NF_ipAddress;
			Network.natFacilitatorPort = net_data.NF_port;

			MasterServer.ipAddress = net_data.MS_ipAddress;
			MasterServer.port = net_data.MS_port;

			// Accepts up to 2 connections and uses NAT when there is no public address.
			Debug.LogError(Network.InitializeServer(2, net_data.my_net_port, !Network.HavePublicAddress()));
			MasterServer.RegisterHost(GetGameName(), GameOptions.power_game_name);
			Debug.LogError(Network.peerType);
			net_status = Type_Net_Status.connecting_as_server;
			Invoke("WaitAsHostFinished", GameOptions.seconds_waiting_as_host);
			type_net_role = Type_Net_Role.client;
			break;
		}
	}

    public string GetGameName()
    {
        // Picks the master-server game type for the current net style and sets the incoming
        // password: the private password for private games, empty otherwise. Other styles return
        // an empty string.
        string value = string.Empty;

        

        if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)
        {
            value = GameOptions.private_game_name;
            Network.incomingPassword = GameOptions.private_game_password;
        }
        else
        {
            if (GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game)
            {
                value = GameOptions.game_non_competitive_name;
                Network.incomingPassword = string.Empty;
            }
            else
            {
                if (GameOptions.net_game_style == Type_Net_Game_Style.competitive_game)
                {
                    value = GameOptions.game_competitive_name;
                    Network.incomingPassword = string.Empty;
                }
            }
        }

        return value;
    }

    public void CheckHostList()
    {
        MasterServer.RequestHostList(GetGameName());
        // RequestHostList is asynchronous, so the poll may return an earlier request's results;
        // repeated checks pick up newer lists.
        HostData[] activeHosts = MasterServer.PollHostList();
        Debug.LogError(activeHosts.Length);
        if (activeHosts.Length > 0)
        {
            foreach (HostData hd in activeHosts)
            {
                // Joins the first host whose game name matches and that has exactly one player.
                if (hd.gameName == GameOptions.power_game_name)
                    if (hd.connectedPlayers == 1)
                    {
                        if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)
                        {
                            Network.Connect(hd, GameOptions.private_game_password);
                        }
                        else
                        {
                            Network.Connect(hd);
                        }
                        net_status = Type_Net_Status.connecting_as_client;
                        break;
                    }
            }
        }

        // After max_checks_to_change_net_mode misses it switches to hosting; with 5, the fifth
        // miss hosts. Otherwise it retries after seconds_among_net_checks.
        if (net_status != Type_Net_Status.connecting_as_client)
        {
            net_hotlist_check_number++;
            if (net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode)
            {
                TryToConnect();
            }
            else
            {
                Invoke("CheckHostList", GameOptions.seconds_among_net_checks);
            }
        }
    }

	public void WaitAsHostFinished(){
		Debug.LogError("waitashostfinished");
		// No rival joined in time: unregister, disconnect and go back to searching.
		MasterServer.UnregisterHost();
		Network.Disconnect();
		TryToConnect();
	}

	void OnConnectedToServer() {
		// Client side: pending search and host timers are cancelled once connected.
		CancelInvoke("CheckHostList");
		CancelInvoke("WaitAsHostFinished");
		CancelInvoke("TryToConnect");

        // Competitive games send serialized SoapData; others send just the character name.
        if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {
            soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), string.Empty, GameOptions.GetPlayer1Name());
            byte[] data = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());
            networkView.RPC("NotifyReadyD", RPCMode.Others, data);
        }
        else
        {
            networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetPlayer1Name());
        }
		
	}

    [RPC]
    void NotifyReadyD(byte[] data)
    {
        Debug.LogWarning("Notify");
        // The first message records the rival's name, id and date. The server then creates the
        // competitive room and the client confirms it; characters are not loaded here.
        soap_Data = SoapData.Deserialize(System.Text.Encoding.UTF8.GetString(data));

        if (!net_game_started)
        {
            net_game_started = true;

            GameOptions.SetPlayer2Name(soap_Data.player_Name);

            GameOptions.SetIdUserOtherPlayer(soap_Data.id_OtherUser);

            GameOptions.SetDate(soap_Data.date);

            if (Network.isServer)
            {
                soap_Service_Script.CreateCompetitiveRoom(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(), (int)GameOptions.GetGameToLoad());
            }
            else
            {
                soap_Service_Script.ConfirmCompetitiveRoom(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate());
            }
        }
    }

    [RPC]
	void NotifyReady(string rival_char_name){
		if (!net_game_started){
			net_game_started = true;
			
            GameOptions.SetPlayer2Name(rival_char_name);

			// The server echoes its own name so the client also learns the rival. Both sides then
			// load characters and start.
			if ( Network.isServer){
				MasterServer.UnregisterHost();
				networkView.RPC("NotifyReady",RPCMode.Others, GameOptions.GetPlayer1Name());
			}
			Debug.LogError("Rival ready");
			LoadCharacters();
			StartGameMessage();
		}
	}

	[RPC]
	void RemoteShootData(string shoot_data){
		Debug.LogError("ShootData");
		// Queued for WaitForShootsSync, which replays it on player 2's shooter.
		PSGShootData data = PSGShootData.Deserialize(shoot_data);
		shoots_to_view.Add(data);
	}
	
	void OnDisconnectedFromServer (NetworkDisconnection info) {
        // Only logs the kind of disconnect.
        if (info == NetworkDisconnection.Disconnected)
        {
            Debug.LogWarning("SERVER DISCONNECTED");
        }
        else
        {
            if (info == NetworkDisconnection.LostConnection)
            {
                Debug.LogWarning("CONNECTION LOST");
            }
            else
				Debug.LogWarning("Successfully disconnected from the server");
        }
    }

	void OnFailedToConnect(NetworkConnectionError error) {
		// The failed join is counted and the search goes on from a clean status.
		net_status = Type_Net_Status.waiting_data;
		net_hotlist_check_number++;
		if (net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode){
			TryToConnect();
		}else{
			CheckHostList();
		}
    }

	void OnPlayerConnected(){
		// A rival joined, so the host timeout is dropped.
		CancelInvoke("WaitAsHostFinished");
	}
	void OnPlayerDisconnected(){
		Debug.LogError("Finish Game");
	}

	void OnFailedToConnectToMasterServer(NetworkConnectionError info)
	{
		// Retries the whole connection step 15 s after a master-server failure.
		Invoke("TryToConnect",15);
	}

	void OnDestroy(){
		
		// Leaving the scene tears the session down; a host also removes itself from the list.
		if (Network.isServer){
			MasterServer.UnregisterHost();
			Network.Disconnect();
		}else if (Network.isClient){
			Network.Disconnect();
		}
		MasterServer.ClearHostList();
	}
	/* End Networking */

	[RPC] void StartGame(){
		// In competitive games the server has already started in SuccessfulConnection.
		if (GameOptions.GetNetGameStyle() != Type_Net_Game_Style.competitive_game)
			StartGameMessage();
	}

    #region PopUps Functions

    //PopUp: Conection Failed
    public void FailedConnection()
    {
        // After the match, the first call arms a 15-second deadline and calls this again then; a
        // later call sends the result if the deadline has passed and otherwise clears it.
        if (final_Game)
        {
            // Example: a first call at Time.time 100 sets the deadline to 115. The invoked call at
            // 115 or later sends the result, while a call at 110 only clears the deadline.
            if (accumulated_Time == 0)
            {
                accumulated_Time = Time.time + time_To_Send_Score;
                Invoke("FailedConnection", time_To_Send_Score);
            }
            else
            {
                if (accumulated_Time <= Time.time)
                {
                    accumulated_Time = 0;
                    if (Network.isServer)
                    {
                        soap_Service_Script.SendResultHost(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate(), (int)score_handler.scores[0], (int)score_handler.scores[1]);
                    }
                    else
                    {
                        soap_Service_Script.SendResultClient(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate(), (int)score_handler.scores[1], (int)score_handler.scores[0]);
                    }
                }
                else
                {
                    accumulated_Time = 0;
                }
            }
        }

        // The loading panel is hidden on every call.
        ResetSoapMessages();
    }

    public void Failed()
    {
        // Alias used as another popup callback.
        FailedConnection();
    }

    //PopUp: SuccessfulConection
    public void SuccessfulConnection()
    {

        // Ignored after the match ends. The server sends SoapData carrying the date; the client
        // tells the server to start. Both load characters.
        if (!final_Game)
        {
            if (Network.isServer)
            {
                soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), GameOptions.GetDate(), GameOptions.GetPlayer1Name());
                byte[] data = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());

                networkView.RPC("NotifyReadyD", RPCMode.Others, data);
                
                LoadCharacters();
                StartGameMessage();
            }
            else
            {
                networkView.RPC("StartGame", RPCMode.Others);
                LoadCharacters();
                StartGameMessage();
            }
        }

        ResetSoapMessages();
    }

    public void ResetSoapMessages()
    {
        panel_SoapMessages.gameObject.SetActive(false);
        text_SoapMessages.text = string.Empty;
    }

    #endregion
}
