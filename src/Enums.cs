/*
 * Declares the shared enums, interfaces and one static settings class that the game's scripts use
 * as a common vocabulary: game modes and statuses, player, camera and goalkeeper states,
 * web-service actions and message indices, and character, pack and country lists. Nothing here
 * runs. game_rules is the only mutable state, a set of static fields that any script can read and
 * write directly. For Type_Character, SoapMessageType and Type_Game_Time the numeric values carry
 * meaning, so their members must not be reordered.
 */
using UnityEngine;

/// <summary>
/// Values run from 0 to 16 in declaration order, as the trailing comments record, so inserting a
/// member shifts every later value.
/// </summary>
public enum type_SoapAction {
	idle,							//0
	change_Code_Confirmate_Exchange,//1
	change_Code_Get ,				//2
	change_Code_Insert ,			//3
	check_Change_Char ,				//4
	code_Redeem,					//5
	competitive_Room_Client_Send_Result,//6
	competitive_Room_Confirm,			//7
	competitive_Room_Create,			//8
	competitive_Room_Host_Send_Result,	//9
	login_Email_Nickname,			//10
	loginFB,						//11
	ranking,						//12
	registerBindFBToAccount,		//13
	registerUser,					//14
	request_Character,				//15
	sendTimes					//16
	}

/// <summary>
/// Ten actions follow idle, so changeCodeRequest is 10, and idle, at 0, is also what an unassigned
/// field of this type holds.
/// </summary>
public enum type_UserAction {
	idle,			
	autologin,
	login,				
	fblogin,
	bindaccount,
	register,	
	changeCodeInsert,
	confirmChangeCodeFriend,
	redeemCode,	
	requestRanking,
	changeCodeRequest			//10
	}

public enum type_Shield {
	falco,
	fulgur,
	independientes,
	manus,
	petra,
	ursus,
}

public enum Type_Ingame_Message {
	none,
	waiting_for_players,
	starting,
	shoot,
	waiting_for_remote_actions,
	round_end,
	round_results,
	game_end,
	game_end_results,
	connection_lost,
}

/// <summary>
/// As a static class it holds one set of values for the whole program. Each float starts at 0 and
/// minmax_seconds_between_obstacles at Vector2.zero until code assigns them. Cones and pennants
/// carry good, bad and hit values, while the two fences carry only good and bad.
/// </summary>
public static class game_rules{
	public static float speed;
	
	/// <summary>
	/// The range of seconds between two obstacles: x is the lower and y the upper bound.
	/// </summary>
	public static Vector2 minmax_seconds_between_obstacles;
	
	public static float cone1_good;
	public static float cone1_bad;
	public static float cone1_hit;
	
	public static float cone2_good;
	public static float cone2_bad;
	public static float cone2_hit;
	
	public static float pennant_left_good;
	public static float pennant_left_bad;
	public static float pennant_left_hit;
	
	public static float pennant_right_good;
	public static float pennant_right_bad;
	public static float pennant_right_hit;
	
	public static float fenceTall_good;
	public static float fenceTall_bad;
	
	public static float fenceDown_good;
	public static float fenceDown_bad;
}

public enum GameType {
	localPlayer_VS_localPlayer,
	localPlayer_VS_localCPU,
	localPlayer_VS_remotePlayer
}

public enum Type_TurnGame_Current_Player {
	player1,
	player2
}

/// <summary>
/// The explicit values keep the numbers stable even if members are moved, and no_game is 0, so it
/// is also what an unset field holds.
/// </summary>
public enum Type_Game_To_Load {
	no_game=0,
	velocity=1,
	precision=2,
	power=3,
	skill=4,
	mental=5,
	game=6
}

public enum Type_Mode{
	cpu,
	versus_local,
	versus_net,
	normal
}

public enum Type_Movement {
	straight,
	parabolic
}

public enum Type_Camera{
	Normal,
	AR
}

public enum Type_Main_Game_Status{
	waiting_for_net_player,
	waiting_delay_to_start,
	count_to_start,
	shoot_ready_message,
	getting_shoot_input,
	setting_goalkeeper_action,
	live_shoot_action,
	shoot_ready_message_p2,
	synch_online_shoot,
	show_online_shoot,
	checking_match_finished,
	synch_result,
	show_results
}

/// <summary>
/// It has the same member count (13) as Type_Main_Game_Status. Here creating_targets takes value 4,
/// where getting_shoot_input sits in the other enum, and from live_shoot_action onward both enums
/// hold equal values, 6 to 12.
/// </summary>
public enum Type_SharpShooter_Game_Status{
	waiting_for_net_player,
	waiting_delay_to_start,
	count_to_start,
	shoot_ready_message,
	creating_targets,
	getting_shoot_input,
	live_shoot_action,
	shoot_ready_message_p2,
	synch_online_shoot,
	show_online_shoot,
	checking_match_finished,
	synch_result,
	show_results
}

/// <summary>
/// center comes first, then the eight outer directions run clockwise starting at up: up is 1, right
/// 3, down 5 and left 7.
/// </summary>
public enum Type_Goal_Direction{
	center,
	up,
	upright,
	right,
	downright,
	down,
	downleft,
	left,
	upleft
}

public enum Type_Net_Game_Style{
	competitive_game,
	non_competitive_game,
	private_game
}

public enum AnimationState
{
	Hit,
	Jump,
	Run,
	RunDown,
	walk
}

/// <summary>
/// The numbering differs from Type_Character. Here Brazil is 1, but Type_Character 1 is Alemania,
/// and only this enum has Colombia_AlterEgo, at 32. A value therefore cannot be cast from one enum
/// to the other and keep its character.
/// </summary>
public enum CharacterType
{
	Colombia,
	Brazil,
	Argentina,
	Chile,
	Uruguay,
	Ecuador,
	Mexico,
	Honduras,
	EEUU,
	CostaRica,
	España,
	Suiza,
	Francia,
	Holanda,
	Inglaterra,
	Portugal,
	Alemania,
	Belgica,
	Italia,
	Rusia,
	Bosnia,
	Grecia,
	Croacia,
	Camerun,
	Nigeria,
	CostaDeMarfil,
	Ghana,
	Argelia,
	Iran,
	Japon,
	CoreaDelSur,
	Australia,
	Colombia_AlterEgo
}

public enum CommunicationState
{
	WaitingForPlayer2,
	SendMatchData,
	WaitingDelay,
	StartMessage,
	Running,
	EndMessage,
	SynchWithPlayer2,
	ShowResults
}

public enum PLAYERTYPE
{
	LOCAL,
	REMOTE,
	CPU
}

public enum SHOOTMESSAGETYPE
{
	SHOT,
	END
}

/// <summary>
/// none is last, at 13, so an unassigned field holds Argentina, not none.
/// </summary>
public enum TypeCountry
{
	Argentina,
	Bolivia,
	Brazil,
	Chile,
	Colombia,
	Ecuador,
	Guyana,
	Paraguay,
	Peru,
	Suriname,
	Uruguay,
	Venezuela,
	Spain,
	none
}

//events

public enum eventList
{
	player_turn_right,
	player_turn_left,
	player_jump,
	player_go_down,
	cone_hit,
	cone_good,
	cone_bad,
	fence_high_hit,
	fence_high_good,
	fence_down_hit,
	fence_down_good,
}

public enum FenotypeType{
	fenotype0,
	fenotype1,
	fenotype2,
	fenotype3
}

public enum CameraState
{
	idle = 0,
	rotation = 1,
	zoom = 2,
}

public enum PlayerConnectionType{
	local,
	local2,
	remote,
	CPU
}

public enum PlayerCorridorSituation{
	left,
	right
}

public enum PlayerState{
	idle,
	hitToCone,
	hitToFenceUp,
	hitToFenceDown,
	toJump,
	toLeft,
	toRight,
	toRunDown,
	wait
}

//gamescript

public enum Type_MGShoot_Result{
	goalkeeper,
	goal,
	hit,
	out_of_field,
	big_target,
	medium_target,
	tiny_target
}

public enum Type_MainGame_Ball_Status{
	to_hit_target,
	rebound,
	outside,
	goal,
	stopped
}

public enum Type_GoalKeeper_Control{
	cpu,
	player
}

public enum Type_Shader_Parameter{
	int_number,
	float_number,
	color,
	texture,
	normal_map,
	cubemap
}

public enum Type_Service{
	BindToAccount,
	ConfirmateExchange,
	ConnectToPrivateRoom,
	CreatePrivateRoom,
	GetChangeCode,
	InsertChangeCode,
	LoginEmail,
	LoginFacebook,
	RegisterUser,
	RegisterUserWithFacebook,
	SpendTime
}

public enum Type_Technique_Game_Hit{
	LEFT,
	FAR_LEFT,
	KNEE_LEFT,
	RIGHT,
	FAR_RIGHT,
	KNEE_RIGHT
}

public enum Type_GoalKeeper_Horizontal_Input{
	left,
	center,
	right
}

public enum Type_GoalKeeper_Vertical_Input{
	up,
	center,
	down
}

public enum Type_Goalkeeper_Action{
	goal,
	touch_goal,
	touch_no_goal,
	grab,
}

public enum Type_SharpShooterGame_Ball_Status{
	to_hit_target,
	rebound,
	outside
}

public enum Type_Target{
	tiny,
	medium,
	big
}

public enum Type_Rebound_Direction{
	front,
	back,
	right,
	left,
	free
}

public enum Type_GK_Stop_Side{
	left,
	middle,
	right
}

public enum Type_GK_Stop_Height{
	up,
	middle,
	down
}

public enum Type_SkillGame_Direction{
	LEFT,
	RIGHT
}

public enum Type_SkillGame_Points_Template{
	BIG,
	GIRL,
	SMALL,
	STANDARD
}

public enum Type_Net_Role{
	client,
	server
}

public enum Type_Net_Status{
	waiting_data,
	connecting_as_server,
	connecting_as_client,
	none
}

public interface I_Soap
{
	void FailedConnection();
	void Failed();
	void SuccessfulConnection();
}

public enum Type_PC_Action_Status{
	waiting,
	initialized,
	executing,
	finished
}

public enum Type_ActionSchedule{
	LaunchOnExecuteBefore,
	LaunchOnExecuteAfter,
	LaunchOnActionFinish
}

public enum Type_Scene_Status{
	play,
	pause
}

public enum Type_Script{
	Return_To_Main
}

public enum Type_Prev_Menu_Ranking{
	game_menu,
	ranking_select_menu
}

public enum Type_Menu_To_Load{
	start,
	characters,
	characters_collection
}

/// <summary>
/// There are six games of ten members each: five opponent modes in 3D, then the same five in AR. A
/// member's value is game*10 + (AR ? 5 : 0) + mode; for example, sharp_vs_net_league_AR = 1*10 + 5
/// + 2 = 17. number_Of_Types ends the list at 60, so it can serve as a count for arrays indexed by
/// this enum.
/// </summary>
public enum Type_Game_Time{
	velocity_vs_cpu_3D,
	velocity_vs_friend_3D,
	velocity_vs_net_league_3D,
	velocity_vs_net_friendly_3D,
	velocity_vs_net_private_3D,
	velocity_vs_cpu_AR,
	velocity_vs_friend_AR,
	velocity_vs_net_league_AR,
	velocity_vs_net_friendly_AR,
	velocity_vs_net_private_AR,
	
	sharp_vs_cpu_3D,
	sharp_vs_friend_3D,
	sharp_vs_net_league_3D,
	sharp_vs_net_friendly_3D,
	sharp_vs_net_private_3D,
	sharp_vs_cpu_AR,
	sharp_vs_friend_AR,
	sharp_vs_net_league_AR,
	sharp_vs_net_friendly_AR,
	sharp_vs_net_private_AR,
	
	powershooter_vs_cpu_3D,
	powershooter_vs_friend_3D,
	powershooter_vs_net_league_3D,
	powershooter_vs_net_friendly_3D,
	powershooter_vs_net_private_3D,
	powershooter_vs_cpu_AR,
	powershooter_vs_friend_AR,
	powershooter_vs_net_league_AR,
	powershooter_vs_net_friendly_AR,
	powershooter_vs_net_private_AR,
	
	skill_vs_cpu_3D,
	skill_vs_friend_3D,
	skill_vs_net_league_3D,
	skill_vs_net_friendly_3D,
	skill_vs_net_private_3D,
	skill_vs_cpu_AR,
	skill_vs_friend_AR,
	skill_vs_net_league_AR,
	skill_vs_net_friendly_AR,
	skill_vs_net_private_AR,
	
	goalkeeper_vs_cpu_3D,
	goalkeeper_vs_friend_3D,
	goalkeeper_vs_net_league_3D,
	goalkeeper_vs_net_friendly_3D,
	goalkeeper_vs_net_private_3D,
	goalkeeper_vs_cpu_AR,
	goalkeeper_vs_friend_AR,
	goalkeeper_vs_net_league_AR,
	goalkeeper_vs_net_friendly_AR,
	goalkeeper_vs_net_private_AR,
	
	freekick_vs_cpu_3D,
	freekick_vs_friend_3D,
	freekick_vs_net_league_3D,
	freekick_vs_net_friendly_3D,
	freekick_vs_net_private_3D,
	freekick_vs_cpu_AR,
	freekick_vs_friend_AR,
	freekick_vs_net_league_AR,
	freekick_vs_net_friendly_AR,
	freekick_vs_net_private_AR,
	
	number_Of_Types
}

public enum Type_GoalKeeper{
	level1,
	level2,
	level3
}

public enum Type_Audio{
	music,
	narration,
	fxs
}

public enum Type_Sound_Status{
	on,
	mute
}

public enum Type_CharSelector{
	goToCollection,
	goToPlay,
	goToExchange
}

public enum Type_Quality{
	low,
	medium,
	high
}

public interface I_SoapEvent{
	void SuccessfulConnection();
	void SoapMessage(int msgIdx);
	void SoapMessage(string msg,bool hideMsg);
	void FailedConnection();
}

/// <summary>
/// Object here and in I_Listener resolves to UnityEngine.Object, since the file imports UnityEngine
/// and not System, so implementers receive Unity objects rather than arbitrary C# objects.
/// </summary>
public interface I_UsesReferences{
	void SetReference(Object obj);
}

public interface I_Listener{
	void EventDetected(Object obj);
}

public enum Type_Live_Screen_Input_Control{
	cpu,
	single_human_control,
	local_vs,
	net_human_player
}

namespace System.Collections.Generic {
	/// <summary>
	/// Because they are declared inside System.Collections.Generic, any file that imports that
	/// namespace sees these two enums unqualified.
	/// </summary>
	public enum TreeTraversalDirection { 
		TopDown, 
		BottomUp 
	}
	
	public enum TreeTraversalType { 
		Siblings, 
		DepthFirst, 
		BreadthFirst 
	}

}

/// <summary>
/// The owned-character counts are stored under each member's value as the key ("0" to "31"), and
/// the web service sends them in this order. Colombia first, then the others in the order of their
/// Spanish names, as PackUnlocker lists them.
/// </summary>
public enum Type_Character{
	/// <summary>
	/// Colombia is 0 and Uruguay 31, so num_Items is 32, the number of characters, and it lies
	/// outside the key range.
	/// </summary>
	Colombia,
	Alemania,
	Argelia,
	Argentina,
	Australia,
	Belgica,
	Bosnia,
	Brasil,
	Camerun,
	Chile,
	Corea,
	CostaDeMarfil,
	CostaRica,
	Croacia,
	Ecuador,
	Espana,
	Usa,
	Francia,
	Ghana,
	Grecia,
	Holanda,
	Honduras,
	Inglaterra,
	Iran,
	Italia,
	Japon,
	Mexico,
	Nigeria,
	Portugal,
	Rusia,
	Suiza,
	Uruguay,
	num_Items
}

/// <summary>
/// Pack1 is the store item "first_players_pack", Pack2 "second_players_pack".
/// </summary>
public enum Type_Pack{
	Pack1,
	Pack2
}

/// <summary>
/// Each value is the index of its text in UserSettingsBehaviour.soapMessages. Server answers from
/// 401 to LastResult+399 index the same array after subtracting 400; LastResult is the length of
/// GameOptions' list of server messages.
/// </summary>
public enum SoapMessageType{
	/// <summary>
	/// The values are explicit and not in sequence, and LastResult = 20 falls between the other
	/// members. With the 400 offset, server answer 401 maps to index 1, and the last accepted
	/// answer, 20 + 399 = 419, maps to index 19.
	/// </summary>
	Connecting = 14,
	RegisterCorrectCode = 15,
	CodeRedeemCorrect = 18,
	ChangeCodeCorrect = 21,
	ChangeCodeConfirm = 22,
	ChangeCodeNotExist = 23,
	ChangeCodeConfirmed = 24,
	NobodyAnswers = 25,
	LastResult = 20
}

/// <summary>
/// How the velocity board is seen: mirandoPared is the board looked at as a wall.
/// </summary>
public enum MyGameType{
	/// <summary>
	/// Its only member is 0, the default of any field of this type.
	/// </summary>
	mirandoPared
}
