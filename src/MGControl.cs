using UnityEngine;
using System.Collections;
using System.Text;

public class MGControl : NetGKGameControl, I_SoapEvent
{
    /// <summary>
    /// A round is one full turn of shoots_per_round shots for player1 followed by one for player2;
    /// the match ends after player2's turn in the last round.
    /// </summary>
    public int rounds = 3;
    public int shoots_per_round = 10;
    /// <summary>
    /// round_to_use_gk and the three obstacle round numbers below are passed to
    /// obstacles_controller.CreateObstaclesList when the per-shot obstacle list is built.
    /// </summary>
    public int round_to_use_gk = 1;
    public int round_to_use_obstacle1 = 2;
    public int round_to_use_obstacle2 = 3;
    public int round_to_use_obstacle3 = 4;
    public int round_to_activate_gk = 5;
    public float seconds_to_start_game = 2.0f;
    public float seconds_to_complete_shoot = 5;
    /// <summary>
    /// The CPU waits x seconds plus a random share of y seconds before it shoots, so with (1.5,
    /// 1.5) the delay falls between 1.5 and 3 seconds.
    /// </summary>
    public Vector2 min_rnd_seconds_for_cpu_to_shoot = new Vector2(1.5f, 1.5f);
    public float cpu_max_y_anchor = 2.0f;
    public Transform marker;
    public Transform shooter_parent;
    public SS_face_show ss_face_show;
    public obstacles_handler obstacles_controller;
    public ScoreHandler score_handler;
    public GameObject points_visualization;
    public Transform score_z_line;
    public MessagesController messages_controller;
    public MG_ball_movement ball_controller;
    Type_TurnGame_Current_Player current_player;
    /// <summary>
    /// Rival shots received over the network, oldest first. RemoteShootData appends to it,
    /// PerformAutoShoot removes the head, and WaitForShootsSync polls until it is non-empty.
    /// </summary>
    public System.Collections.ArrayList shoots_to_view = new System.Collections.ArrayList();
    public FlickInputControl input_control;
    public MG_cpu_shoot_destiny cpu_shoot_destiny_controller;

    public string player1_char_name = "01";
    public string player2_char_name = "02";
    public string gk_char_name = "GoalKeeperLevel3";
    int max_players_number = 2;
    /// <summary>
    /// Shot number within the current player's turn, from 0 to shoots_per_round - 1. The obstacle
    /// set index is total_round * shoots_per_round + shoot_index, so both players face the same
    /// sets within a round; with 10 shots per round, round 1 uses sets 10 to 19.
    /// </summary>
    public int shoot_index = 0;
    GameObject[] players;
   
    public GoalKeeper goal_keeper;
    PlayerData[] pdata;

    public Transform goal_keeper_center_position;
    MGRoundsConfig obstacles_list;
    /// <summary>
    /// Counts completed rounds and rises only after player2's turn.
    /// </summary>
    int total_round;

    Type_Goal_Direction shooter_direction;
    /// <summary>
    /// Rolled at random in Shoot before any aim is known; ShootLast_CheckDefenseResult later
    /// compares the actual shot against it.
    /// </summary>
    Type_Goal_Direction goalkeeper_direction;

    /// <summary>
    /// Each lv_ table holds three levels and is indexed by a player stat minus one, so stats must
    /// lie between 1 and 3. For the CPU, technique selects the effect probability and the maximum
    /// effect, mental selects the number of target tries, and precision selects the deviation.
    /// </summary>
    public float[] lv_probability_to_use_effect = { 0.2f, 0.4f, 0.6f };
    public float[] lv_max_effect_ammount = { 300, 4555, 10000 };
    public float[] lv_number_of_calculations_per_shoot = { 100, 25, 10 };
    public Vector2[] lv_deviations = { new Vector2(1,1), new Vector2(1.5f, 1.5f), new Vector2(2, 2) };
	/// <summary>
	/// Human shooter settings passed to SetCharacterStatus: the maximum effect depends on
	/// technique, sensibility on precision, and the super shot value on mental.
	/// </summary>
	public float[] lv_player_max_effect = { 300, 4555, 10000 };
    public Vector2[] lv_player_sensibility = { new Vector2(40, 20), new Vector2(70, 35), new Vector2(100, 50) };
    public float[] lv_player_supershoot = { 0, 0.33f, 0.66f };
    public AudioClip super_goal_sound;


    Type_Net_Role type_net_role;
    int net_hotlist_check_number;
    Type_Net_Status net_status;
    bool net_game_started;
    /// <summary>
    /// Delay after a shot before ShootLost sets the ball back to idle. ShootEnd cancels it, so it
    /// fires only when a shot never reports its end.
    /// </summary>
    public float seconds_to_reset_shoot_if_lost = 7;//seconds

    /// <summary>
    /// Record of the shot in progress. NotifyShootPerformed, ShootLast_CheckDefenseResult,
    /// HitObtained and SuperShootHitted fill it in, and ShootEnd sends it to the rival. During a
    /// replayed rival shot it holds the received record instead.
    /// </summary>
    private MGShootData last_shoot_data = new MGShootData();
    /// <summary>
    /// True while the shot on screen belongs to this machine. It is false during a network player2
    /// turn, when keeper results are replayed from last_shoot_data instead of rolled.
    /// </summary>
    public bool checking_local_shoot = true;

    public GameObject button_Pause;


    public RectTransform panel_SoapMessages;
    public UnityEngine.UI.Text text_SoapMessages;
    public SoapService soap_Service_Script;
    private SoapData soap_Data;
    /// <summary>
    /// Seconds FailedConnection waits before it resends the final score.
    /// </summary>
    private float time_To_Send_Score;
    /// <summary>
    /// Time.time deadline for that resend; 0 means none is pending.
    /// </summary>
    private float accumulated_Time;

    /// <summary>
    /// Set when the match is over or the local player has timed out. It keeps input off, stops a
    /// second scoreboard on disconnect and skips the start sequence in SuccessfulConnection.
    /// </summary>
    private bool final_Game;

    public TimeOutTimer timeOutTimer;

    /// <summary>
    /// Only code -1 has an effect: it shows the SOAP message panel with its loading text, which
    /// ResetSoapMessages hides again.
    /// </summary>
    public void SoapMessage(int msgIdx)
    {
        if (msgIdx == -1)
        {
            panel_SoapMessages.gameObject.SetActive(true);
            text_SoapMessages.text = "Cargando";
        }
    }

    public void SoapMessage(string msg, bool hide)
    {
    }

    /// <summary>
    /// Music is switched off only when the setting is stored as 0; a missing key leaves it on. Null
    /// player names get default prefab names, because LoadCharacters loads characters from
    /// Resources by these names.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.HasKey("settings_music") && PlayerPrefs.GetInt("settings_music") == 0)
        {
            GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().enabled = false;
        }

        if (GameOptions.GetPlayer1Name() == null)
        {
            GameOptions.SetPlayer1Name("sht_australia_01");
        }
        if (GameOptions.GetPlayer2Name() == null)
        {
            GameOptions.SetPlayer2Name("nrm_columbia_01");
        }

        InitDefenseGizmos();
        messages_controller.SetMessage(Type_Ingame_Message.waiting_for_players);
        soap_Service_Script.NotifyMe(this);
        time_To_Send_Score = 15;
        accumulated_Time = 0;
        final_Game = false;
        Spend_Time.StartCountTime();
    }

    /// <summary>
    /// Reloads the current scene; it is scheduled after a lost connection, and OnDestroy then
    /// leaves the network.
    /// </summary>
    void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    /// <summary>
    /// With the AR camera the game waits for NotifyTargetFound before starting; any other camera
    /// starts at once.
    /// </summary>
    public override void SetCameraType(Type_Camera type)
    {
        if (button_Pause != null)
        {
            button_Pause.SetActive(false);
        }
        if (type == Type_Camera.AR)
        {
        }
        else
        {
            StartNow();
        }
    }

    public override void NotifyTargetFound()
    {
        Debug.Log("NotifyTargetFound");
        // The flag stops a target that is found again later from starting a second game.
        if (!applicationStarted)
        {
            applicationStarted = true;
            StartNow();
        }
    }

    /// <summary>
    /// Allocates the two player slots and builds one obstacle entry per shot of the match, rounds *
    /// shoots_per_round, which is 30 with the defaults. Normal mode stops here. CPU and local
    /// versus modes load characters and start the countdown, while network mode must first find a
    /// rival; the client's list is later replaced by the server's in ReadRoundObtacles.
    /// </summary>
    void StartNow()
    {
        if (button_Pause != null)
        {
            button_Pause.SetActive(false);
        }
        players = new GameObject[max_players_number];
        pdata = new PlayerData[max_players_number];
        obstacles_list = obstacles_controller.CreateObstaclesList(rounds * shoots_per_round, round_to_use_obstacle1, round_to_use_obstacle2, round_to_use_obstacle3, round_to_use_gk, 0);
        switch (type_mode)
        {
            case Type_Mode.normal: break;
		    case Type_Mode.cpu:
                LoadCharacters();
                StartGameMessage();
			break;
            case Type_Mode.versus_local: LoadCharacters(); 
                StartGameMessage(); break;
            case Type_Mode.versus_net:
                TryToConnect();
                
                break;
        }

        
    }

    public generic_ball_movement GetBallMovementController()
    {
        return ball_controller;
    }

    /// <summary>
    /// Instantiates both shooters and the goalkeeper from Resources by name and wires them into the
    /// ball, input and obstacle controllers. Only player1's animations and stats are pushed here;
    /// player2's are loaded in NextPlayerTurn, and player2 stays hidden until GetSceneReady shows
    /// it.
    /// </summary>
    void LoadCharacters()
    {
        Debug.Log("load characters");
        player1_char_name = GameOptions.GetPlayer1Name();
        player2_char_name = GameOptions.GetPlayer2Name();
        gk_char_name = GameOptions.GetGK1Name();

        GameObject go_p1 = Instantiate(Resources.Load(GameOptions.GetPlayer1Name())) as GameObject;
        players[0] = go_p1;
        pdata[0] = players[0].GetComponent<PlayerData>();
        ball_controller.SetBallHittingCharacter(pdata[0].GetAnimation(), pdata[0].GetTargetBallHittingAnimV2(), pdata[0].GetIdleAnim(), pdata[0].GetGoalAnim(), pdata[0].GetFailAnim(), pdata[0].GetTargetBallHittingPercentV2());
        // Stats index the three-entry tables, so technique 2 selects lv_player_max_effect[1],
        // which is 4555.
        input_control.SetCharacterStatus(pdata[0].GetPlayerTechnique(), pdata[0].GetPlayerPrecision(), lv_player_max_effect[pdata[0].GetPlayerTechnique() - 1], lv_player_sensibility[pdata[0].GetPlayerPrecision() - 1], lv_player_supershoot[pdata[0].GetPlayerMental() - 1]);
        pdata[0].ShowPlayerIndex((int)current_player);
        GameObject go_p2 = Instantiate(Resources.Load(GameOptions.GetPlayer2Name())) as GameObject;
        players[1] = go_p2;
        pdata[1] = players[1].GetComponent<PlayerData>();

        players[1].SetActive(false);

        //Set all at proper position
        players[0].transform.parent = shooter_parent;
        players[0].transform.PositionY(shooter_parent.position.y);

        players[1].transform.parent = shooter_parent;
        players[1].transform.PositionY(shooter_parent.position.y);

        GameObject go_gk;

        //CARGA UNO PREDEFINIDO O EL QUE NOS HAN REQUERIDO ANTERIORMENTE
        if (gk_char_name == null)
        {
            go_gk = Instantiate(Resources.Load("GoalKeeperLevel3")) as GameObject;
        }
        else
        {
            go_gk = Instantiate(Resources.Load(gk_char_name)) as GameObject;
        }
        go_gk.transform.parent = transform;
        goal_keeper = go_gk.GetComponent<GoalKeeper>();
        goal_keeper.Init(this, true, Type_GoalKeeper_Control.cpu, goal_keeper_center_position,ball_controller);
        goal_keeper.NotifyReset();

        obstacles_controller.SetGoalKeeper(go_gk);

        ball_controller.SetGoalKeeperToCall(goal_keeper);
        // Stops the index from going past the last obstacle set; Shoot repeats the same check.
        if (total_round * shoots_per_round + shoot_index < rounds * shoots_per_round)
        {
            obstacles_controller.ShowSet(obstacles_list, total_round * shoots_per_round + shoot_index);
        }
        input_control.LookToDestiny();
        goal_keeper.LookTo(players[(int)current_player].transform.position);
    }

    void StartGameMessage()
    {
        messages_controller.SetMessage(Type_Ingame_Message.starting);
        Invoke("StartGameMessageFinished", 3.0f);
    }

    /// <summary>
    /// In network mode only the server sends its obstacle list and starts shooting. The client's
    /// first Shoot is triggered by ReadRoundObtacles when that list arrives, so both sides show the
    /// same sets.
    /// </summary>
    void StartGameMessageFinished()
    {
        messages_controller.SetMessage(Type_Ingame_Message.shoot);
        Invoke("QuitMessages", 2.0f);
        switch (type_mode)
        {
            case Type_Mode.normal: break;
            case Type_Mode.cpu: Invoke("Shoot", 0.5f); break;
            case Type_Mode.versus_local: Invoke("Shoot", 0.5f); break;
            case Type_Mode.versus_net:
                if (Network.isServer)
                {

					// The obstacle list travels as the UTF-8 bytes of its serialized string.
					byte[] data = System.Text.Encoding.UTF8.GetBytes(obstacles_list.Serialize());
					networkView.RPC("ReadRoundObtacles", RPCMode.Others, data);

                    Invoke("Shoot", 0.5f);
                }
                break;
        }
    }

    /// <summary>
    /// The pause button stays hidden in network games. Once the match has started, the server
    /// removes its master server listing so the game no longer appears in host lists.
    /// </summary>
    void QuitMessages()
    {
        if (button_Pause != null && GameOptions.GetGameMode() != Type_Mode.versus_net)
        {
            button_Pause.SetActive(true);
        }
        messages_controller.SetMessage(Type_Ingame_Message.none);



        Debug.Log(GameOptions.GetGameMode().ToString() + " " + Network.isServer);
        if (GameOptions.GetGameMode() == Type_Mode.versus_net && Network.isServer)
        {
            MasterServer.UnregisterHost();
        }
    }

    /// <summary>
    /// Prepares one shot. It shows the obstacle set for the current index, points the aim and the
    /// keeper, rolls the keeper's dive in advance, and then gives the shot to the human, the CPU or
    /// the network replay. Past the last set index it does nothing.
    /// </summary>
    void Shoot()
    {

		if (total_round * shoots_per_round + shoot_index < rounds * shoots_per_round)
		{
			Debug.LogError (total_round * shoots_per_round + shoot_index);
		    obstacles_controller.ShowSet(obstacles_list, total_round * shoots_per_round + shoot_index);
		    
		    input_control.LookToDestiny();
		    goal_keeper.LookTo(players[(int)current_player].transform.position);

		    goalkeeper_direction = GetRandomShootDefenseDirection();
		    NotifyDefensePerformed(goalkeeper_direction, GoalDirectionToPosition(goalkeeper_direction));
		    switch (type_mode)
		    {
				// In CPU mode player1 is the human and player2 is the CPU.
				case Type_Mode.cpu:
				    if (current_player == Type_TurnGame_Current_Player.player1)
				    {
				        input_control.CanShoot(true);
				    }
				    else
				    {
				        CPUShootCalculation();
				    }
				break;
		        case Type_Mode.versus_local:
				    input_control.CanShoot(true);
		        break;
		        case Type_Mode.versus_net:
		            if (current_player == Type_TurnGame_Current_Player.player1)
		            {
                        Debug.Log("AFK TIME");
                        // GetSceneReady already arms the timeout before later player1 shots, so
                        // this only arms it when none is pending, as on the first shot.
                        if (!IsInvoking("AfkPlayer"))
                        {
                            Invoke("AfkPlayer", timeOutTimer.timeToComplete);
                            timeOutTimer.StartAgain();
                        }
                        // Once a timeout has ended the match, input stays off.
                        if (!final_Game)
		                    input_control.CanShoot(true);
		            }
		            else
		            {
		                WaitForShootsSync();
		            }
		        break;
		    }
		}
    }

    /// <summary>
    /// Runs when the local player has not shot within timeOutTimer.timeToComplete. It ends the
    /// match as a disconnection would, which shows the scoreboard if the game had started.
    /// </summary>
    public void AfkPlayer()
    {
        Debug.Log("DISCONNECTED");
        final_Game = true;
        OnDisconnectedFromServer(NetworkDisconnection.Disconnected);
    }

    void CPUShootCalculation()
    {
        // Example: a Random.value of 0.4 gives 1.5 + 0.4 * 1.5 = 2.1 seconds.
        Invoke("PerformAutoShootCPU", (min_rnd_seconds_for_cpu_to_shoot.x + Random.value * min_rnd_seconds_for_cpu_to_shoot.y));
    }

    /// <summary>
    /// Replays the oldest received rival shot, so callers must make sure the queue is not empty, as
    /// WaitForShootsSync does. A super shot is replayed by its effect alone, and its outcome then
    /// comes from SuperShootHitted. A normal shot passes the recorded result and timing to
    /// MimicShoot.
    /// </summary>
    void PerformAutoShoot()
    {
        // last_shoot_data now holds the rival's record, which ShootLast_CheckDefenseResult reads
        // while checking_local_shoot is false.
        last_shoot_data = shoots_to_view[0] as MGShootData;
        shoots_to_view.RemoveAt(0);
        if (last_shoot_data.super_shoot)
        {
            input_control.MimicSpecialShoot();
        }
        else
        {
            input_control.MimicShoot(last_shoot_data.velocity, last_shoot_data.effect_power, last_shoot_data.distx, last_shoot_data.height, last_shoot_data.result, last_shoot_data.seconds_to_result);
            Invoke("ShootLost", seconds_to_reset_shoot_if_lost);
        }

        
    }

    void PerformAutoShootCPU()
    {
        float effect_ammount = Random.value;
        bool use_effect;
        // With technique 2 the effect is used when Random.value is at most 0.4, so on about 40% of
        // shots.
        if (Random.value <= lv_probability_to_use_effect[pdata[1].GetPlayerTechnique()-1])//The lower technique, the lower ammount of time effects will be used
        {
            use_effect = true;
        }
        else
        {
            use_effect = false;
        }

        Vector3 cpu_dest = Vector3.zero;
        //Calc X give up to Y times
        for (int i = 0; i < lv_number_of_calculations_per_shoot[pdata[1].GetPlayerMental()-1]; i++)
        {
            // Draws up to the mental-based number of random targets (100 at mental 1, 10 at mental
            // 3) and keeps the first one obstacles_controller reports as clear. If none is clear,
            // the last draw is used anyway.
            cpu_dest = cpu_shoot_destiny_controller.GetRandomPosition();
            if (!obstacles_controller.CheckHit(ball_controller.transform.position, cpu_dest))
            {
                break;
            }
        }

        // The deviation comes from precision and the maximum effect from technique.
        input_control.CPUShootSimulation(use_effect, lv_max_effect_ammount[pdata[1].GetPlayerTechnique() - 1], cpu_max_y_anchor, lv_deviations[pdata[1].GetPlayerPrecision()-1], cpu_dest);
        Invoke("ShootLost", seconds_to_reset_shoot_if_lost);
    }

    /// <summary>
    /// Polls every half second until a rival shot is queued, then replays it. The disconnect check
    /// runs on every poll, so a lost connection schedules a scene reload while it waits.
    /// </summary>
    void WaitForShootsSync()
    {
        if (shoots_to_view.Count == 0)
        {
            Invoke("WaitForShootsSync", 0.5f);
        }
        else
        {
            PerformAutoShoot();
        }
        if (Network.peerType == NetworkPeerType.Disconnected)
        {
            messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
            Invoke("RestartGame", 5);
        }
    }

    /// <summary>
    /// In network games it stops the local timeout and starts a new shot record with neutral
    /// values. ShootLast_CheckDefenseResult, SuperShootHitted and ShootEnd overwrite those values
    /// before the record is sent.
    /// </summary>
    public override void NotifyShootPerformed(Vector3 destiny, float velocity, Vector3 effect_power, float distx, float height)
    {
        if (type_mode == Type_Mode.versus_net)
        {
            Debug.Log("AFK TIME CANCEL");
            CancelInvoke("AfkPlayer");
            timeOutTimer.StopAgain();

            last_shoot_data.ball_destiny = Type_Goal_Direction.center;
            last_shoot_data.velocity = velocity;
            last_shoot_data.effect_power = effect_power;
            last_shoot_data.distx = distx;
            last_shoot_data.height = height;
            last_shoot_data.super_shoot = false;
            last_shoot_data.super_shoot_name = string.Empty;
            last_shoot_data.result = Type_MGShoot_Result.out_of_field;
            last_shoot_data.seconds_to_result = 0;
            if (Network.peerType == NetworkPeerType.Disconnected)
            {
                messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
                Invoke("RestartGame", 5);
            }
        }
        // Fallback in every mode: if ShootEnd does not arrive within
        // seconds_to_reset_shoot_if_lost, ShootLost idles the ball.
        Invoke("ShootLost", seconds_to_reset_shoot_if_lost);
    }

    

    /// <summary>
    /// For a local shot it decides the save and records it for the rival; for a replayed shot it
    /// only repeats the recorded keeper move. Shots to center or down first get an extra chance,
    /// prob_stop_center_and_down, of a certain save with the keeper sent to the ball's own
    /// direction. Otherwise, and for every other direction, CheckGKResult compares the ball with
    /// the pre-rolled goalkeeper_direction.
    /// </summary>
    public override void ShootLast_CheckDefenseResult(Vector3 shooter_target, float prob_stop_center_and_down)
    {
        if (checking_local_shoot)
        {
            shooter_direction = GoalPositionToDirection(shooter_target);
            last_shoot_data.ball_destiny = shooter_direction;
            if (shooter_direction == Type_Goal_Direction.center || shooter_direction == Type_Goal_Direction.down)
            {
                // Example: with prob_stop_center_and_down at 0.3, a roll of 0.25 gives a save and
                // a roll of 0.5 falls through to CheckGKResult.
                if (Random.value <= prob_stop_center_and_down)
                {
                    goal_keeper.NotifyGKActionDestiny(GoalDirectionToPosition(shooter_direction), true, true);
                    last_shoot_data.gk_destiny = last_shoot_data.ball_destiny;
                    last_shoot_data.result = Type_MGShoot_Result.goalkeeper;
                    last_shoot_data.goalkeeper_catches_it = true;
                    if (type_mode == Type_Mode.versus_net)
                    {
                        if (Network.peerType == NetworkPeerType.Disconnected)
                        {
                            messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
                            Invoke("RestartGame", 5);
                        }
                    }
                }
                else
                {
                    GK_result result = CheckGKResult(shooter_direction, goalkeeper_direction, goal_keeper.gk_type);
                    last_shoot_data.gk_destiny = goalkeeper_direction;
                    if (result.catches_ball)
                    {
                        last_shoot_data.goalkeeper_catches_it = true;
                        last_shoot_data.result = Type_MGShoot_Result.goalkeeper;
                    }
                    else
                    {
                        // The result is left untouched when the ball beats the keeper; ShootEnd
                        // sets the final one.
                        last_shoot_data.goalkeeper_catches_it = false;
                    }
                    if (type_mode == Type_Mode.versus_net)
                    {
                        if (Network.peerType == NetworkPeerType.Disconnected)
                        {
                            messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
                            Invoke("RestartGame", 5);
                        }
                    }
                    goal_keeper.NotifyGKActionDestiny(GoalDirectionToPosition(goalkeeper_direction), result.catches_ball, result.max_quality);
                }
            }
            else
            {
                GK_result result = CheckGKResult(shooter_direction, goalkeeper_direction, goal_keeper.gk_type);
                last_shoot_data.gk_destiny = goalkeeper_direction;
                if (result.catches_ball)
                {
                    last_shoot_data.goalkeeper_catches_it = true;
                    last_shoot_data.result = Type_MGShoot_Result.goalkeeper;
                }
                else
                {
                    last_shoot_data.goalkeeper_catches_it = false;
                }
                if (type_mode == Type_Mode.versus_net)
                {
                    if (Network.peerType == NetworkPeerType.Disconnected)
                    {
                        messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
                        Invoke("RestartGame", 5);
                    }
                }
                goal_keeper.NotifyGKActionDestiny(GoalDirectionToPosition(goalkeeper_direction), result.catches_ball, result.max_quality);
            }
        }
        else
        {
            // In a replay the catch flag also serves as the quality flag, so a recorded save is
            // shown at full quality and a miss without it.
            if (last_shoot_data.goalkeeper_catches_it)
            {
                goal_keeper.NotifyGKActionDestiny(GoalDirectionToPosition(last_shoot_data.gk_destiny), true, true);
            }
            else
            {
                goal_keeper.NotifyGKActionDestiny(GoalDirectionToPosition(last_shoot_data.gk_destiny), false, false);
            }
        }
    }

    public override void NotifySuperShootPerformed(float seconds_to_hit)
    {
        // A super shot ends the turn's wait as a plain shot does, so the AFK timer stops here too.
        if (type_mode == Type_Mode.versus_net)
        {
            CancelInvoke("AfkPlayer");
            timeOutTimer.StopAgain();
        }
        Invoke("SuperShootHitted", seconds_to_hit);
    }

    /// <summary>
    /// Spawns the current player's super shot prefab, named by GetSS, at the ball's position and
    /// rotation, and switches the ball to special mode. For a local shot a random super shot is
    /// rolled here. In network games the chosen name is stored in last_shoot_data so the rival
    /// shows the same one.
    /// </summary>
    public void SuperShootHitted()
    {
        ss_face_show.ShowSSImage(current_player);
		string super_shoot_name = pdata[(int)current_player].GetSS ();
		if (super_shoot_name == "SuperShootRandom") 
		{
			// A replayed rival shot shows the super shot the rival rolled.
			super_shoot_name = (type_mode == Type_Mode.versus_net && !checking_local_shoot) ? last_shoot_data.super_shoot_name : GetRandomSuperShoot ();
		}
        if (type_mode == Type_Mode.versus_net)
        {
            if (Network.peerType == NetworkPeerType.Disconnected)
            {
                messages_controller.SetMessage(Type_Ingame_Message.connection_lost);
                Invoke("RestartGame", 5);
            }
            else
            {
                last_shoot_data.super_shoot = true;
                last_shoot_data.super_shoot_name = super_shoot_name;
            }
        }

        // The name is a Resources path, and the prefab must carry SS_Basic_Movement.
        GameObject go = Instantiate(Resources.Load<GameObject>(super_shoot_name)) as GameObject;
        go.transform.parent = transform;
        go.GetComponent<SS_Basic_Movement>().PerformShoot(this, ball_controller.gameObject.transform.position, ball_controller.gameObject.transform.eulerAngles);
        ball_controller.ToSpecialShootMode();
    }

	/// <summary>
	/// Splits Random.value into five equal bands. For example, 0.5 falls in the third band and
	/// picks SuperShootSonic. A boundary value such as 0.2 goes to the lower band because the tests
	/// use &lt;=.
	/// </summary>
	string GetRandomSuperShoot()
	{
		string result;
		float rfloat = Random.value;
		if (rfloat <= 0.2f)
		{
			result = "SuperShootPinPoint";
		}
		else if (rfloat <= 0.4f)
		{
			result = "SuperShootMirage";
		}
		else if (rfloat <= 0.6f)
		{
			result = "SuperShootSonic";
		}
		else if (rfloat <= 0.8f)
		{
			result = "SuperShootFire";
		}
		else
		{
			result = "SuperShootHover";
		}
		return result;
	}

    /// <summary>
    /// Plays the goal sound and the shooter's goal animation, then closes the shot through
    /// SuperShootFinished after seconds_to_finish.
    /// </summary>
    public override void SuperShootFinishingTime(float seconds_to_finish)
    {
        audio.PlayOneShot(super_goal_sound);
        pdata[(int)current_player].GetAnimation().Play(pdata[(int)current_player].GetGoalAnim());
        Invoke("SuperShootFinished", seconds_to_finish);
    }

    /// <summary>
    /// A super shot always ends as a goal with no result delay, and the ball is set back to
    /// standard mode first.
    /// </summary>
    public void SuperShootFinished()
    {
        ball_controller.ToStandarShootMode();
        pdata[(int)current_player].GetAnimation().Play(pdata[(int)current_player].GetIdleAnim());
		ShootEnd (Type_MGShoot_Result.goal,0);
    }

    /// <summary>
    /// Each hit adds 5 to the current player's score and spawns a +5 popup at the hit's x and y,
    /// moved onto the score line's z and parented to marker.
    /// </summary>
    public override void HitObtained(Vector3 position)
    {
        last_shoot_data.result = Type_MGShoot_Result.goal;
        GameObject go = Instantiate(points_visualization) as GameObject;
        go.transform.position = new Vector3(position.x,position.y,score_z_line.position.z);
        go.transform.parent = marker;
        go.GetComponent<PointsHandler>().SetConfig("+5", (int)current_player);
        score_handler.IncreaseScore(current_player, 5);
    }

	/// <summary>
	/// Closes a shot and advances play. Only a local network shot is sent, and it goes with its
	/// final result and timing. With 10 shots per round, player2 takes over after player1's tenth
	/// shot. After player2's tenth shot total_round rises, and when it reaches rounds the
	/// scoreboard appears 3 seconds later; otherwise the next shot is prepared.
	/// </summary>
	public override void ShootEnd(Type_MGShoot_Result result, float seconds_to_result)
    {
        Debug.LogError("Shoot end");
        // Cancelled so that the fallback reset does not fire on a shot that ended normally.
        CancelInvoke("ShootLost");
        if (checking_local_shoot && type_mode == Type_Mode.versus_net)
        {
            last_shoot_data.result = result;
            last_shoot_data.seconds_to_result = seconds_to_result;

            networkView.RPC("RemoteShootData",RPCMode.Others,last_shoot_data.Serialize());
            Debug.LogWarning("----RESULT----");
            Debug.LogWarning(last_shoot_data.result);
            Debug.LogWarning(last_shoot_data.seconds_to_result);
            Debug.LogWarning("------------");
        }

        shoot_index++;
        if (shoot_index >= shoots_per_round)
        {
            if (current_player == Type_TurnGame_Current_Player.player1)
            {
                NextPlayerTurn();
            }
            else
            {
                total_round++;
                if (total_round >= rounds)
                {
                    final_Game = true;
                    Invoke("ShowFinalScoreBoard", 3);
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

    /// <summary>
    /// Fallback for a shot that never called ShootEnd: it resets only the ball animation and does
    /// not advance play.
    /// </summary>
    void ShootLost()
    {
        Debug.LogError("Shoot Lost");
        ball_controller.IdleAnimation();
    }

    /// <summary>
    /// In competitive games each side reports the result. The host passes its own id and score
    /// first, and the client swaps both pairs, so both reports list the host first. This depends on
    /// scores[0] belonging to player1, the local player, on each machine.
    /// </summary>
    public void ShowFinalScoreBoard()
    {
        Spend_Time.UpdateGameTime();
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

        score_handler.ShowFinalScore();
    }

    /// <summary>
    /// Swaps the shooter, resets shoot_index and loads the new shooter's animations and stats into
    /// the ball and input controllers. In network games player1 is this machine and player2 the
    /// rival, so checking_local_shoot follows the turn.
    /// </summary>
    void NextPlayerTurn()
    {
        shoot_index = 0;
        if (current_player == Type_TurnGame_Current_Player.player1)
        {
            if (type_mode == Type_Mode.versus_net)
            {
                checking_local_shoot = false;
            }
            current_player = Type_TurnGame_Current_Player.player2;
            ball_controller.SetBallHittingCharacter(pdata[(int)current_player].GetAnimation(), pdata[(int)current_player].GetTargetBallHittingAnimV2(), pdata[(int)current_player].GetIdleAnim(), pdata[(int)current_player].GetGoalAnim(), pdata[(int)current_player].GetFailAnim(), pdata[(int)current_player].GetTargetBallHittingPercentV2());
            input_control.SetCharacterStatus(pdata[(int)current_player].GetPlayerTechnique(),pdata[(int)current_player].GetPlayerPrecision(),lv_player_max_effect[pdata[(int)current_player].GetPlayerTechnique() -1 ], lv_player_sensibility[pdata[(int)current_player].GetPlayerPrecision() -1],lv_player_supershoot[pdata[(int)current_player].GetPlayerMental() -1 ]);
            pdata[(int)current_player].ShowPlayerIndex((int)current_player);
        }
        else
        {
            if (type_mode == Type_Mode.versus_net)
            {
                checking_local_shoot = true;
            }
            current_player = Type_TurnGame_Current_Player.player1;
            ball_controller.SetBallHittingCharacter(pdata[(int)current_player].GetAnimation(), pdata[(int)current_player].GetTargetBallHittingAnimV2(), pdata[(int)current_player].GetIdleAnim(), pdata[(int)current_player].GetGoalAnim(), pdata[(int)current_player].GetFailAnim(), pdata[(int)current_player].GetTargetBallHittingPercentV2());
            input_control.SetCharacterStatus(pdata[(int)current_player].GetPlayerTechnique(), pdata[(int)current_player].GetPlayerPrecision(), lv_player_max_effect[pdata[(int)current_player].GetPlayerTechnique() - 1], lv_player_sensibility[pdata[(int)current_player].GetPlayerPrecision() - 1], lv_player_supershoot[pdata[(int)current_player].GetPlayerMental() - 1]);
            pdata[(int)current_player].ShowPlayerIndex((int)current_player);
        }
        GetSceneReady();
    }

    /// <summary>
    /// Shows only the current shooter and starts the next shot. The network timeout is armed only
    /// for player1, the local player.
    /// </summary>
    void GetSceneReady()
    {
        if (current_player == Type_TurnGame_Current_Player.player1)
        {
            players[1].SetActive(false);
            players[0].SetActive(true);
            if (GameOptions.GetGameMode() == Type_Mode.versus_net)
            {
                Debug.Log("AFK TIME");
                Invoke("AfkPlayer", timeOutTimer.timeToComplete);
                timeOutTimer.StartAgain();
            }
        }
        else
        {
            players[0].SetActive(false);
            players[1].SetActive(true);
        }
        Shoot();

    }

    /// <summary>
    /// Alternates between searching and hosting: each call runs the branch for the current
    /// type_net_role and then flips the role for the next call. Searching polls the host list.
    /// Hosting registers with the master server and gives up after
    /// GameOptions.seconds_waiting_as_host, which calls this again to search.
    /// </summary>
    public void TryToConnect()
    {
        Debug.LogError("Try to connect");
        switch (type_net_role)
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
                // Allows two connections and uses NAT punch-through when the machine has no public
                // address; the result is only logged.
                Debug.LogError(Network.InitializeServer(2, net_data.my_net_port, !Network.HavePublicAddress()));
                // The game type is GetGameName, the game name is main_game_name, and the comment
                // carries the keeper prefab name, which a joining client copies.
                MasterServer.RegisterHost(GetGameName(), GameOptions.main_game_name, GameOptions.GetGK1Name());
                Debug.LogError(Network.peerType);
                net_status = Type_Net_Status.connecting_as_server;
                Invoke("WaitAsHostFinished", GameOptions.seconds_waiting_as_host);
                type_net_role = Type_Net_Role.client;
                break;
        }
    }

    /// <summary>
    /// Maps the network game style to a master server game type and sets the incoming password as a
    /// side effect: the private password for private games, empty for the others. An unmatched
    /// style returns string.Empty and leaves the password unchanged.
    /// </summary>
    public string GetGameName()
    {
        string game_name = string.Empty;
        if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)
        {
            game_name = GameOptions.private_game_name;
            Network.incomingPassword = GameOptions.private_game_password;
        }
        else if (GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game)
        {
            game_name = GameOptions.game_non_competitive_name;
            Network.incomingPassword = string.Empty;
        }
        else if (GameOptions.net_game_style == Type_Net_Game_Style.competitive_game)
        {
            game_name = GameOptions.game_competitive_name;
            Network.incomingPassword = string.Empty;
        }
        return game_name;
    }

    /// <summary>
    /// Requests the host list and reads what PollHostList currently holds. It joins the first host
    /// whose game name is main_game_name and that has exactly one player, which means a host still
    /// waiting. Each failed check counts toward max_checks_to_change_net_mode; at that limit
    /// TryToConnect switches to hosting.
    /// </summary>
    public void CheckHostList()
    {
        MasterServer.RequestHostList(GetGameName());
        HostData[] hosts = MasterServer.PollHostList();
        Debug.LogError(hosts.Length);
        if (hosts.Length > 0)
        {
            foreach (HostData hd in hosts)
            {
                if (hd.gameName == GameOptions.main_game_name && hd.connectedPlayers == 1)
                {
                    //Assuming the client must load the same gk
                    GameOptions.SetGK1Name(hd.comment);
                    if (GameOptions.net_game_style == Type_Net_Game_Style.private_game)
                    {
                        Network.Connect(hd, GameOptions.private_game_password);
                    }
                    else
                    {
                        Network.Connect(hd);
                    }
                    // Setting this status stops the retry below; the outcome arrives in
                    // OnConnectedToServer or OnFailedToConnect.
                    net_status = Type_Net_Status.connecting_as_client;
                    break;
                }
            }
        }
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
    /// Nobody joined in time, so the host withdraws and goes back to searching. OnPlayerConnected
    /// cancels this call when a client joins.
    /// </summary>
    public void WaitAsHostFinished()
    {
        Debug.LogError("waitashostfinished");
        MasterServer.UnregisterHost();
        Network.Disconnect();
        TryToConnect();
    }

    /// <summary>
    /// Client side of the handshake. It stops any pending search and host timers, then tells the
    /// server it is ready. Competitive games send a serialized SoapData so the server can create
    /// the room; other styles send the player's character name.
    /// </summary>
    void OnConnectedToServer()
    {
        CancelInvoke("CheckHostList");
        CancelInvoke("WaitAsHostFinished");
        CancelInvoke("TryToConnect");
        Debug.LogWarning("On connected server");
        // This local list is replaced by the server's in ReadRoundObtacles.
        obstacles_list = obstacles_controller.CreateObstaclesList(rounds * shoots_per_round, round_to_use_obstacle1, round_to_use_obstacle2, round_to_use_obstacle3, round_to_use_gk, 0);
        if (GameOptions.GetNetGameStyle() == Type_Net_Game_Style.competitive_game)
        {  
            soap_Data = soap_Service_Script.CreateSoapData(GameOptions.GetIdUser(), string.Empty, GameOptions.GetPlayer1Name());
            byte[] data = System.Text.Encoding.UTF8.GetBytes(soap_Data.Serialize());
            networkView.RPC("NotifyReadyD",RPCMode.Others, data);
        }
        else
        {
            networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetPlayer1Name());
        }
    }

    /// <summary>
    /// Competitive handshake, run once per match because of net_game_started. It stores the rival's
    /// character name, user id and the date. The server creates the competitive room when the
    /// client's data arrives; the client confirms the room when the server's data arrives from
    /// SuccessfulConnection.
    /// </summary>
    [RPC]
    void NotifyReadyD(byte[] data)
    {
        Debug.LogWarning("Notify DATA");
        soap_Data = SoapData.Deserialize(System.Text.Encoding.UTF8.GetString(data));
        if (!net_game_started)
        {
            net_game_started = true;
            GameOptions.SetPlayer2Name(soap_Data.player_Name);
            GameOptions.SetIdUserOtherPlayer(soap_Data.id_OtherUser);
            GameOptions.SetDate(soap_Data.date);
            if (Network.isServer)
            {
                Debug.Log("ID USER: " + GameOptions.GetIdUser());
                Debug.Log("ID OTHER USER: " + GameOptions.GetIdUserOtherPlayer());
                Debug.Log("GAME TO LOAD: " + GameOptions.GetGameToLoad().ToString());
                soap_Service_Script.CreateCompetitiveRoom(GameOptions.GetIdUser(), GameOptions.GetIdUserOtherPlayer(), (int)GameOptions.GetGameToLoad());
            }
            else
            {
                Debug.Log("ID USER: " + GameOptions.GetIdUser());
                Debug.Log("ID OTHER USER: " + GameOptions.GetIdUserOtherPlayer());
                Debug.Log("GAME TO LOAD: " + GameOptions.GetGameToLoad().ToString());
                Debug.Log("DATE: " + GameOptions.GetDate());
                soap_Service_Script.ConfirmCompetitiveRoom(GameOptions.GetIdUserOtherPlayer(), GameOptions.GetIdUser(), (int)GameOptions.GetGameToLoad(), GameOptions.GetDate());
            }
        }
    }

    /// <summary>
    /// Friendly and private handshake, run once per match. The server receives the client's name,
    /// removes its listing and answers with its own name. When the client gets that answer, it
    /// loads characters, starts the countdown and sends StartGame so the server does the same.
    /// </summary>
    [RPC]
    void NotifyReady(string rival_char_name)
    {
        Debug.LogError("Notify amistoso-priv");
        if (!net_game_started)
        {
            net_game_started = true;
            GameOptions.SetPlayer2Name(rival_char_name);
            if (Network.isServer)
            {
                MasterServer.UnregisterHost();
                networkView.RPC("NotifyReady", RPCMode.Others, GameOptions.GetPlayer1Name());
            }
            else
            {
                Debug.LogWarning("Rival ready");
                LoadCharacters();
                StartGameMessage();
                networkView.RPC("StartGame", RPCMode.Others, null);
            }
        }
    }

    [RPC]
    void StartGame()
    {
        // In competitive games the client sends StartGame from SuccessfulConnection, after the
        // server has already loaded characters and started there, so both are skipped.
        if (GameOptions.GetNetGameStyle() != Type_Net_Game_Style.competitive_game)  
        {
            LoadCharacters();
            StartGameMessage();
        }
    }

    /// <summary>
    /// Queues a received rival shot for WaitForShootsSync to replay.
    /// </summary>
    [RPC]
	void RemoteShootData(string shoot_data)
	{
        MGShootData data = MGShootData.Deserialize(shoot_data);
		shoots_to_view.Add (data);
	}

    /// <summary>
    /// Client side: takes the server's obstacle list and starts shooting half a second later,
    /// matching the server's delay in StartGameMessageFinished.
    /// </summary>
    [RPC]
    void ReadRoundObtacles(byte[] obstacles)
    {
        obstacles_list = MGRoundsConfig.Deserialize(System.Text.Encoding.UTF8.GetString(obstacles));
        Invoke("Shoot", 0.5f);
    }

    /// <summary>
    /// AfkPlayer also calls this directly. A plain disconnect during a started game ends the match
    /// with the scoreboard; before the start it is only logged.
    /// </summary>
    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        if (info == NetworkDisconnection.Disconnected)
        {
            if (net_game_started)
            {
                Debug.LogWarning("SERVER DISCONNECTED");
                ShowFinalScoreBoard();
            }
            else
            {
                Debug.LogWarning("SERVER TO CLIENT MODE");
            }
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
    /// Counts toward the same limit as failed host-list checks. Below the limit the list is checked
    /// again at once; at the limit TryToConnect switches to hosting.
    /// </summary>
    void OnFailedToConnect(NetworkConnectionError error)
    {
        net_status = Type_Net_Status.waiting_data;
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

    void OnPlayerConnected()
    {
        // A client joined, so the host stays instead of timing out.
        CancelInvoke("WaitAsHostFinished");
    }

    void OnPlayerDisconnected()
    {
        Debug.LogError("Finish Game");
        // After the match has ended the scoreboard is already shown and the result sent.
        if (!final_Game)
            ShowFinalScoreBoard();
    }

    void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        // Retries the whole connection 15 seconds later.
        Invoke("TryToConnect", 15);
    }

    /// <summary>
    /// Leaves the network when this object is destroyed, for example on RestartGame's reload; a
    /// server also removes its master server listing.
    /// </summary>
    void OnDestroy()
    {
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

    public void FailedConnection()
    {
        // Score resend retry. The first failure sets a deadline 15 seconds ahead and calls this
        // again then, which resends. A failure before the deadline clears it, so the wait starts
        // over on the next call.
        if (total_round >= rounds)
        {
            if (accumulated_Time == 0)
            {
                // Resends apply only once the match is over. For example, a failure at Time.time
                // 100 sets the deadline to 115 and schedules a call at 115, which resends. Any
                // failure, at any stage, hides the message panel.
                accumulated_Time = Time.time + time_To_Send_Score;
                Invoke("FailedConnection", time_To_Send_Score);
            }
            else if (accumulated_Time <= Time.time)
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
        
        ResetSoapMessages();
    }

	/// <summary>
	/// Handled the same way as FailedConnection.
	/// </summary>
	public void Failed()
	{
        FailedConnection();
	}


    /// <summary>
    /// Continues the competitive handshake. The server sends its data, with the date, to the client
    /// and starts its own game. The client asks the server to start, which StartGame skips for
    /// competitive games, and then starts itself. Once the match is over it only hides the message
    /// panel.
    /// </summary>
    public void SuccessfulConnection()
    {
        Debug.LogError("Successful");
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
                networkView.RPC("StartGame", RPCMode.Others, null);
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
}
