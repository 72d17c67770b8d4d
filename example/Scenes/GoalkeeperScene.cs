// The scene GAME_GOALKEEPER (GoalKeeperGameControl): the player keeps goal on the free kick's field,
// seen from behind the goal, and dives with a swipe (FlickGoalKeeperDefense) before the shooter at
// the penalty spot shoots.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the HUD with the "Goalkeeper" score key and the "GOALKEEPERHELP" help tag. It then
	/// wires one GoalKeeperGameControl, which has an AudioSource and a NetworkView, to the HUD, the
	/// field points, the ball, the flick input, the keeper defense and the CPU targets.
	/// </summary>
	static void BuildGoalkeeper()
	{
		Hud hud = GameHud("Goalkeeper", "GOALKEEPERHELP");
		GameObject controlObject = new GameObject("GoalKeeperGameControl");
		controlObject.AddComponent<AudioSource>();
		controlObject.AddComponent<NetworkView>();
		GoalKeeperGameControl gkg = controlObject.AddComponent<GoalKeeperGameControl>();
		gkg.score_handler = hud.score;
		gkg.messages_controller = hud.messages;
		gkg.timeOutTimer = hud.timeOut;
		gkg.soap_Service_Script = hud.soap;
		gkg.panel_SoapMessages = hud.soapPanel;
		gkg.text_SoapMessages = hud.soapText;
		gkg.button_Pause = hud.pauseButton;
		// Clone gives the controller its own shallow copy of the character prefab list. Changes to
		// shooters_list therefore do not touch CharacterPrefabs.
		gkg.shooters_list = (string[])CharacterPrefabs.Clone();

		Transform field = Ui.Object(null, "Field", Vector3.zero).transform;
		gkg.marker = field;
		// The keeper center and the goal line both sit at GoalZ. The score line sits one unit
		// nearer the spot, at GoalZ - 1.
		gkg.gk_center = Ui.Object(field, "KeeperCenter", new Vector3(0f, 0f, GoalZ)).transform;
		gkg.score_z_line = Ui.Object(field, "ScoreLine", new Vector3(0f, 0f, GoalZ - 1f)).transform;
		gkg.goal_z_line = Ui.Object(field, "GoalLine", new Vector3(0f, 0f, GoalZ)).transform;
		gkg.points_visualization = EngineHost.Prefab("Points", go => go.AddComponent<PointsHandler>().text = go.AddComponent<TextMesh>());
		gkg.points_visualization_goal = EngineHost.Prefab("GoalFeedback", go => { });
		Transform[][] gizmos = DefenseGizmos(gkg, field);

		// The camera stands 7 units beyond the goal at height 2.2 and looks toward (0, 1, 9), just
		// above the penalty spot.
		Ui.MainCamera(new Vector3(0f, 2.2f, GoalZ + 7f), new Vector3(0f, 1f, 9f));
		Transform spot = Ui.Object(field, "PenaltySpot", new Vector3(0f, 0f, 9f)).transform;
		gkg.shooter_parent = Ui.Object(spot, "ShooterParent", new Vector3(-0.6f, 0f, 8.4f)).transform;
		BoxCollider goalZone, gameZone, crossbar, boards;
		Goal(field, out goalZone, out gameZone, out crossbar, out boards);
		// The crossbar and the boards go in twice: as named colliders, and again in the collider
		// array.
		shoot_control shoot = BallAndShot(spot, spot.position, gkg, field, goalZone, gameZone, crossbar, boards, new Collider[] { crossbar, boards });
		// This cast throws an InvalidCastException if BallAndShot's ball_control is not an
		// MG_ball_movement.
		gkg.ball_controller = (MG_ball_movement)shoot.ball_control;

		FlickInputControl input = controlObject.AddComponent<FlickInputControl>();
		gkg.input_control = input;
		input.net_game_control = gkg;
		input.shoot_controller = shoot;
		input.time_to_power = 1f;
		input.distance_to_power = new Vector2(0f, 1f);

		// The keeper's swipe: seen from behind the goal, screen right is the shooter's left.
		FlickGoalKeeperDefense defense = controlObject.AddComponent<FlickGoalKeeperDefense>();
		// The defense knows the controller under two fields, net_game_control and gk_game_control.
		// It takes the three gizmo rows from DefenseGizmos in order: up, center, down.
		gkg.goal_keeper_control = defense;
		defense.net_game_control = gkg;
		defense.gk_game_control = gkg;
		defense.invert_left_right = true;
		defense.min_distance_to_side_defense = 40f;
		defense.defense_marker = Effect("DefenseMarker");
		defense.defense_gizmos_up = gizmos[0];
		defense.defense_gizmos_center = gizmos[1];
		defense.defense_gizmos_down = gizmos[2];

		// CPU shots appear in a region at the goal plane, spanning x from -3.2 to 3.2 and y from
		// 0.3 to 2.2. The region's depth and minimum height come from the shot controller.
		MG_cpu_shoot_destiny cpu = Ui.Object(field, "CpuTargets", Vector3.zero).AddComponent<MG_cpu_shoot_destiny>();
		gkg.cpu_shoot_destiny_controller = cpu;
		cpu.parent_surface = field;
		cpu.depth = shoot.initial_destiny_point;
		cpu.appearing_region_top_left = Ui.Object(field, "CpuTopLeft", new Vector3(-3.2f, 2.2f, GoalZ)).transform;
		cpu.appearing_region_bottom_right = Ui.Object(field, "CpuBottomRight", new Vector3(3.2f, 0.3f, GoalZ)).transform;
		cpu.min_height_gizmo = shoot.min_height_gizmo;

		Starter(gkg);
	}
}
