/*
 * Runs one two-player skill match. In CPU and local modes Start loads both characters at once; in
 * net mode it alternates between searching the master server as a client and hosting, until one
 * peer joins the other and NotifyReady loads the characters on both sides. startGameMessage,
 * CountdownFinished and ShootDownFinished then run on timers to start each player and the clock.
 * Every ball arrival goes through ballMovementDone, which scores and calls nextPoint; the local
 * side picks random targets, while the remote side replays SG_ShootMessage items queued by the
 * RemoteSkillShootData RPC. The match finishes only after both the local and the remote side have
 * ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillGameController : MonoBehaviour
{
    public GUITimer guiTimer;
    public ScoreHandler score_handler;

    public PointsTable pointsTable;
    public ChainHitsTable chainHitsTable;

    public SG_PlayerConfig[] players;

    public SkillPointsTemplatesController skillPointsTemplatesController;
    public PlayersStats playersStats;

    public GameObject groundMarker;
    public string player1_char_name;
    public string player2_char_name;
    public Transform player1_parent;
    public Transform player2_parent;
    public Transform player1_ball_parent;
    public Transform player2_ball_parent;
    public MessagesController messages_controller;

    // Net configuration
    private Type_Net_Role type_net_role;
    /// <summary>
    /// Counts failed host-list polls and failed joins in the current search phase; TryToConnect
    /// resets it when a search starts.
    /// </summary>
    private int net_hotlist_check_number = 0;
    private Type_Net_Status net_status = Type_Net_Status.none;
    /// <summary>
    /// Makes NotifyReady act once, because the host answers the client's call with a call of its
    /// own.
    /// </summary>
    private bool net_game_started = false;
    public GameObject button_Pause;

    private SoapData soap_Data;
    /// <summary>
    /// Seconds and deadline used by Failed; a deadline of 0 means none is set.
    /// </summary>
    float time_To_Send_Score = 15; // Seconds
    private float accumulated_Time = 0f;

    /// <summary>
    /// The match finishes only when both flags are set; outside net mode gameEndLocal sets them
    /// together.
    /// </summary>
    private bool localGameEnded = false;
    private bool remoteGameEnded = false;

    private bool running = true;

    /// <summary>
    /// First-in, first-out queue of shots from the remote peer: the RPC appends, and nextPoint
    /// takes from index 0.
    /// </summary>
    public ArrayList remote_shoots = new ArrayList();

    public void Awake()
    {
        // Paired with Spend_Time.UpdateGameTime in checkGameEnded, which runs once both sides have
        // ended.
        Spend_Time.StartCountTime();

        GameOptions.game_to_load = Type_Game_To_Load.skill;

        // Falls back to fixed character resource names when no menu has set them, so loadCharacter
        // has a prefab name for each player.
        if(GameOptions.GetPlayer1Name() == null)
            GameOptions.SetPlayer1Name("nrm_espana_01");

        if(GameOptions.GetPlayer2Name() == null)
            GameOptions.SetPlayer2Name("big_ghana_01");

    }

    /**
     * Network
     */
    private static int seq = 0;

    /// <summary>
    /// Stamps each outgoing message with the next number from a static counter, which is not reset
    /// when this scene reloads, then sends the XML to the other peer's RemoteSkillShootData.
    /// </summary>
    public void sendSkillInput(SG_ShootMessage message)
    {
        message.seq = seq;
        seq++;

        networkView.RPC("RemoteSkillShootData", RPCMode.Others, message.Serialize());
    }

    private void Start()
    {
        if(button_Pause != null){
            button_Pause.SetActive(false);
        }

        // Net matches wait to load characters until NotifyReady, because player 2's character name
        // comes from the rival.
        switch(GameOptions.game_mode)
        {
            case Type_Mode.cpu:
                loadCharacters();
                break;

            case Type_Mode.versus_local: 
                loadCharacters();
                break;

            case Type_Mode.versus_net:
                messages_controller.SetMessage(Type_Ingame_Message.waiting_for_players);
                TryToConnect();
                break;
        }
    }

	/// <summary>
	/// Starts both players' delayed init and, 3 s later, CountdownFinished, which shows the shoot
	/// message and after 1 s more starts the timer.
	/// </summary>
	public void startGameMessage()
	{
        foreach(SG_PlayerConfig _player in players)
        {
            _player.GameReady();
        }

        messages_controller.SetMessage(Type_Ingame_Message.starting);

		Invoke("CountdownFinished", 3f);
	}

    public void CountdownFinished()
    {
        Debug.LogError("Count");
        // Net matches never show the pause button; other modes show it once the countdown ends.
        if(button_Pause != null && GameOptions.GetGameMode() != Type_Mode.versus_net){
            button_Pause.SetActive(true);
        }


        messages_controller.SetMessage(Type_Ingame_Message.shoot);
        Invoke("ShootDownFinished", 1);

        // End broadcast as host
        if(GameOptions.GetGameMode() == Type_Mode.versus_net && Network.isServer)
        {
            MasterServer.UnregisterHost();
        }
    }

    public void ShootDownFinished()
    {
        messages_controller.TurnOffMessages();

        if(guiTimer != null)
        {

        	guiTimer.startTimer();
        }
    }

	public void loadCharacters()
    {
        loadCharacter(0, players[0], GameOptions.GetPlayer1Name(), player1_parent, player1_ball_parent);
        loadCharacter(1, players[1], GameOptions.GetPlayer2Name(), player2_parent, player2_ball_parent);

        // The templates controller is destroyed only after both players have had their points
        // placed from it.
        skillPointsTemplatesController.destroy();
    }

    /// <summary>
    /// Loads the named character prefab from Resources under its parent, sets the skill level to
    /// the prefab's technique minus one (technique 3 gives level 2), wires the prefab into the
    /// animations controller, places the player's skill points from the character's template and
    /// then loads the matching ball.
    /// </summary>
    private void loadCharacter(int player_index, SG_PlayerConfig player, string characterName, Transform geometryParent, Transform ballGeometryParent)
    {
        if(characterName == null)
            characterName = "wmn_argelia_01";

        // Instantiate geometry
        GameObject characterGeometry = Instantiate(Resources.Load(characterName)) as GameObject;
        characterGeometry.transform.parent = geometryParent;
        characterGeometry.transform.localPosition = Vector3.zero;

        // Set skill level
        if(player.id == 0)
        {
            player.SetSkillLevel(characterGeometry.GetComponent<PlayerData>().GetPlayerTechnique() - 1);
        }
        else
        {
            player.SetSkillLevel(characterGeometry.GetComponent<PlayerData>().GetPlayerTechnique() - 1);
        }


        // Set character animations
        CharacterAnimationsController characterAnimationsController = geometryParent.GetComponent<CharacterAnimationsController>();
        characterAnimationsController.playerData = characterGeometry.GetComponent<PlayerData>();
        characterAnimationsController.playerData.ShowPlayerIndex(player_index);

        // Apply templates
        skillPointsTemplatesController.placePoints(player.ballController.startPoint, player.points, characterGeometry.GetComponent<PlayerData>().SG_points_template);

        player.ballController.ResetPosition();

        // Load ball
        string ballName = "Ball_" + characterName.Substring(0, 3);

        loadBall(player, ballName, ballGeometryParent);
    }

    private void loadBall(SG_PlayerConfig player, string ballName, Transform geometryParent)
    {
        // Instantiate geometry
        GameObject ballGeometry = Instantiate(Resources.Load(ballName)) as GameObject;
        ballGeometry.transform.parent = geometryParent;
        BallAnimationCorrection ballAnimationCorrection = ballGeometry.GetComponent<BallAnimationCorrection>();
        ballGeometry.transform.localPosition = ballAnimationCorrection.position;
        ballGeometry.transform.eulerAngles = ballAnimationCorrection.eulerAngles;

        // Connect with BallController from parent geometry
        BallController ballController = geometryParent.GetComponent<BallController>();
        ballController.ballGeometry = ballGeometry;
        ballController.ballAnimation = ballGeometry.GetComponent<BallAnimationsController>();
    }

   
    public void ballMovementDone(SG_PlayerConfig player)
    {
        // Targets at index 2 or 5 play the knee sound; every other target plays the ball sound.
        if(player.ballController.destinyIndex == 2 || player.ballController.destinyIndex == 5)
        {
            SG_SoundsPlayer.playKneeHitSound();
        }
        else
        {
            SG_SoundsPlayer.playBallHitSound();
        }


        // Score points
        player.hits++;

        // Hits keep counting after the local game has ended, but points are only added before
        // then.
        if(!localGameEnded)
            scorePoints(player);

        nextPoint(player);
    }



    public void scorePoints(SG_PlayerConfig player)
    {
        if(player.playerType == PLAYERTYPE.REMOTE)
        {
            // A remote player's score is not computed here; it is the running total sent in the
            // last message from that peer.
            updateScore(player, player.skillInputController.lastMessage.score);
        }
        else
        {
            // A positive multiplier replaces the current one and stays until init resets it to 1;
            // 0 keeps the current one.
            int multiplier = chainHitsTable.getMultiplier(player.hits);

            if(multiplier > 0)
            {
                player.scoreMultiplier = multiplier;

                // Play a sound for multiplier event
                SG_SoundsPlayer.playMultiplierSound();
            }

            // Points are the table score times the multiplier, e.g. 10 points at multiplier 3 add
            // 30.
            float pointsToAdd = pointsTable.getScore(player.lastShotTime) * player.scoreMultiplier;

            if(playersStats.isPerfectTiming(player.lastShotTime))
            {
                // Play a sound
                SG_SoundsPlayer.playPerfectTimingSound();
            }
            else if(playersStats.isAverageTiming(player.lastShotTime))
            {
                // Play a sound
                SG_SoundsPlayer.playAverageTimingSound();
            }
            else
            {
                // Play a sound
                SG_SoundsPlayer.playBadTimingSound();
            }

            player.score += pointsToAdd;

            if(player.id == 0)
            {
                score_handler.IncreaseScore(Type_TurnGame_Current_Player.player1, pointsToAdd);
            }
            else
            {
                score_handler.IncreaseScore(Type_TurnGame_Current_Player.player2, pointsToAdd);
            }


            // A null message means this hit count has no chain message to show.
            string chainMessage = chainHitsTable.getMessage(player.hits, player.id);

            if(chainMessage != null)
            {
                player.chainsMessageHandler.showMessage(chainMessage, player.scoreMultiplier);
            }
        }
    }

    /// <summary>
    /// Remote totals are absolute, so the score handler gets only the difference: 120 held and 150
    /// received adds 30 and stores 150.
    /// </summary>
    private void updateScore(SG_PlayerConfig player, float score)
    {
        Debug.LogError(score - player.score);
        score_handler.IncreaseScore((player.id == 0 ? Type_TurnGame_Current_Player.player1 : Type_TurnGame_Current_Player.player2), score - player.score);
        player.score = score;
    }

    
    /// <summary>
    /// Ends player 0's input and ball; in CPU and local play both sides end at once, while in net
    /// play the end is sent to the rival and the match waits for the rival's END message.
    /// </summary>
    public void gameEndLocal()
    {
        localGameEnded = true;

        // End player 1 without another chance for correct or fail shooting
        players[0].gameEnd();

        // If we are in CPU or local mode, the enemy game ends also
        if(GameOptions.game_mode != Type_Mode.versus_net)
        {
            gameEndRemote();
        }
        else // Send END GAME message to enemy
        {
            sendEndGameMessage();

            checkGameEnded();
        }
    }

    public void gameEndRemote()
    {
        remoteGameEnded = true;
        players[1].gameEnd();

        checkGameEnded();
    }

    /// <summary>
    /// Acts only once both sides have ended: it stops the clock, shows the final score and, in
    /// competitive play, submits the result.
    /// </summary>
    private void checkGameEnded()
    {
        if(localGameEnded && remoteGameEnded)
        {	
            Spend_Time.UpdateGameTime();

            running = false;

            if(guiTimer != null)
                Destroy(guiTimer);

            // Display final score
            score_handler.ShowFinalScore();

            if(GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
            {
                if(Network.isServer)
                {
                    // Each peer puts the host first: the host sends its own id and scores[0]
                    // first, the client sends the rival's id and scores[1] first, so both reports
                    // agree.
                    GetComponent<game_control_full>().soap_Service_Script.SendResultHost(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(),
                                                                                            (int) GameOptions.GetGameToLoad(), GameOptions.GetDate(),
                        (int) score_handler.scores[0], (int) score_handler.scores[1]);
                }
                else
                {
                    GetComponent<game_control_full>().soap_Service_Script.SendResultClient(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(),
                                                                                            (int) GameOptions.GetGameToLoad(), GameOptions.GetDate(),
                         (int) score_handler.scores[1], (int) score_handler.scores[0]);
                }
            }

            
        }
    }

    private void sendEndGameMessage()
    {
        SG_ShootMessage message = new SG_ShootMessage();
        message.type = SHOOTMESSAGETYPE.END;
        // The END message carries player 0's total, which the rival applies with updateScore
        // before ending its remote side.
        message.score = players[0].score;

        sendSkillInput(message);
    }

	public void nextPoint(SG_PlayerConfig player)
	{
        BallController ballController = player.ballController;

        if(player.playerType == PLAYERTYPE.REMOTE)
        {
            // The remote ball stays disabled until a queued shot restarts it; with an empty queue
            // nextPoint tries again every 0.5 s through restartNextPoint.
            ballController.enabled = false;

            if(remote_shoots.Count > 0)
            {
                processRemoteMessage(player, remote_shoots[0] as SG_ShootMessage);
                remote_shoots.RemoveAt(0);
            }
            else
            {
                StartCoroutine(restartNextPoint(player));
            }
        }
        else
        {
            do {
                // Random.Range with ints excludes the upper bound, so with 6 points the target is
                // 1 to 5; point 0 is never picked, and the loop repeats until the target differs
                // from the origin.
                ballController.destinyIndex = UnityEngine.Random.Range(1, player.points.Length);			
            } while (ballController.destinyIndex == ballController.originIndex);
            
            Type_SkillGame_Direction nextDestinyDirection = player.points[ballController.destinyIndex].GetComponent<SkillPointData>().direction;
    
            player.gizmo_direction_controller.MarkNextDestiny(nextDestinyDirection);

            ballController.restartMovement();

            player.notifyAI();
        }
	}

    IEnumerator restartNextPoint(SG_PlayerConfig player)
    {
        yield return new WaitForSeconds(0.5f);

        nextPoint(player);
    }

    private void processRemoteMessage(SG_PlayerConfig player, SG_ShootMessage message)
    {
        if(message.type == SHOOTMESSAGETYPE.END)
        {
            // The final score is applied before gameEndRemote so the final score display includes
            // it.
            updateScore(player, message.score);

            gameEndRemote();

            player.ballController.restartMovement();
        }
        else
        {
            // Shot data goes to the input controller before the ball restarts with the same
            // message.
            player.skillInputController.setNextShotData(message);
    		player.ballController.restartMovement(message);
        }
    }

    /**
     * 
     * NETWORK
     * 
     */

    public void TryToConnect()
    {
        Debug.LogError("Try to connect");

        // Each call flips the role: the client branch starts polling the host list and sets the
        // role to server, so the next call hosts; the server branch hosts and sets the role back
        // to client.
        switch(type_net_role)
        {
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

                // Allows up to 2 connections on the configured port, with NAT punchthrough when
                // the machine has no public address.
                Debug.LogError(Network.InitializeServer(2, net_data.my_net_port, !Network.HavePublicAddress()));

                // Registers under the style's game type with skill_game_name as the game name,
                // which CheckHostList matches.
                MasterServer.RegisterHost(GetGameName(), GameOptions.skill_game_name);

                Debug.LogError(Network.peerType);
                net_status = Type_Net_Status.connecting_as_server;

                // If no rival joins before this fires, WaitAsHostFinished drops the host and
                // searches again; OnPlayerConnected cancels it.
                Invoke("WaitAsHostFinished", GameOptions.seconds_waiting_as_host);

                type_net_role = Type_Net_Role.client;

                break;

        }
    }

    /// <summary>
    /// Also sets Network.incomingPassword for the style: the private password for private games, an
    /// empty one for the others. Called both when hosting and when searching.
    /// </summary>
    public string GetGameName()
    {
        string gameName = string.Empty;

        if(GameOptions.net_game_style == Type_Net_Game_Style.private_game)
        {
            gameName = GameOptions.private_game_name;
            Network.incomingPassword = GameOptions.private_game_password;
        }
        else if(GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game)
        {
            gameName = GameOptions.game_non_competitive_name;
            Network.incomingPassword = string.Empty;
        }
        else if(GameOptions.net_game_style == Type_Net_Game_Style.competitive_game)
        {
            gameName = GameOptions.game_competitive_name;
            Network.incomingPassword = string.Empty;
        }
        return gameName;
    }

    public void CheckHostList()
    {
        // The request runs in the background, so this poll sees the list received so far; later
        // polls pick up newer entries.
        MasterServer.RequestHostList(GetGameName());
        HostData[] hostData = MasterServer.PollHostList();

        Debug.LogError(hostData.Length);

        if(hostData.Length > 0)
        {
            foreach(HostData data in hostData)
            {
                // Joins only hosts of the skill game with exactly one player, the host; the first
                // match in the list wins.
                if(data.gameName == GameOptions.skill_game_name && data.connectedPlayers == 1)
                {
                    if(GameOptions.net_game_style == Type_Net_Game_Style.private_game)
                    {
                        Network.Connect(data, GameOptions.private_game_password);
                    }
                    else
                    {   
                        Network.Connect(data);
                    }

                    net_status = Type_Net_Status.connecting_as_client;

                    break;
                }
            }       
        }

        // Counts a failed poll; at max_checks_to_change_net_mode the player switches to hosting,
        // otherwise it polls again after seconds_among_net_checks.
        if(net_status != Type_Net_Status.connecting_as_client)
        {
            net_hotlist_check_number++;

            if(net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode)
            {
                TryToConnect();
            }
            else
            {
                Invoke("CheckHostList", GameOptions.seconds_among_net_checks);
            }   
        }
    }

    /// <summary>
    /// Fires when no rival joined in time: the host entry and the server are dropped and
    /// TryToConnect goes back to searching.
    /// </summary>
    public void WaitAsHostFinished()
    {
        Debug.LogError("waitashostfinished");
        MasterServer.UnregisterHost();
        Network.Disconnect();

        TryToConnect();
    }

    // Client
    private void OnConnectedToServer()
    {
        // Stops every pending search or retry timer so a client that has joined does not start
        // hosting.
        CancelInvoke("CheckHostList");
        CancelInvoke("WaitAsHostFinished"); // If we disconnect
        CancelInvoke("TryToConnect");
        Debug.LogWarning("On connected server");

        // Competitive matches send the player's SOAP data as UTF-8 bytes through NotifyReadyD;
        // other styles send only the character name.
        if(GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {
            soap_Data = GetComponent<game_control_full>().soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), string.Empty, GameOptions.GetPlayer1Name());
            byte[] data = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());

            networkView.RPC("NotifyReadyD", RPCMode.Others, data);
        }
        else
        {
            networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetPlayer1Name());
        }
    }

    /// <summary>
    /// The client calls first; the host stores the rival's name, closes its listing and answers
    /// with its own name, and the client's copy of this method then loads as well. The flag stops a
    /// second arrival from loading again.
    /// </summary>
    [RPC]
    private void NotifyReady(string rival_char_name)
    {
        if(!net_game_started)
        {
            net_game_started = true;
            GameOptions.SetPlayer2Name(rival_char_name);

            if(Network.isServer)
            {
                MasterServer.UnregisterHost();
                networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetPlayer1Name());
            }

            loadCharacters();
            startGameMessage();
        }
    }

    [RPC]
    private void RemoteSkillShootData(string shoot_data)
    {
        SG_ShootMessage shootMessage = SG_ShootMessage.Deserialize(shoot_data); 

        // Only queued here; nextPoint for the remote player takes the messages in order.
        remote_shoots.Add(shootMessage);
    }


    private void OnDisconnectedFromServer(NetworkDisconnection info) 
    {
        if(info == NetworkDisconnection.Disconnected)
        {
            Debug.LogWarning("SERVER DISCONNECTED");
        }
        else if(info == NetworkDisconnection.LostConnection)
        {
            Debug.LogWarning("CONNECTION LOST");
        }
        else
            Debug.LogWarning("Successfully disconnected from the server");
    }

    private void OnFailedToConnect(NetworkConnectionError error)
    {   
        // The failed join is counted and the search goes on from a clean status.
        net_status = Type_Net_Status.waiting_data;
        // Failed joins count toward the same limit as failed polls.
        net_hotlist_check_number++;
        if(net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode)
        {
            TryToConnect();
        }
        else
        {
            CheckHostList();
        }
    }

    private void OnPlayerConnected()
    {
        // A rival joined, so the hosting timeout is dropped.
        CancelInvoke("WaitAsHostFinished");
    }

    private void OnPlayerDisconnected()
    {
        Debug.LogError("Finish Game");
    }

    private void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        // The master server could not be reached, so the next role is tried 15 s later.
        Invoke("TryToConnect", 15);
    }

    private void OnDestroy()
    { 
        // Leaves whichever network role was taken and clears the cached host list when this object
        // is destroyed.
        if(Network.isServer)
        {
            MasterServer.UnregisterHost();
            Network.Disconnect();
        }
        else if(Network.isClient)
        {
            Network.Disconnect();
        }

        MasterServer.ClearHostList();
    }

    /// <summary>
    /// The first call sets a deadline 15 s ahead; a later call past it submits the current scores
    /// in the same host-first order as checkGameEnded, and a later call before it clears the
    /// deadline so the next call sets a new one.
    /// </summary>
    public void Failed(){
        
        if(accumulated_Time == 0f)
        {
            accumulated_Time = Time.time + time_To_Send_Score;    
        }
        else
        {
            if(accumulated_Time < Time.time)
            {
                if(Network.isServer)
                {
                    GetComponent<game_control_full>().soap_Service_Script.SendResultHost(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(),
                                                                                            (int) GameOptions.GetGameToLoad(), GameOptions.GetDate(),
                        (int) score_handler.scores[0], (int) score_handler.scores[1]);
                }
                else
                {
                    GetComponent<game_control_full>().soap_Service_Script.SendResultClient(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(),
                                                                                            (int) GameOptions.GetGameToLoad(), GameOptions.GetDate(),
                         (int) score_handler.scores[1], (int) score_handler.scores[0]);
                }
            }
            else
            {
                accumulated_Time = 0f;
            }
        }
    }

}
