/*
 * Runs a turn-based target-shooting match against a CPU, a second local player, or a networked
 * rival. Start-up goes from SetCameraType or NotifyTargetFound to StartNow, which either loads the
 * characters and plays the opening messages or, on the network, first looks for a game. Each shot
 * starts in Shoot and ends in ShootEnd, or in ShootLost after a timeout; ShootEnd counts shots,
 * swaps players and ends the match after the set number of rounds. On the network the server
 * builds the target list and sends it to the rival, and each local shot is sent to the rival. The
 * shots the rival sends are queued in shoots_to_view and replayed on the rival's turn. Most timing
 * uses Invoke with method names as strings, so renaming those methods breaks the scheduling.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;

public class SharpShooterGameControl : NetGameControl,I_SoapEvent {
	/// <summary>
	/// Stored as a float but compared with the integer round counter; CreateTargetsSets sizes the
	/// target list from rounds * shoots_per_round, so 3 rounds of 10 shots give 30 sets.
	/// </summary>
	public float rounds = 3;
	/// <summary>
	/// Compared with the integer shoot_index using == in ShootEnd, so it has to hold a whole number
	/// for a turn to end.
	/// </summary>
	public float shoots_per_round = 10;
	public Transform marker;
	public Transform shooter_marker;
	public ScoreHandler score_handler;
	public GameObject points_visualization;
	public Transform score_z_line;
	public MessagesController messages_controller;
	public float seconds_to_start_game = 2.0f;
	public float seconds_to_complete_shoot = 5.0f;

	public sharpshootergame_ball_movement ball_controller;
	/// <summary>
	/// Cast to int to index players and pdata, so player1 and player2 have to match indices 0 and 1
	/// as LoadCharacters fills them.
	/// </summary>
	private Type_TurnGame_Current_Player current_player;
	private Type_SharpShooter_Game_Status status;
	public FlickInputControl input_control;
	public targets_handler targets_controller;
	/// <summary>
	/// CPUShootCalculation waits x + Random.value * y seconds, so (1.5, 1.5) gives a delay between
	/// 1.5 and 3 seconds.
	/// </summary>
	public Vector2 min_rnd_seconds_for_cpu_to_shoot = new Vector2(1.5f,1.5f); // the value defines the mix and max time waiting until the cpu shoots

	/// <summary>
	/// These level tables are indexed by a character's technique or precision minus one, so those
	/// stats start at 1 and each array needs an entry for the highest level used.
	/// </summary>
	public float[] lv_probability_to_use_effect;
	public float[] lv_max_effect_ammount;
	/// <summary>
	/// Cumulative thresholds checked against one random value: up to x picks target index 2, up to
	/// y picks index 1, and anything above y picks 0. For example, (0.2, 0.6) gives 20%, 40% and
	/// 40%.
	/// </summary>
	public Vector2[] lv_index_probabilities;
	public Vector2[] lv_deviations;
	
	// targets ( the shoot result )

	public int shoot_index;

	/// <summary>
	/// Allocated in StartNow with max_players_number slots; slot 0 holds the local player1
	/// character and slot 1 the rival.
	/// </summary>
	private GameObject[] players;
	private PlayerData[] pdata;

	/// <summary>
	/// Built locally, or received from the server by RPC; ShowNextTargetsSet reads it at one index
	/// per shot.
	/// </summary>
	private SSGTargetsList targets_list;

	public float cpu_max_y_anchor = 4.0f;

	/// <summary>
	/// FIFO queue of rival shots received through RemoteShootData; PerformAutoShoot takes entry 0
	/// off the front.
	/// </summary>
	public ArrayList shoots_to_view = new ArrayList();

	/// <summary>
	/// total_round and total_round_P1 both go up when player2 finishes a turn, while total_round_P2
	/// goes up once for each remote shot received.
	/// </summary>
	private int total_round;
	private int total_round_P1;
	private int total_round_P2;

	public string player1_char_name="01";
	public string player2_char_name="02";

	public float[] lv_player_max_effect;
	public Vector2[] lv_player_sensibility;

	/// <summary>
	/// Swapped on every TryToConnect call, so the connection attempts alternate between searching
	/// for a host and hosting.
	/// </summary>
	private Type_Net_Role type_net_role;
	/// <summary>
	/// Counts failed host searches; reaching GameOptions.max_checks_to_change_net_mode switches to
	/// hosting.
	/// </summary>
	private int net_hotlist_check_number;
	private int max_players_number = 2;
	private Type_Net_Status net_status;
	/// <summary>
	/// Makes the NotifyReady handshake run only once, even though both sides send it.
	/// </summary>
	private bool net_game_started;

	public GameObject button_Pause;

	/// <summary>
	/// True while the local player shoots in a network game; only then does ShootEnd send the shot.
	/// NextPlayerTurn switches it.
	/// </summary>
	public bool checking_local_shoot = true;
	/// <summary>
	/// Filled in two steps: NotifyShootPerformed stores the motion values and ShootEnd adds the
	/// result before sending the shot.
	/// </summary>
	private MGShootData last_shoot_data = new MGShootData();
	/// <summary>
	/// Seconds after which ShootLost ends a shot as out_of_field if ShootEnd has not already been
	/// called.
	/// </summary>
	public float seconds_to_reset_shoot_if_lost = 9;

	// Use this for initialization
	private float accumulated_Time = 0;
	private float time_To_Send_Score = 15f;
	/// <summary>
	/// Set when the match ends or the local player is AFK. It blocks local input in network Shoot
	/// and the restart in SuccessfulConnection, and lets RemoteShootData show the scoreboard.
	/// </summary>
	private bool final_Game = false;
	public TimeOutTimer timeOutTimer;

	/// <summary>
	/// The I_SoapEvent callbacks are accepted and ignored.
	/// </summary>
	public void SoapMessage(int msgIdx)
	{

	}

	public void SoapMessage(string msg, bool hide){
	}

	/// <summary>
	/// Turns music off when the stored setting is 0, and sets default character names when none are
	/// set. It also starts the time count that ShowFinalScoreBoard later records.
	/// </summary>
	private void Awake(){
		if( PlayerPrefs.HasKey( "settings_music" ) && PlayerPrefs.GetInt( "settings_music" ) == 0 ){
			GameObject.FindGameObjectWithTag( "Music" ).GetComponent<AudioSource>().enabled = false;
		}
		if( GameOptions.GetPlayer1Name() == null ){
			GameOptions.SetPlayer1Name( "nrm_cameron_01" );
		}
		if( GameOptions.GetPlayer2Name() == null ){
			GameOptions.SetPlayer2Name( "nrm_chile_01" );
		}
		messages_controller.SetMessage( Type_Ingame_Message.waiting_for_players );

		time_To_Send_Score = 15f;
		accumulated_Time = 0f;
		final_Game = false;
		Spend_Time.StartCountTime();
	}

	public override void SetCameraType(Type_Camera type){
		if( button_Pause != null ){
			button_Pause.SetActive( false );
		}
		// In AR mode the start waits for NotifyTargetFound; every other camera type starts at
		// once.
		if( type == Type_Camera.AR ){
		} else {
			StartNow();
		}
	}

	public override void NotifyTargetFound(){
		// Repeated target detections start the game only once.
		if( !applicationStarted ){
			applicationStarted = true;
			StartNow();
		}
	}

	private void StartNow(){
		// The arrays are created before LoadCharacters writes into them. In network mode the
		// characters are loaded only after connecting, from NotifyReady or SuccessfulConnection.
		players = new GameObject[max_players_number];
		pdata = new PlayerData[max_players_number];
		switch( type_mode ){
		case Type_Mode.cpu:
			LoadCharacters();
			StartGameMessage();
			break;
		case Type_Mode.versus_local:
			LoadCharacters();
			StartGameMessage();
			break;
		case Type_Mode.versus_net:
			TryToConnect();
			break;
		}
	}

	private void LoadCharacters(){
		// Each character prefab is loaded by the name stored in GameOptions. Player 2 starts
		// hidden, and both are parented to marker at shooter_marker's position.
		players[0] = Instantiate( Resources.Load( GameOptions.GetPlayer1Name() ) ) as GameObject;
		pdata[0] = players[0].GetComponent<PlayerData>();
		ball_controller.SetBallHittingCharacter( pdata[0].GetAnimation() , pdata[0].GetTargetBallHittingAnim() , pdata[0].GetIdleAnim() , string.Empty , string.Empty , pdata[0].GetTargetBallHittingPercent() );
		
		// A technique of 1 selects lv_player_max_effect[0], and a precision of 1 selects
		// lv_player_sensibility[0].
		input_control.SetCharacterStatus( pdata[0].GetPlayerTechnique() , pdata[0].GetPlayerPrecision() , lv_player_max_effect[ pdata[0].GetPlayerTechnique() -1 ] , lv_player_sensibility[ ( pdata[0].GetPlayerPrecision() -1 )] , 0 );

		pdata[ 0 ].ShowPlayerIndex( 0 );

		players[1] = Instantiate( Resources.Load( GameOptions.GetPlayer2Name() ) ) as GameObject;
		players[1].SetActive( false );
		pdata[1] = players[1].GetComponent<PlayerData>();
		Debug.LogError( pdata[ 1 ].precision );
		
		players[0].transform.parent = marker;
		players[1].transform.parent = marker;
		
		players[0].transform.position = shooter_marker.position;
		players[1].transform.position = shooter_marker.position;
	}

	// messages control

	private void StartGameMessage(){
		messages_controller.SetMessage( Type_Ingame_Message.starting );

		// The message sequence is "starting" for 3 seconds, then "shoot", which QuitMessages
		// clears 2 seconds later; the first Shoot comes 0.5 seconds after "shoot" appears.
		Invoke( "StartGameMessageFinished" , 3.0f );
	}

	private void StartGameMessageFinished(){
		messages_controller.SetMessage( Type_Ingame_Message.shoot );
		Invoke( "QuitMessages" , 2.0f );

		switch( type_mode ){
		case Type_Mode.cpu:
			CreateTargetsSets();

			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_local:
			CreateTargetsSets();
			
			Invoke("Shoot",0.5f);
			break;
		case Type_Mode.versus_net:
			// Only the server builds the targets. It sends them as UTF-8 bytes, and the client
			// starts shooting in ReadTargetsSets, so both sides use the same list.
			if( Network.isServer ){
				CreateTargetsSets();
				
				byte[] temp_targets = Encoding.UTF8.GetBytes( targets_list.Serialize() );
				
				networkView.RPC( "ReadTargetsSets" , RPCMode.Others , temp_targets );

				Invoke("Shoot",0.5f);
			}
			break;
		}
	}

	private void QuitMessages(){
		// No pause button in network games. Once play starts, the server also removes its
		// master-server entry so no other client finds it.
		if( button_Pause != null && GameOptions.GetGameMode() != Type_Mode.versus_net ){
			button_Pause.SetActive( true );
		}
		messages_controller.SetMessage( Type_Ingame_Message.none );

		if( GameOptions.GetGameMode() == Type_Mode.versus_net && Network.isServer ){
			MasterServer.UnregisterHost();
		}
	}

	private void CreateTargetsSets(){
		targets_list = targets_controller.CreateTargetsList( (int) ( rounds * shoots_per_round ) );
	}

	[RPC]
	private void ReadTargetsSets( byte[] targets ){
		// Reverses the server's encoding: bytes to a UTF-8 string, then deserialized, after which
		// this side starts its first shot.
		targets_list = SSGTargetsList.Deserialize( UTF8Encoding.UTF8.GetString( targets ) );
		
		Invoke("Shoot",0.5f);
	}
	
	private void ShowNextTargetsSet(){
		// The index depends on the round and shot but not on the player, so both players in a
		// round see the same sets. Round 1, shot 4 with 10 shots per round reads set 14.
		targets_controller.ShowSet( targets_list , (int)( ( total_round * shoots_per_round ) + shoot_index ) );
	}

	// game logic

	private void Shoot(){
		// Shows the shot's targets, then hands the shot to the right source: touch input for human
		// turns, a scheduled CPU shot, or the rival's queued network shot.
		ShowNextTargetsSet();
		switch( type_mode ){
		case Type_Mode.cpu:
			if( current_player == Type_TurnGame_Current_Player.player1 ){
				input_control.CanShoot( true );
			} else{
				CPUShootCalculation();
			}
			break;
		case Type_Mode.versus_local:
			input_control.CanShoot( true );
			break;
		case Type_Mode.versus_net:
			if( current_player == Type_TurnGame_Current_Player.player1 ){
				Debug.Log("AFK TIME");
				// The IsInvoking check keeps a pending AFK timer from being restarted.
				// NotifyShootPerformed cancels it when the player shoots in time.
				if(!IsInvoking("AfkPlayer")){
					Invoke("AfkPlayer", timeOutTimer.timeToComplete);
					timeOutTimer.StartAgain();
				}
				if(!final_Game)
					input_control.CanShoot( true );
			} else{
				// esperando a que el jugador haga el tiro del otro jugador

				WaitForShootsSync();
			}
			break;
		}
	}

	/// <summary>
	/// Called when the local player does not shoot within timeOutTimer.timeToComplete; it ends the
	/// match at once.
	/// </summary>
	public void AfkPlayer(){
		Debug.Log ("DISCONNECTED");
		final_Game = true;
		ShowFinalScoreBoard ();
	}

	private void CPUShootCalculation(){
		Invoke( "PerformAutoShootCPU" , min_rnd_seconds_for_cpu_to_shoot.x + ( UnityEngine.Random.value * min_rnd_seconds_for_cpu_to_shoot.y ) );
	}

	/// <summary>
	/// Replays a rival's recorded shot through MimicShoot. It needs a non-empty queue, which
	/// WaitForShootsSync checks before calling it.
	/// </summary>
	private void PerformAutoShoot(){
		MGShootData next = shoots_to_view[ 0 ] as MGShootData;
		
		shoots_to_view.RemoveAt( 0 );

		Debug.LogWarning( "DATA RECEIVED" );

		Debug.LogError( shoots_to_view.Count );

		Debug.LogWarning( last_shoot_data.goalkeeper_catches_it );
		Debug.LogWarning( last_shoot_data.ball_destiny );
		Debug.LogWarning( last_shoot_data.gk_destiny );
		Debug.LogWarning( last_shoot_data.result );
		Debug.LogWarning( last_shoot_data.seconds_to_result );

		input_control.MimicShoot( next.velocity , next.effect_power , next.distx , next.height , next.result , next.seconds_to_result );

		// Fallback in case the replayed shot never reports its end.
		Invoke( "ShootLost" , seconds_to_reset_shoot_if_lost );
	}

	/// <summary>
	/// Decides whether the CPU uses effect from its technique level, and which target index to aim
	/// at from its precision level. It then passes the chosen target position, with deviation and
	/// anchor limits, to CPUShootSimulation.
	/// </summary>
	private void PerformAutoShootCPU(){

		float val = UnityEngine.Random.value;
		bool rnd_effect;
		if( UnityEngine.Random.value <= lv_probability_to_use_effect[ pdata[1].GetPlayerTechnique() - 1 ] ){
			rnd_effect = true;
		} else{
			rnd_effect = false;
		}

		float rnd_val = UnityEngine.Random.value;
		int dest_bubble_index;

		if( rnd_val <= lv_index_probabilities[ pdata[1].GetPlayerPrecision() - 1 ].x ){
			dest_bubble_index = 2;
		} else if( rnd_val <= lv_index_probabilities[ pdata[1].GetPlayerPrecision() - 1 ].y ){
			dest_bubble_index = 1;
		} else{
			dest_bubble_index = 0;
		}

		Debug.LogError( lv_index_probabilities[ pdata[1].GetPlayerPrecision() - 1 ] );
		Debug.LogError( lv_deviations[ pdata[1].GetPlayerPrecision() - 1 ] );

		input_control.CPUShootSimulation( rnd_effect , lv_max_effect_ammount[ pdata[1].GetPlayerTechnique() - 1 ] , cpu_max_y_anchor , lv_deviations[ pdata[1].GetPlayerPrecision() - 1 ] , targets_controller.GetTargetPosition( (Type_Target)dest_bubble_index ) );

		Invoke( "ShootLost" , seconds_to_reset_shoot_if_lost );
	}

	private void WaitForShootsSync(){
		// Polls every 0.5 seconds until a rival shot arrives. The disconnect check runs on every
		// call, including the one that replays a shot.
		if( shoots_to_view.Count == 0 ){
			Invoke( "WaitForShootsSync" ,0.5f );
		} else{
			PerformAutoShoot();
		}
		if( Network.peerType == NetworkPeerType.Disconnected ){
			messages_controller.SetMessage( Type_Ingame_Message.connection_lost );
			Invoke( "RestartGame" , 5.0f );
		}
	}

	// public notifyers

	public override void NotifyShootPerformed(Vector3 destiny , float velocity , Vector3 effect_power , float distx , float height ){
		// Only network games use this. A performed shot cancels the AFK timer and stores the
		// motion values that ShootEnd sends later.
		if( type_mode == Type_Mode.versus_net ){
			Debug.Log("AFK TIME CANCEL");
			CancelInvoke("AfkPlayer");
			timeOutTimer.StopAgain();
			last_shoot_data.velocity = velocity;
			last_shoot_data.effect_power = effect_power;
			last_shoot_data.distx = distx;
			last_shoot_data.height = height;

			if( Network.peerType == NetworkPeerType.Disconnected ){
				messages_controller.SetMessage( Type_Ingame_Message.connection_lost );
				Invoke( "RestartGame" , 5.0f );
			}
		}
	}

	/// <summary>
	/// The x and y of result give the position and w the points. The marker sits on score_z_line's
	/// z. Only 5, 10 and 30 get a label, but any w is added to the score.
	/// </summary>
	public void HitObtained( Vector4 result ){
		// crear marqueta en posicion
		GameObject tempGo = Instantiate( points_visualization ) as GameObject;
		// darle configuracion
		tempGo.transform.position = new Vector3( result.x , result.y , score_z_line.position.z );
		tempGo.transform.parent = marker;
		if( result.w == 5 ){
			tempGo.GetComponent<PointsHandler>().SetConfig( "+5" , (int)current_player );
		} else if( result.w == 10 ){
			tempGo.GetComponent<PointsHandler>().SetConfig( "+10" , (int)current_player );
		} else if( result.w == 30 ){
			tempGo.GetComponent<PointsHandler>().SetConfig( "+30" , (int)current_player );
		}
		// enviar score
		score_handler.IncreaseScore( current_player , result.w );
	}

	// when score is performed

	public override void ShootEnd( Type_MGShoot_Result result , float seconds_to_result ){
		// Stops a pending ShootLost so a shot that has already ended is not ended a second time.
		CancelInvoke( "ShootLost" );
		// A replayed rival shot runs with checking_local_shoot false, so it is not sent back.
		if( checking_local_shoot && type_mode == Type_Mode.versus_net ){
			last_shoot_data.result = result;
			last_shoot_data.seconds_to_result = seconds_to_result;
			networkView.RPC( "RemoteShootData" , RPCMode.Others , last_shoot_data.Serialize() );
		
			Debug.LogWarning( "----RESULT----" );
			Debug.LogWarning( last_shoot_data.result );
			Debug.LogWarning( last_shoot_data.seconds_to_result );
			Debug.LogWarning( "------------" );
		}


		shoot_index++;
		// With 10 shots per round, player1's 10th shot passes the turn; player2's 10th shot ends
		// the round.
		if( shoot_index == shoots_per_round ){
			if( current_player == Type_TurnGame_Current_Player.player1 ){
				// siguiente jugador
				NextPlayerTurn();

			} else {
				// termina la partida
				total_round++;
				total_round_P1++;

				// With rounds set to 3, the scoreboard shows 3 seconds after player2's third turn
				// ends.
				if( total_round >= rounds ){
					if( GameOptions.GetGameMode() != Type_Mode.versus_net ){
						final_Game = true;
						Invoke("ShowFinalScoreBoard" , 3 );
					} else {
						// On the network the rival's shots of the last round have all been received
						// and replayed by now, so the scoreboard shows as in a local game.
						final_Game = true;
						Invoke("ShowFinalScoreBoard" , 3 );
					}
				} else{
					NextPlayerTurn();
				}
			}
		} else{
			// siguiente lado
			GetSceneReady();
		}
	}

	/// <summary>
	/// Sends the timeout through the normal ShootEnd path, so shot and turn counting go on.
	/// </summary>
	private void ShootLost(){
		Debug.LogError( "Shoot Lost" );
		ball_controller.IdleAnimation();
		ShootEnd( Type_MGShoot_Result.out_of_field , 0 );
	}

	public void ShowFinalScoreBoard(){
		Spend_Time.UpdateGameTime ();
		score_handler.ShowFinalScore();
	}

	private void NextPlayerTurn(){
		// Resets the shot count, swaps players and loads the new character's animations and stats.
		// In network games player2's turn belongs to the rival, so local sending is switched off
		// for it.
		shoot_index = 0;
		if( current_player == Type_TurnGame_Current_Player.player1 ){
			// current player pasa a ser 1
			current_player = Type_TurnGame_Current_Player.player2;
			// mandar datos a input controller y objetos
			ball_controller.SetBallHittingCharacter( pdata[ (int)current_player ].GetAnimation() , pdata[ (int)current_player ].GetTargetBallHittingAnim() , pdata[ (int)current_player ].GetIdleAnim() , string.Empty , string.Empty , pdata[ (int)current_player ].GetTargetBallHittingPercent() );
			input_control.SetCharacterStatus( pdata[ (int)current_player ].GetPlayerTechnique() , pdata[ (int)current_player ].GetPlayerPrecision() , lv_player_max_effect[ pdata[ (int)current_player ].GetPlayerTechnique() -1 ] , lv_player_sensibility[ ( pdata[ (int)current_player ].GetPlayerPrecision() -1 )] , 0 );

			pdata[ (int)current_player ].ShowPlayerIndex( (int)current_player );

			if( type_mode == Type_Mode.versus_net ){
				checking_local_shoot = false;
			}
		} else{
			// current player pasa a ser 0
			current_player = Type_TurnGame_Current_Player.player1;
			// mandar datos a input controller y objetos
			ball_controller.SetBallHittingCharacter( pdata[ (int)current_player ].GetAnimation() , pdata[ (int)current_player ].GetTargetBallHittingAnim() , pdata[ (int)current_player ].GetIdleAnim() , string.Empty , string.Empty , pdata[ (int)current_player ].GetTargetBallHittingPercent() );
			input_control.SetCharacterStatus( pdata[ (int)current_player ].GetPlayerTechnique() , pdata[ (int)current_player ].GetPlayerPrecision() , lv_player_max_effect[ pdata[ (int)current_player ].GetPlayerTechnique() -1 ] , lv_player_sensibility[ ( pdata[ (int)current_player ].GetPlayerPrecision() -1 )] , 0 );

			pdata[ (int)current_player ].ShowPlayerIndex( (int)current_player );

			if( type_mode == Type_Mode.versus_net ){
				checking_local_shoot = true;
			}
		}
		GetSceneReady();
	}

	private void GetSceneReady(){
		// Shows only the current character, then starts the next shot. This runs between shots
		// too, not only between turns.
		if( current_player == Type_TurnGame_Current_Player.player1 ){
			players[1].SetActive( false );
			players[0].SetActive( true );
		} else{
			players[0].SetActive( false );
			players[1].SetActive( true );
		}
		Shoot();
	}

	// net control

	public void TryToConnect(){
		switch( type_net_role ){
		case Type_Net_Role.client:
			// The client branch first sets the role to server, so the next call hosts. It then
			// searches for a host after 0.5 seconds.
			net_hotlist_check_number = 0;
			net_status = Type_Net_Status.waiting_data;
			type_net_role = Type_Net_Role.server;
			Invoke("CheckHostList", 0.5f);
			break;
		case Type_Net_Role.server:
			// init as a server
			Network.natFacilitatorIP = net_data.NF_ipAddress;
			Network.natFacilitatorPort = net_data.NF_port;
			
			MasterServer.ipAddress = net_data.MS_ipAddress;
			MasterServer.port = net_data.MS_port;
			
			// NAT punchthrough is used when the machine has no public address. The host is
			// registered with GetGameName as the game type and precision_game_name as the game
			// name.
			Debug.LogError( Network.InitializeServer( max_players_number , net_data.my_net_port , !Network.HavePublicAddress() ) );
			MasterServer.RegisterHost( GetGameName() , GameOptions.precision_game_name , string.Empty );
			Debug.LogError( Network.peerType );
			net_status = Type_Net_Status.connecting_as_server;
			// Cancelled by OnPlayerConnected when a client joins in time.
			Invoke( "WaitAsHostFinished" , GameOptions.seconds_waiting_as_host );
			// The next TryToConnect call goes back to searching.
			type_net_role = Type_Net_Role.client;
			break;
		}
		
	}

	/// <summary>
	/// Maps the game style to a master-server game type and also sets the incoming password: the
	/// private password for private games, empty otherwise. Returns an empty string if no style
	/// matches.
	/// </summary>
	public string GetGameName(){
		string result = string.Empty;
		if( GameOptions.net_game_style == Type_Net_Game_Style.private_game ){
			result = GameOptions.private_game_name;
			Network.incomingPassword = GameOptions.private_game_password;
		} else if( GameOptions.net_game_style == Type_Net_Game_Style.non_competitive_game ){
			result = GameOptions.game_non_competitive_name;
			Network.incomingPassword = string.Empty;
		} else if( GameOptions.net_game_style == Type_Net_Game_Style.competitive_game ){
			result = GameOptions.game_competitive_name;
			Network.incomingPassword = string.Empty;
		}
		return result;
	}

	public void CheckHostList(){
		MasterServer.RequestHostList( GetGameName() );
		// Reads whatever host list has arrived so far. Only hosts with the expected game name and
		// exactly one connected player are joined.
		HostData[] data = MasterServer.PollHostList();
		Debug.LogError( data.Length );
		if( data.Length > 0 ){
			foreach( HostData currentHost in data){
				if( currentHost.gameName == GameOptions.precision_game_name && currentHost.connectedPlayers == 1 ){
					if( GameOptions.net_game_style == Type_Net_Game_Style.private_game ){
						Network.Connect(currentHost,GameOptions.private_game_password);
					} else{
						Network.Connect(currentHost);
					}
					net_status = Type_Net_Status.connecting_as_client;
					break;
				}
			}
		}
		// No suitable host was found: count the failure, then either switch to hosting or search
		// again after GameOptions.seconds_among_net_checks.
		if( net_status != Type_Net_Status.connecting_as_client ){
			// failed as connect mode
			net_hotlist_check_number ++;
			if( net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode ){
				// cambio a modo servidor
				TryToConnect();
			} else{
				// repetir busqueda en servidores
				Invoke("CheckHostList", GameOptions.seconds_among_net_checks );
			}
		}
	}

	/// <summary>
	/// Nobody joined in time: stop hosting and call TryToConnect, which goes back to searching
	/// because the role was already swapped.
	/// </summary>
	public void WaitAsHostFinished(){
		Debug.LogError("waitashostfinished");
		// quit being a host
		MasterServer.UnregisterHost();
		Network.Disconnect();
		// try to connect again
		TryToConnect();
	}

	private void OnConnectedToServer() {
		// Stops any pending search or hosting retries once connected. In non-competitive games it
		// then starts the handshake with the local character name.
		CancelInvoke( "CheckHostList" );
		CancelInvoke( "WaitAsHostFinished" );
		CancelInvoke( "TryToConnect" );
		if( GameOptions.GetNetGameStyle() != Type_Net_Game_Style.competitive_game ){
			networkView.RPC( "NotifyReady" , RPCMode.Others , GameOptions.GetPlayer1Name() );
		}
	}
	
	[RPC]
	private void NotifyReadyD( byte[] data ){
		Debug.LogWarning( "Notify" );
		if( !net_game_started ){
			net_game_started = true;
		}
	}

	[RPC]
	private void NotifyReady( string rival_char_name ){
		if( !net_game_started ){
			net_game_started = true;
			GameOptions.SetPlayer2Name( rival_char_name );
			// segundo mando ready con su propio nombre
			if( Network.isServer ){
				MasterServer.UnregisterHost();
				networkView.RPC( "NotifyReady" , RPCMode.Others , GameOptions.GetPlayer1Name() );
			}
			LoadCharacters();
			StartGameMessage();
		}
	}
	
	[RPC]
	private void RemoteShootData( string shoot_data ){
		// Queues the rival's shot for replay. When the counters match after the match has ended,
		// the scoreboard is shown.
		MGShootData next = MGShootData.Deserialize( shoot_data );
		
		shoots_to_view.Add( next );

		total_round_P2++;

		if( total_round_P1 == total_round_P2 ){
			if( final_Game )
				ShowFinalScoreBoard();
		}
	}

	[RPC]
	private void StartGame(){
		if( GameOptions.GetNetGameStyle() != Type_Net_Game_Style.competitive_game ){
			LoadCharacters();
		}
		StartGameMessage();
	}
	
	private void OnDisconnectedFromServer( NetworkDisconnection info ) {
		// A plain disconnect during a started game shows the final scoreboard; before the game
		// starts it is only logged.
		if( info == NetworkDisconnection.Disconnected ){
			Debug.LogWarning( "SERVER DISCONNECTED" );
			if( net_game_started ){
				Debug.LogWarning( "SERVER DISCONNECTED" );
				ShowFinalScoreBoard();
			} else{
				Debug.LogWarning( "SERVER TO CLIENT MODE" );
			}
		}else if( info == NetworkDisconnection.LostConnection ){
			Debug.LogWarning( "CONNECTION LOST" );
		} else {
			Debug.LogWarning("Successfully disconnected from the server");
		}
	}
	
	void OnFailedToConnect( NetworkConnectionError error ) {
		// The failed join is counted and the search goes on from a clean status.
		net_status = Type_Net_Status.waiting_data;
		net_hotlist_check_number++;
		if( net_hotlist_check_number >= GameOptions.max_checks_to_change_net_mode ){
			// cambio a modo servidor
			TryToConnect();
		} else{
			// repetir busqueda en servidores
			CheckHostList();
		}
	}
	
	private void OnPlayerConnected(){
		// A joining client cancels the hosting timeout, so the server keeps hosting.
		CancelInvoke( "WaitAsHostFinished" );
	}
	
	private void OnPlayerDisconnected(){
		Debug.LogError( "Finish Game" );
	}

	private void OnFailedToConnectToMasterServer( NetworkConnectionError info ) {
		// Retries the whole connection attempt after 15 seconds.
		Invoke( "TryToConnect" , 15.0f );
	}

	private void OnDestroy(){
		// Releases the host registration and connection when this object is destroyed.
		if ( Network.isServer ) {
			MasterServer.UnregisterHost();
			Network.Disconnect();
		} else if( Network.isClient ) {
			Network.Disconnect();
		}
	}

	public void FailedConnection()
	{
		// After the last round this only updates a deadline. The first call sets it to now + 15
		// seconds (100 becomes 115), and a later call before that time clears it to 0. Earlier in
		// the match it retries the connection.
		if(total_round >= rounds)
		{
			if(accumulated_Time == 0f)
			{
				accumulated_Time = Time.time + time_To_Send_Score;
			}
			else
			{
				if(accumulated_Time >= Time.time)
					accumulated_Time = 0f;
			}

		} else
		{
			TryToConnect();
		}

		ResetSoapMessages();
	}

	public void Failed()
	{
		FailedConnection();
	}

	public void SuccessfulConnection()
	{
		// Unless the match is over, both sides load the characters and start. The client also
		// tells the other side to start through the StartGame RPC.
		if(!final_Game)
		{
			if( Network.isServer ) {
				LoadCharacters();
				StartGameMessage();
			} else {
				networkView.RPC( "StartGame" , RPCMode.Others , null ) ;
				LoadCharacters();
				StartGameMessage();
			}
		}
			ResetSoapMessages();
	}

	public void ResetSoapMessages()
	{
	}
}
