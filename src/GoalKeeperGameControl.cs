using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System;

/// <summary>
/// Runs the goalkeeper match: player1 (index 0) and player2 (index 1) take turns defending
/// shoots_per_round shots each. A round ends after player2's turn. In net mode it also finds or
/// hosts the rival and reports competitive results through the soap service.
/// </summary>
public class GoalKeeperGameControl : NetGKGameControl, I_SoapEvent
{
   
    #region Public Variables
    /// <summary>
    /// We´ll use this transform For Apply Scale and positions Relative
    /// </summary>
    public Transform marker;

    /// <summary>
    /// Center on de Goal, we use this for help gk to calculate his displacement.
    /// </summary>
    public Transform gk_center;

    /// <summary>
    /// This transform have all shooters, we make a list of them
    /// </summary>
    public Transform shooter_parent;

    /// <summary>
    /// We are changing diferents shooters for each round, we Store in this list
    /// </summary>
    public string[] shooters_list;

    /// <summary>
    /// Prefab with a visualization feedback for user
    /// </summary>
    public GameObject points_visualization;

    /// <summary>
    /// Prefab with visualization feedback for user in a goal
    /// </summary>
    public GameObject points_visualization_goal;
    #endregion

    #region Control Classes
    /// <summary>
    /// Score Handler class
    /// </summary>
    public ScoreHandler score_handler;

    /// <summary>
    /// Z position where the points feedback is shown
    /// </summary>
    public Transform score_z_line;
    /// <summary>
    /// Z position of the goal line
    /// </summary>
    public Transform goal_z_line;
    /// <summary>
    /// Show messages (like stating, Find Surface, etc) for user
    /// </summary>
    public MessagesController messages_controller;
    /// <summary>
    /// Contro of Ball
    /// </summary>
    public MG_ball_movement ball_controller;

    /// <summary>
    /// Current Player, sometimes player1 == cpu
    /// </summary>
    Type_TurnGame_Current_Player current_player;
    /// <summary>
    /// Control move in flick of ball
    /// </summary>
    public FlickInputControl input_control;

    public FlickGoalKeeperDefense goal_keeper_control;

    /// <summary>
    /// Where Give us the direction of Goal can have CPU
    /// </summary>
    public MG_cpu_shoot_destiny cpu_shoot_destiny_controller;

    #endregion
    #region Internal Variables

    /// <summary>
    /// Differeton gk script for each gkeeper
    /// </summary>
    public GoalKeeper[] gks;

    /// <summary>
    /// Indexed by (int)current_player, like gks and GKdata; only the entry for the current defender
    /// is active.
    /// </summary>
    public GameObject[] gkeepers;

    /// <summary>
    /// Shots already taken in the current turn; NextPlayerTurn sets it back to 0.
    /// </summary>
    public int shoot_index;

    /// <summary>
    /// Shooters for each player
    /// </summary>
    GameObject[] players;
    

    /// <summary>
    /// Two Player_Datas ARe Stored here for each Player
    /// </summary>
    PlayerData[] pdata;

    /// <summary>
    /// Two GoalKeper data for each GoalKeeper
    /// </summary>
    GoalKeeperData[] GKdata;

    /// <summary>
    /// Rounds completed by both players
    /// </summary>
    int total_round;

    /// <summary>
    /// Direction of the current shoot
    /// </summary>
    Type_Goal_Direction shooter_direction;

    /// <summary>
    /// Direction of the current defense
    /// </summary>
    Type_Goal_Direction goalkeeper_direction;
    
    #endregion
    #region Configurable Variables

    /// <summary>
    /// Number of Rounds to Start View
    /// </summary>
    public int rounds = 3;

    /// <summary>
    /// Number of Shooters by Round
    /// </summary>
    public int shoots_per_round = 10;

    /// <summary>
    /// seconds left to start game
    /// </summary>
    public float seconds_to_start_game = 2f;

    /// <summary>
    /// Seconds to the round completed
    /// </summary>
    public float seconds_to_complete_shoot = 5f;


    #endregion
    #region Skill configuration


    /// <summary>
    /// x is the fixed delay and y the width of the random extra. For example, 1.5 + 0.4 * 1.5 = 2.1
    /// seconds, so the delay falls in [1.5, 3.0].
    /// </summary>
    public Vector2 min_rnd_seconds_for_cpu_to_shoot = new Vector2(1.5f, 1.5f);

    /// <summary>
    /// Passed as the height argument of CPUShootSimulation for every CPU shot.
    /// </summary>
    public float cpu_max_y_anchor = 2.0f;

    /// <summary>
    /// This ArrayList Save Data of the GKG_Round Class. This is used for mimic the shoots of rival
    /// when you play in Multiplayer mode
    /// </summary>
    public ArrayList shoots_to_view = new ArrayList();

    #endregion

    #region Net Support Variables
    /// <summary>
    /// Number of shooter character
    /// </summary>
    public string shooter_char_name = "01";

    /// <summary>
    /// Number of Goalkeeper Character
    /// </summary>
    public string player1_char_name = "01";

    /// <summary>
    /// Number of Corresponent Goalkeeper
    /// </summary>
    public string player2_char_name = "02";

    /// <summary>
    /// Store Number Of Players used in MultiPlayer support
    /// </summary>
    int max_players_number = 2;

    /// <summary>
    /// Role used in the next connection attempt
    /// </summary>
    Type_Net_Role type_net_role;

    /// <summary>
    /// Number of host list checks done
    /// </summary>
    int net_hotlist_check_number;

    /// <summary>
    /// Current status of the connection
    /// </summary>
    Type_Net_Status net_status;

    /// <summary>
    /// True when the net game has been started with the rival
    /// </summary>
    bool net_game_started;

    #endregion
    #region Results system variables
    GKG_Round last_action = new GKG_Round();
    #endregion

    #region Soap Variables

    /// <summary>
    /// Object For Option Button
    /// </summary>
    public GameObject button_Pause;

    /// <summary>
    /// Panel with SoapMessages
    /// </summary>
    public RectTransform panel_SoapMessages;

    /// <summary>
    /// Text Of Soap Messages
    /// </summary>
    public UnityEngine.UI.Text text_SoapMessages;

    /// <summary>
    /// Script with services that save the results
    /// </summary>
    public SoapService soap_Service_Script;

    /// <summary>
    /// Instance of Data transmited for networkview
    /// </summary>
    SoapData soap_Data;

    /// <summary>
    /// Time For Send Results In Competitive Mode
    /// </summary>
    float time_To_Send_Score;

    /// <summary>
    /// Time accumulated to see if is time to send results
    /// </summary>
    float accumulated_Time;

    /// <summary>
    /// if The game is true then send result and do not create another room.
    /// </summary>
    bool final_Game;

    /// <summary>
    /// Instance Of Timer For Competitive Games
    /// </summary>
    public TimeOutTimer timeOutTimer;
    #endregion

    #region public functions
    /// <summary>
    /// Send The Index Of Soap Message to desactivate or active each message
    /// </summary>
    /// <param name="msgIdx"> number of panel to show or hide</param>
    public void SoapMessage(int msgIdx)
    {
        // Only -1 has an effect: it shows the panel with a loading text. Other indices leave the
        // panel as it is.
        if (msgIdx == -1)
        {
            panel_SoapMessages.gameObject.SetActive(true);
            text_SoapMessages.text = "Cargando";
        }
    }

    /// <summary>
    /// Send and string with message to set in panel default
    /// </summary>
    /// <param name="msg">string message to put in text</param>
    /// <param name="hide">panel status true or false</param>
    public void SoapMessage(string msg, bool hide)
    {
        
    }

    #endregion
    #region MonoBehaviour Methods

    /// <summary>
    /// Start all Configurable For Scripts First
    /// </summary>
    void Awake()
    {
        //// get music status
        if (PlayerPrefs.HasKey("settings_music") && PlayerPrefs.GetInt("settings_music") == 0)
        {
            // Requires an object tagged Music with an AudioSource in the scene.
            GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().enabled = false;
        }

        //registers this script to receive the soap service notifications
        soap_Service_Script.NotifyMe(this);
        
        //Set The Default Names For GOalkeepers
        if (GameOptions.GetPlayer1Name() == null)
        {
            // Defaults apply only when no name is set yet, so names chosen before this scene are
            // kept.
            GameOptions.SetPlayer1Name("sht_australia_01");
        }

        if (GameOptions.GetGK1Name() == null)
        {
            GameOptions.SetGK1Name("GoalKeeperLevel2");
        }

        if (GameOptions.GetGK2Name() == null)
        {
            GameOptions.SetGK2Name("GoalKeeperLevel3");
        }

        messages_controller.SetMessage(Type_Ingame_Message.waiting_for_players);
        soap_Service_Script.NotifyMe(this);


        // Delay before a result upload is retried in FailedConnection. A zero accumulated_Time
        // means no retry is armed.
        time_To_Send_Score = 15.0f;
        accumulated_Time = 0.0f;
        final_Game = false;
        Spend_Time.StartCountTime();
    }

    /// <summary>
    /// Call when game has been reset
    /// </summary>
    void RestartGame()
    {
		// Reloading the scene rebuilds this component, so every counter and score starts over.
		Application.LoadLevel (Application.loadedLevelName);
    }

    /// <summary>
    /// Notification for convert to marker base in AR Mode
    /// </summary>
    public override void SetCameraType(Type_Camera type)
    {          
        // The pause button stays hidden until QuitMessages shows it again after the start
        // messages.
        if (button_Pause != null)
        {
            button_Pause.SetActive(false);
        }

        // In AR mode nothing starts here; NotifyTargetFound starts the game. Every other camera
        // type starts at once.
        if (type == Type_Camera.AR)
        {
           
        }
        else
        {     
            StartNow();
        }
    }

    /// <summary>
    /// Trigger for TRue the variable applicationStarted
    /// </summary>
    public override void NotifyTargetFound()
    {
        
        // Later target detections must not load the characters a second time.
        if (!applicationStarted)
        {      
            applicationStarted = true;
            StartNow();
        }
    }

    /// <summary>
    /// Start Gameobject for the game
    /// </summary>
    void StartNow()
    {
        // Each call recreates the arrays at max_players_number (2) entries: index 0 for player1
        // and 1 for player2.
        gkeepers = new GameObject[max_players_number];
        gks = new GoalKeeper[max_players_number];
        GKdata = new GoalKeeperData[max_players_number];
        players = new GameObject[max_players_number];
        pdata = new PlayerData[max_players_number];

        switch (type_mode)
        {
            case Type_Mode.cpu:
            {
                LoadCharacters();
                StartGameMessage();
            }
            break;
            case Type_Mode.versus_local:
            {
                LoadCharacters();
                StartGameMessage();
            }
            break;
            case Type_Mode.versus_net:
            {
                // Net mode loads characters only when the rival is ready, through NotifyReady or
                // SuccessfulConnection.
                TryToConnect();
            }
            break;

        }

    }


    /// <summary>
    /// this fuction Load de goalkeepers and shooters 
    /// </summary>
    void LoadCharacters()
    {
        #region Player 01
        // load player 1 shooter
        players[0] = Instantiate(Resources.Load(GameOptions.GetPlayer1Name())) as GameObject;
        // The shooter prefab must carry PlayerData, and GetPlayer1Name must name an existing
        // resource.
        pdata[0] = players[0].GetComponent<PlayerData>();
        pdata[0].HidePlayerIndex();

        // this controls the flick ball hit
        ball_controller.SetBallHittingCharacter(pdata[0].GetAnimation(),
                                                pdata[0].GetTargetBallHittingAnimV2(),
                                                pdata[0].GetIdleAnim(),
                                                pdata[0].GetGoalAnim(),
                                                pdata[0].GetFailAnim(),
                                                pdata[0].GetTargetBallHittingPercentV2());


        players[0].transform.parent = marker;
        players[0].transform.parent = shooter_parent;
        players[0].transform.PositionY(shooter_parent.position.y);
        #endregion

        #region GoalKeeper 01
        // load gk1
        gkeepers[0] = Instantiate(Resources.Load(GameOptions.GetGK1Name())) as GameObject;
        GKdata[0] = gkeepers[0].GetComponent<GoalKeeperData>();
        gkeepers[0].transform.parent = marker;
        // Player1 defends first, so its index is shown now. Keeper 2 gets its index in
        // NextPlayerTurn.
        GKdata[0].ShowPlayerIndex(0);

        gks[0] = gkeepers[0].GetComponent<GoalKeeper>();
        gks[0].Init(this, false, Type_GoalKeeper_Control.player, gk_center, ball_controller); // doesn't matter here false
        gks[0].NotifyReset();
        
        // now goalkeeper knows player 1 shooter
        ball_controller.SetGoalKeeperToCall(gks[0]);
        #endregion

        #region Goalkeeper 02
        // load gk2
        gkeepers[1] = Instantiate(Resources.Load(GameOptions.GetGK2Name())) as GameObject;

        GKdata[1] = gkeepers[1].GetComponent<GoalKeeperData>();

        gkeepers[1].transform.parent = marker;
        // Keeper 2 stays hidden until its first turn.
        gkeepers[1].SetActive(false);

        gks[1] = gkeepers[1].GetComponent<GoalKeeper>();

        // Both keepers are human-controlled in local and net versus. Only cpu mode makes keeper 2
        // a cpu.
        if (type_mode == Type_Mode.versus_local || type_mode == Type_Mode.versus_net)
        {
            gks[1].Init(this, false, Type_GoalKeeper_Control.player, gk_center, ball_controller); // doesn't matter here false
        }
        else
        {
            gks[1].Init(this, false, Type_GoalKeeper_Control.cpu, gk_center, ball_controller); // doesn't matter here false
        }

        gks[1].NotifyReset();
        #endregion
    

    }

    /// <summary>
    /// This Fuction Start messages Controller
    /// </summary>
    void StartGameMessage()
    {
        messages_controller.SetMessage(Type_Ingame_Message.starting);
        // Timeline: "starting" for 3 s, then "shoot". The first shot comes at 3.5 s and the
        // messages clear at 5 s.
        Invoke("StartGameMessageFinished", 3f);
    }

    /// <summary>
    /// This Fuction is for when finish the message starting
    /// </summary>
    void StartGameMessageFinished()
    {
        messages_controller.SetMessage(Type_Ingame_Message.shoot);

        Invoke("QuitMessages", 2f);

        // Only these three modes schedule a shot. Any other mode leaves the game waiting.
        switch (type_mode)
        {
            case Type_Mode.cpu:
                Invoke("Shoot", 0.5f);
                break;
            case Type_Mode.versus_local:
                {
                    Invoke("Shoot", 0.5f);
                }
                break;
            case Type_Mode.versus_net:
                {
                    Invoke("Shoot", 0.5f);
                }
                break;
        }
    }

    /// <summary>
    /// This method Hide the message After 1.5 seconds in this class
    /// </summary>
    void QuitMessages()
    {
        // The pause button is never shown in net games.
        if (button_Pause != null && GameOptions.GetGameMode() != Type_Mode.versus_net)
        {
            button_Pause.SetActive(true);
        }

        messages_controller.SetMessage(Type_Ingame_Message.none);


        // The host drops its master-server listing once play begins, so no further client finds
        // it.
        if (GameOptions.GetGameMode() == Type_Mode.versus_net && Network.isServer)
        {
            MasterServer.UnregisterHost();
        }
    }

    /// <summary>
    /// Notify To goal_keeper_control and Gk that can shoot, whopping 
    /// </summary>
    void Shoot()
    {  
        // A new random shot every time. On the remote turn in net mode, MimicDefense overwrites it
        // with the rival's recorded shot.
        shooter_direction = GetRandomShootDefenseDirection();

        switch (type_mode)
        {
            case Type_Mode.cpu:
                {
                    // 0 is player1, the local human. current_player is never set before the first
                    // turn, so player1 always starts. In cpu mode player2 picks a random defense
                    // immediately.
                    if (current_player == 0)
                    {
                        goal_keeper_control.CanDefend(true);
                    }
                    else
                    {
                        goalkeeper_direction = GetRandomShootDefenseDirection();
                        NotifyDefensePerformed(goalkeeper_direction, goal_keeper_control.GoalDirectionToPosition(goalkeeper_direction));
                    }
                    
                }
                break;
            case Type_Mode.versus_local:
                {
                    goal_keeper_control.CanDefend(true);
                }
                break;
            case Type_Mode.versus_net:
                {
                    // Network Rival
                    if (current_player == 0)
                    {     
                        Debug.Log("AFK TIME");

                        // Only one timeout is kept pending. NotifyDefensePerformed cancels it when
                        // the local defense arrives in time.
                        if (!IsInvoking("AfkPlayer"))
                        {
                            Invoke("AfkPlayer", timeOutTimer.timeToComplete);
                            timeOutTimer.StartAgain();
                        }

                        goal_keeper_control.CanDefend(true);
                    } else
                    {
                        // The rival's turn is replayed from the rounds it sent instead of taking
                        // input.
                        WaitForShootsSync();
                    }
                }
                break;
               
        }
                
    }
    /// <summary>
    /// Finish Game for competitive mode If Rival Time For Defend is Over
    /// </summary>
    public void AfkPlayer()
    {
        // final_Game is set first so ShowFinalScoreBoard uploads results in competitive games. The
        // disconnect handler called here only logs.
        Debug.Log("DISCONNECTED");
        final_Game = true;
        ShowFinalScoreBoard();
        OnDisconnectedFromServer(NetworkDisconnection.Disconnected);
    }

    /// <summary>
    /// Get Max Cache quantity Of Ball
    /// </summary>
    /// <param name="max_quality">Type of Cache To give max points</param>
    public override void GKeeperCachesBall(bool max_quality)
    {
        GameObject caches_visualization = Instantiate(points_visualization) as GameObject;

        caches_visualization.transform.position = new Vector3(ball_controller.gameObject.transform.position.x,
                                                                ball_controller.gameObject.transform.position.y,
                                                                    score_z_line.position.z);

        caches_visualization.transform.Rotate(Vector3.up * 180.0f);
        // Parented to marker so the feedback follows the marker's scale and placement.
        caches_visualization.transform.parent = marker;

        // The label text must match the points added: 100 for a best catch, 25 otherwise.
        if (max_quality)
        {
            caches_visualization.GetComponent<PointsHandler>().SetConfig("+100", (int)current_player); 
            score_handler.IncreaseScore(current_player, 100.0f);
        }
        else
        {
            caches_visualization.GetComponent<PointsHandler>().SetConfig("+25", (int)current_player);
            score_handler.IncreaseScore(current_player, 25.0f);
        }

    }

    /// <summary>
    /// Auto Notify goalkeerper
    /// </summary>
    void CPUShootCalculation()
    {
        // Random.value is in [0, 1], so the delay runs from x to x + y seconds.
        Invoke("PerformAutoShootCPU",
            min_rnd_seconds_for_cpu_to_shoot.x +
            UnityEngine.Random.value *
            min_rnd_seconds_for_cpu_to_shoot.y);
    }

    /// <summary>
    /// Check instructions on memory for get the clone of las shot
    /// </summary>
    void MimicDefense()
    {
        // Requires a queued round; WaitForShootsSync only calls this when shoots_to_view is
        // non-empty. Index 0 is taken first, so rounds replay in arrival order.
        GKG_Round tempGkeep = shoots_to_view[0] as GKG_Round;
        shoots_to_view.RemoveAt(0);

        shooter_direction = tempGkeep.shooter_direction;
        NotifyDefensePerformed(tempGkeep.gk_direction, goal_keeper_control.GoalDirectionToPosition(tempGkeep.gk_direction));
    }
    /// <summary>
    /// Set flick control to CPU
    /// </summary>
    void PerformAutoShootCPU()
    {
        // The CPU aims at the position for the direction picked in Shoot.
        Vector3 tempDestiny = goal_keeper_control.GoalDirectionToPosition(shooter_direction);
        input_control.CPUShootSimulation(false, 0, cpu_max_y_anchor, new Vector2(0, 0), tempDestiny);
    }

    /// <summary>
    /// Wait until the shootKeep is ready
    /// </summary>
    void WaitForShootsSync()
    {
        if (shoots_to_view.Count == 0)
        {
            Invoke("WaitForShootsSync", 0.5f);
        }
        else
        {
            MimicDefense();
        }
    }
    #endregion
    #region NotificationClasses

    /// <summary>
    /// Notify Goalkeeper class to calculate if catch or not the ball by shoot direction and Destiny positiom
    /// </summary>
    /// <param name="destiny">position to catch</param>
    /// <param name="velocity">velocity of the ball for Goalkeeper calculus</param>
    /// <param name="effect_power">Effect of the ball</param>
    /// <param name="distx">Which homing</param>
    /// <param name="height">Initial Altura Parabola</param>
    public override void NotifyShootPerformed(Vector3 destiny, float velocity, Vector3 effect_power, float distx, float height)
    {

    }

    /// <summary>
    /// Notify Shootcontroller
    /// </summary>
    /// <param name="g_dir">goal direction</param>
    /// <param name="defense_target">postion to run</param>
    public override void NotifyDefensePerformed(Type_Goal_Direction g_dir, Vector3 defense_target)
    {

        goalkeeper_direction = g_dir;
        // Needs shooter_direction from Shoot and the goalkeeper_direction just assigned. The
        // result depends on both and on the active keeper's type.
        GK_result temp_result = CheckGKResult(shooter_direction, goalkeeper_direction, gks[(int)current_player].gk_type);

        gks[(int)current_player].NotifyGKActionDestiny(defense_target, temp_result.catches_ball, temp_result.max_quality);

        // network rival, send data
        if (type_mode == Type_Mode.versus_net && current_player == 0)
        {
            Debug.Log("AFK TIME CANCEL");

            CancelInvoke("AfkPlayer");
            timeOutTimer.StopAgain();

            GKG_Round gkg_data = new GKG_Round();
            gkg_data.gk_direction = goalkeeper_direction;
            gkg_data.shooter_direction = shooter_direction;

            Debug.LogWarning("SENT-----------------");
            Debug.LogWarning(gkg_data.gk_direction);
            Debug.LogWarning(gkg_data.shooter_direction);

            // The rival appends this round to shoots_to_view in RemoteShootData.
            networkView.RPC("RemoteShootData", RPCMode.Others, gkg_data.Serialize());
        }

        // The shot follows every defense, whether it came from input, cpu choice or a replay.
        CPUShootCalculation();
    }

    /// <summary>
    /// Notify HitController the point where the hit is performed
    /// </summary>
    /// <param name="position">position where the hit is performed</param>
    public override void HitObtained(Vector3 position)
    {
        GameObject goal_visualization = Instantiate(points_visualization_goal) as GameObject;
        goal_visualization.transform.position = new Vector3(position.x, position.y, score_z_line.position.z);
        goal_visualization.transform.Rotate(Vector3.up * 180.0f);
        goal_visualization.transform.parent = marker;
    }

    /// <summary>
    /// Notification of the result of Shoot similation
    /// </summary>
    /// <param name="result">Result, for example, Caught the ball, goal, etc</param>
    /// <param name="seconds_to_result">time</param>
    override
    public void ShootEnd(Type_MGShoot_Result result, float seconds_to_result)
    {
        // With shoots_per_round 10 and rounds 3, each round is 10 shots per player. The game ends
        // after 60 shots.
        shoot_index++;

        // Equality is enough because the counter goes back to 0 at every turn change.
        if (shoot_index == shoots_per_round)
        {
            if (current_player == 0)
            {
                NextPlayerTurn();
            }
            else
            {

                // Rounds only count when player2's turn ends.
                total_round++;

                if (total_round >= rounds)
                {
                    // Set before the delayed scoreboard, so SuccessfulConnection will not start
                    // another game in the meantime.
                    final_Game = true;
                    Invoke("ShowFinalScoreBoard", 3f);
                }
                else
                {
                    NextPlayerTurn();
                }
            }
        }
        else
        {
            GetSceneReady();
        }
    }
    #endregion
    #region Show Final
    /// <summary>
    /// Shows the final score and, in competitive mode, sends the results
    /// </summary>
    public void ShowFinalScoreBoard()
    {
        Spend_Time.UpdateGameTime();

        // scores[0] is the local player's score. Both sides pass the host's id and score first: on
        // the client the other player is the host, so the ids and scores are swapped.
        if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {
            if (Network.isServer)
            {
                soap_Service_Script.SendResultHost(
                    GameOptions.GetIdUser(), 
                    GameOptions.GetIdUserOtherPlayer(),
                    (int)GameOptions.GetGameToLoad(),
                    GameOptions.GetDate(),
                    (int)score_handler.scores[0],
                    (int)score_handler.scores[1]);
            }
            else
            {
                soap_Service_Script.SendResultClient(
                    GameOptions.GetIdUserOtherPlayer(), 
                    GameOptions.GetIdUser(),
                    (int)GameOptions.GetGameToLoad(),
                    GameOptions.GetDate(),
                    (int)score_handler.scores[1],
                    (int)score_handler.scores[0]);
            }
        }

        score_handler.ShowFinalScore();
    }
    #endregion
    #region Session Control
    private void NextPlayerTurn()
    {
        shoot_index = 0;

        // The turn alternates between player1 and player2 on every call.
        if (current_player == 0)
        {
            current_player = Type_TurnGame_Current_Player.player2;
        }
        else
        {
            current_player = Type_TurnGame_Current_Player.player1;
        }

        GKdata[(int)current_player].ShowPlayerIndex((int)current_player);
        GetSceneReady();
    }

    private void GetSceneReady()
    {
        // Exactly one keeper is visible, and the ball reports to that one.
        if (current_player == 0)
        {
            gkeepers[0].SetActive(true);
            GKdata[0].GetAnimation().Play(GKdata[0].GetIdleAnim());

            ball_controller.SetGoalKeeperToCall(gks[0]);
            gkeepers[1].SetActive(false);
        }
        else
        {
            gkeepers[0].SetActive(false);
            gkeepers[1].SetActive(true);
            GKdata[1].GetAnimation().Play(GKdata[1].GetIdleAnim());

            ball_controller.SetGoalKeeperToCall(gks[1]);
        }

        Shoot();
    }
    #endregion
    #region Net Support Functions


    /// <summary>
    /// This function alternates between looking for a host as client and hosting as server
    /// </summary>
    public void TryToConnect()
    {
        // Each call takes the role stored by the previous call and stores the opposite one.
        // Searching as client and hosting as server therefore alternate.
        switch (type_net_role)
        {
            case Type_Net_Role.client:
                {
                    net_hotlist_check_number = 0;
                    net_status = Type_Net_Status.waiting_data;
                    type_net_role = Type_Net_Role.server;
                    Invoke("CheckHostList", 0.5f);
                }
                break;

            case Type_Net_Role.server:
                {
                    Network.natFacilitatorIP = net_data.NF_ipAddress;
                    Network.natFacilitatorPort = net_data.NF_port;

                    MasterServer.ipAddress = net_data.MS_ipAddress;
                    MasterServer.port = net_data.MS_port;

                    // At most 2 connections. NAT punch-through is used only when the device has no
                    // public address.
                    Debug.LogError(Network.InitializeServer(2, net_data.my_net_port, !Network.HavePublicAddress()));

                    // Random.Range with ints excludes the upper bound, so the index stays within
                    // shooters_list. The list must not be empty.
                    GameOptions.SetPlayer1Name(shooters_list[Mathf.FloorToInt(UnityEngine.Random.Range(0, shooters_list.Length))]);
                    // The chosen shooter travels in the host's comment field. Clients copy it in
                    // CheckHostList so both sides load the same shooter.
                    MasterServer.RegisterHost(GetGameName(), GameOptions.focus_game_name, GameOptions.GetPlayer1Name());

                    Debug.LogError(Network.peerType);

                    net_status = Type_Net_Status.connecting_as_server;

                    Invoke("WaitAsHostFinished", GameOptions.seconds_waiting_as_host);

                    type_net_role = Type_Net_Role.client;

                }
                break;
        }
    }

    /// <summary>
    /// This function check the name of game depending of Kind of Game
    /// </summary>
    /// <returns>Description of the Game, Competitive, Private OR NonCompetitive</returns>
    public string GetGameName()
    {
        string go = string.Empty;

        // Besides the name, this sets the password this device requires as a host. Only private
        // games use one. An unknown style returns an empty name and leaves the password as it was.
        if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)      
        {
            go = GameOptions.private_game_name;
            Network.incomingPassword = GameOptions.private_game_password;
        } 
        else if (GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game)       
        {
            go = GameOptions.game_non_competitive_name;
            Network.incomingPassword = string.Empty;
        } 
        else if (GameOptions.net_game_style == Type_Net_Game_Style.competitive_game)   
        {
            go = GameOptions.game_competitive_name;   
            Network.incomingPassword = string.Empty;
        }


        return go;
    }

    /// <summary>
    /// This function get the hostAvilable With Local Mode or PublicAddress
    /// </summary>
    public void CheckHostList()
    {
        // The request answers asynchronously, so the poll returns only hosts already received.
        // Early polls can come back empty, which is why the search repeats.
        MasterServer.RequestHostList(GetGameName());
        HostData[] hosts = MasterServer.PollHostList();
        Debug.LogError(hosts.Length);
        if (hosts.Length > 0)
        {
            foreach (var element in hosts)
            {
                // Only joins a host of this game that is still waiting alone.
                if (element.gameName == GameOptions.focus_game_name && element.connectedPlayers == 1)
                {
                    GameOptions.SetPlayer1Name(element.comment);

                    if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)
                    {
                        Network.Connect(element, GameOptions.private_game_password);
                    }
                    else
                    {
                        Network.Connect(element);
                    }

                    net_status = Type_Net_Status.connecting_as_client;
                    break;
                }
            }
        }

        // After max_checks_to_change_net_mode unanswered polls, the search gives up and this
        // device hosts.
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

    /// <summary>
    /// If you're a server and a player connects when this block him
    /// </summary>
    public void WaitAsHostFinished()
    {
        Debug.LogError("waitashostfinished");
        // Nobody joined in time: drop the listing, close the server and go back to searching.
        MasterServer.UnregisterHost();
        Network.Disconnect();
        TryToConnect();   
    }

    /// <summary>
    /// Called when you're client and the connection to the server succeeds
    /// </summary>
    void OnConnectedToServer()
    {
        // Every pending search or hosting timer must stop once connected.
        CancelInvoke("CheckHostList");
        CancelInvoke("WaitAsHostFinished");
        CancelInvoke("TryToConnect");

        // The client sends no date here. The host's date arrives later through NotifyReadyD from
        // SuccessfulConnection.
        if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {
            soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), string.Empty, GameOptions.GetGK1Name());
            byte[] byteData = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());
            
            networkView.RPC("NotifyReadyD", RPCMode.Others, byteData);
        }
        else
        {
            networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetGK1Name());
        }  
    }
 
    /// <summary>
    /// This fucntion call when you create rooms
    /// </summary>
    /// <param name="data">Data of the Oponent player</param>
    [RPC]
    void NotifyReadyD(byte[] data)
    {        
        Debug.LogWarning("Notify data");
        soap_Data = SoapData.Deserialize(System.Text.Encoding.UTF8.GetString(data));

        // Only the first NotifyReadyD sets up the room. The server creates it from the client's
        // data, and the client confirms it with the host's date.
        if (!net_game_started)
        {
            net_game_started = true;

            GameOptions.SetGK2Name(soap_Data.player_Name);
            GameOptions.SetIdUserOtherPlayer(soap_Data.id_OtherUser);
            GameOptions.SetDate(soap_Data.date);

            if (Network.isServer)
            {
                soap_Service_Script.CreateCompetitiveRoom(GameOptions.GetIdUser(),
                                                         GameOptions.GetIdUserOtherPlayer(),
                                                         (int)GameOptions.GetGameToLoad());
            }
            else
            {
                soap_Service_Script.ConfirmCompetitiveRoom(GameOptions.GetIdUserOtherPlayer(),
                                                            GameOptions.GetIdUser(),
                                                            (int)GameOptions.GetGameToLoad(),
                                                            GameOptions.GetDate());
            }
        }
    }

    /// <summary>
    /// This fucntion call when you create the server Or client if in NonCompetitive mode
    /// </summary>
    /// <param name="rival_char_name"></param>
    [RPC]
    void NotifyReady(string rival_char_name)
    {
        if (!net_game_started)
        {
            net_game_started = true;
            // Set we Rival Player
            GameOptions.SetGK2Name(rival_char_name);

            if (Network.isServer)
            {
                MasterServer.UnregisterHost();
                // The host answers with its own keeper so the client gets NotifyReady too. The
                // guard stops either side from starting twice.
                networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetGK1Name());
            }

            Debug.LogError("Rival ready");

            LoadCharacters();
            StartGameMessage();
        }
    }

    /// <summary>
    /// Receive Data from net rival and, store that in list shoots_to_view, for mimic this shoot.
    /// </summary>
    /// <param name="shoot_data">Data Of the shoot</param>
    [RPC]
    void RemoteShootData(string shoot_data)
    {
       
        GKG_Round gkg_data = GKG_Round.Deserialize(shoot_data);
        // Queued in arrival order for MimicDefense.
        shoots_to_view.Add(gkg_data);

        Debug.LogWarning("DATA RECEIVED-----------------");
        Debug.LogWarning(gkg_data.gk_direction);
        Debug.LogWarning(gkg_data.shooter_direction);
    }


    /// <summary>
    /// When you're disconnected from server because you close app
    /// </summary>
    /// <param name="info">info of desconnection</param>
    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        if (info == NetworkDisconnection.Disconnected)   
        {
            Debug.LogWarning("SERVER DISCONNECTED");
        } 
        else if (info == NetworkDisconnection.LostConnection)   
        {
            Debug.LogWarning("CONNECTION LOST");
        } 
        else 
        {
            Debug.LogWarning("Successfully disconnected from the server");
        }  
    }

    /// <summary>
    /// Whenyou fail when try to connect, this trigger bacome in a loop until option max_checks is true
    /// </summary>
    void OnFailedToConnect(NetworkConnectionError error)
    {
        // The failed join is counted and the search goes on from a clean status.
        net_status = Type_Net_Status.waiting_data;
        // A failed join counts as one check toward switching roles.
        net_hotlist_check_number++;

        if (net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode)
        {
            TryToConnect();
        }
        else
        {
            CheckHostList();
        }
    }

    /// <summary>
    /// If you're server when a player connect with you
    /// </summary>
    void OnPlayerConnected()
    {
        CancelInvoke("WaitAsHostFinished");   
    }

    /// <summary>
    /// Logs when the rival player disconnects
    /// </summary>
    void OnPlayerDisconnected()
    {
        Debug.LogError("Finish Game");
    }

    /// <summary>
    /// Unable connect to MAster Server
    /// </summary>
    void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        // Retries the whole role cycle 15 seconds later.
        Invoke("TryToConnect", 15.0f);
    }

    /// <summary>
    /// When Game is Destroy remove all information.
    /// </summary>
    void OnDestroy()
    {
        // The host drops its listing before closing, so clients stop finding it.
        if (Network.isServer)
        {
            MasterServer.UnregisterHost();
            Network.Disconnect();
        }
        else if (Network.isClient)
        {
            Network.Disconnect();
        }

        MasterServer.ClearHostList();

    }

    /// <summary>
    /// When the enemy is not ready
    /// </summary>
    [RPC]
    void StartGame()
    {
        // In competitive games the server has already started in SuccessfulConnection.
        if (GameOptions.GetNetGameStyle() != Type_Net_Game_Style.competitive_game)
        {
            StartGameMessage();
        }
    }

    /// <summary>
    /// Save result  in competitive mode
    /// </summary>
    public void FailedConnection()
    {
        // Only a finished game retries the upload. An unfinished one goes back to finding a rival.
        if (total_round >= rounds)
        {
            // The first failure schedules one retry after time_To_Send_Score. The invoked call
            // sends once the deadline is reached. A call before the deadline clears it, so the
            // pending invoke schedules again instead of sending.
            if (accumulated_Time == 0.0f)
            {
                accumulated_Time = Time.time + time_To_Send_Score;
                Invoke("FailedConnection", time_To_Send_Score);
            }
            else if (accumulated_Time <= Time.time)
            {
                accumulated_Time = 0.0f;
                if (Network.isServer)
                {
                    soap_Service_Script.SendResultHost(
                        GameOptions.GetIdUser(), 
                        GameOptions.GetIdUserOtherPlayer(),
                        (int)GameOptions.GetGameToLoad(),
                        GameOptions.GetDate(),
                        (int)score_handler.scores[0],
                        (int)score_handler.scores[1]);
                }
                else
                {
                    soap_Service_Script.SendResultClient(
                        GameOptions.GetIdUserOtherPlayer(), 
                        GameOptions.GetIdUser(),
                        (int)GameOptions.GetGameToLoad(),
                        GameOptions.GetDate(),
                        (int)score_handler.scores[1],
                        (int)score_handler.scores[0]);
                }
            }
            else
            {
                accumulated_Time = 0.0f;
            }
        }
        else
        {
            TryToConnect();
        }

        ResetSoapMessages();
    }

    /// <summary>
    /// Fail function for we finish with this script
    /// </summary>
    public void Failed()
    {
        FailedConnection();
    }

    /// <summary>
    /// Called when the service confirms the connection; starts the net game
    /// </summary>
    public void SuccessfulConnection()
    {
        // After the final game, a late success must not start a new game.
        if (!final_Game)
        {
            if (Network.isServer)
            {
                soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), GameOptions.GetDate(), GameOptions.GetGK1Name());
                byte[] byteData = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());
                // The host sends its data with the date before starting, so the client can confirm
                // the room.
                networkView.RPC("NotifyReadyD", RPCMode.Others, byteData);
                
                LoadCharacters();
                StartGameMessage();
            }
            else
            {
                // The client asks the host to start. A competitive host ignores this, because it
                // starts here itself.
                networkView.RPC("StartGame", RPCMode.Others);
                LoadCharacters();
                StartGameMessage();
            }
        }

        ResetSoapMessages();
    }

    /// <summary>
    /// Reset message panel
    /// </summary>
    public void ResetSoapMessages()
    {
        panel_SoapMessages.gameObject.SetActive(false);
        text_SoapMessages.text = string.Empty;
    }

    #endregion
}
