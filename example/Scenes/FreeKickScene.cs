// The scene GAME_FREEKICK (MGControl), and the goal, keeper and super-shot assets that the keeper
// and free-kick games share. The field runs along +z: the goal line is at z = 20, the goal 7.32
// wide and 2.44 high, centred on x = 0; the shooter's rig (ball, shooter, camera) is moved to a
// new spot before each shot.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The goal line; every goal object and keeper anchor below is placed at this z.
	/// </summary>
	const float GoalZ = 20f;
	/// <summary>
	/// The centre of the goal mouth, with y 1.2 at about half the 2.44 goal height.
	/// </summary>
	static readonly Vector3 GoalCenter = new Vector3(0f, 1.2f, GoalZ);

	/// <summary>A blank effect that removes itself after a second.</summary>
	static GameObject Effect(string name)
	{
		// Each call makes its own prefab, which removes itself after one second.
		return EngineHost.Prefab(name, go => { go.AddComponent<ParticleSystem>(); go.AddComponent<destroy_ps_on_time>().seconds_to_destroy = 1f; });
	}

	/// <summary>
	/// The trigger flag sets whether the ball passes through the box, as it does for the zones, or
	/// meets it as a solid obstacle, as it does for the frame and boards.
	/// </summary>
	static BoxCollider Box(Transform parent, string name, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = Ui.Object(parent, name, center).AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>The 3x3 targets of the goal, rows up, centre, down and columns left, centre, right.</summary>
	static Transform[][] DefenseGizmos(NetGKGameControl control, Transform parent)
	{
		float[] ys = { 2.0f, 1.2f, 0.4f };
		// Column c sits at x = -2.4 + 2.4c (-2.4, 0, 2.4) and row r at y = ys[r]; for example
		// Gizmo02 is at (2.4, 2.0, 20), the top right.
		Func<int, Transform[]> row = r => Ui.Repeat(3, c => Ui.Object(parent, "Gizmo" + r + c, new Vector3(-2.4f + 2.4f * c, ys[r], GoalZ)).transform);
		Transform[][] rows = { row(0), row(1), row(2) };
		// Row 0 holds the up targets, row 1 the centre targets and row 2 the down targets, each
		// ordered left to right.
		control.defense_gizmos_up = rows[0];
		control.defense_gizmos_center = rows[1];
		control.defense_gizmos_down = rows[2];
		return rows;
	}

	/// <summary>The region the super shots aim at (tag ShootRegionProvider).</summary>
	static void ShootRegion(Transform parent)
	{
		GameObject go = Ui.Object(parent, "ShootRegion", GoalCenter);
		// The super shots find the region by this tag, not by a reference.
		go.tag = "ShootRegionProvider";
		shoot_region_provider r = go.AddComponent<shoot_region_provider>();
		r.center = go.transform;
		// How far the aim may stray around the centre: 2.5 across and 0.8 up.
		r.deviation_in_center = new Vector2(2.5f, 0.8f);
		r.min_rnd_deviation_out_center = new Vector2(1f, 0.5f);
		// The aim corners at x = ±3.2 and y from 0.3 to 2.2 stay inside the goal, whose posts are
		// at ±3.66 and whose crossbar is at 2.44.
		r.top_left = Ui.Object(go.transform, "TopLeft", new Vector3(-3.2f, 2.2f, GoalZ)).transform;
		r.bottom_right = Ui.Object(go.transform, "BottomRight", new Vector3(3.2f, 0.3f, GoalZ)).transform;
		// The extreme points, at x = 3.4 and y = 2.3, are still inside the frame but close to it.
		r.extreme_right = Ui.Object(go.transform, "ExtremeRight", new Vector3(3.4f, 1.2f, GoalZ)).transform;
		r.extreme_up = Ui.Object(go.transform, "ExtremeUp", new Vector3(0f, 2.3f, GoalZ)).transform;
		// Three viewpoints for the shot's distance: close at z 6 and height 6, middle at z 12 and
		// height 8, far at z 16 and height 10.
		r.close_distance = Ui.Object(go.transform, "Close", new Vector3(0f, 6f, 6f)).transform;
		r.middle_distance = Ui.Object(go.transform, "Middle", new Vector3(0f, 8f, 12f)).transform;
		r.far_distance = Ui.Object(go.transform, "Far", new Vector3(0f, 10f, 16f)).transform;
	}

	/// <summary>
	/// The clip names every keeper's Animation holds; the level scripts below use them by name.
	/// </summary>
	static readonly string[] KeeperClips = { "idle", "idle_fast", "up", "center", "down", "up_left", "middle_left", "down_left", "up_right",
		"middle_right", "down_right", "falling_left", "falling_right", "falling_middle_left", "falling_middle_right", "falling_down_left", "falling_down_right" };

	/// <summary>The goalkeeper prefabs GoalKeeperLevel1..3 that Resources.Load finds, standing on the goal line.</summary>
	static void RegisterKeepers()
	{
		// Builds GoalKeeperLevel1, GoalKeeperLevel2 and GoalKeeperLevel3.
		for (int level = 1; level <= 3; level++)
		{
			// lv copies the loop variable so that each builder lambda keeps its own level instead
			// of the shared loop variable.
			int lv = level;
			EngineHost.AddResource("GoalKeeperLevel" + lv, EngineHost.Prefab("GoalKeeperLevel" + lv, root =>
			{
				// The root stands on the goal line.
				root.transform.position = new Vector3(0f, 0f, GoalZ);
				root.AddComponent<AudioSource>();
				Animation anim = root.AddComponent<Animation>();
				foreach (string clip in KeeperClips) anim.AddClip(clip, 1f);
				Func<string, Vector3, Transform> at = (n, p) => Ui.Object(root.transform, n, p).transform;
				// The body turns and moves; the reach, height and side anchors stay on the goal.
				Transform body = at("Body", new Vector3(0f, 0f, GoalZ));
				// Markers made through onBody are children of the body, so they follow the
				// keeper's moves.
				Func<string, Vector3, Transform> onBody = (n, p) => Ui.Object(body, n, p).transform;
				GoalKeeper gk;
				// A 0-to-1 linear curve; level 1 uses this one curve for all three of its movement
				// heights.
				AnimationCurve linear = AnimationCurve.Linear(0f, 0f, 1f, 1f);
				// Each keeper level gets its own catch effect prefab.
				GameObject catchPs = Effect("BallCatch");
				// Only level 1 gets a marker, movement curves, the middle and down falling clips
				// and the middle and down reach markers.
				if (lv == 1)
				{
					Goalkeeper_level1 k = root.AddComponent<Goalkeeper_level1>();
					k.player_to_move = body; k.anim = anim; k.marker = root;
					k.movement_evol_up = k.movement_evol_middle = k.movement_evol_down = linear;
					k.falling_middle_left_anim = "falling_middle_left"; k.falling_middle_right_anim = "falling_middle_right";
					k.falling_down_left_anim = "falling_down_left"; k.falling_down_right_anim = "falling_down_right";
					k.middle_marker_r = onBody("MiddleMarker", new Vector3(0.5f, 1f, GoalZ)); k.down_marker_r = onBody("DownMarker", new Vector3(0.5f, 0.3f, GoalZ));
					k.foot_marker_up_r = onBody("FootMarker", new Vector3(0.3f, 0.2f, GoalZ));
					k.idle_anim = "idle"; k.up_anim = "up"; k.center_anim = "center"; k.down_anim = "down"; k.up_left_anim = "up_left"; k.middle_left_anim = "middle_left";
					k.down_left_anim = "down_left"; k.up_right_anim = "up_right"; k.middle_right_anim = "middle_right"; k.down_right_anim = "down_right";
					k.falling_left_anim = "falling_left"; k.falling_right_anim = "falling_right";
					// Levels 1 and 2 set all four hit points to 0.3 of their clip.
					k.up_percent_to_hit = k.middle_percent_to_hit_1 = k.middle_percent_to_hit_2 = k.down_percent_to_hit = 0.3f;
					k.max_points = Ui.Clip("max_points"); k.low_points = Ui.Clip("low_points"); k.rejectball = Ui.Clip("reject");
					k.catch_ps = catchPs;
					gk = k;
				}
				else if (lv == 2)
				{
					Goalkeeper_level2 k = root.AddComponent<Goalkeeper_level2>();
					k.player_to_move = body; k.anim = anim;
					k.foot_marker_up_r = onBody("FootMarker", new Vector3(0.3f, 0.2f, GoalZ));
					k.idle_anim = "idle"; k.up_anim = "up"; k.center_anim = "center"; k.down_anim = "down"; k.up_left_anim = "up_left"; k.middle_left_anim = "middle_left";
					k.down_left_anim = "down_left"; k.up_right_anim = "up_right"; k.middle_right_anim = "middle_right"; k.down_right_anim = "down_right";
					k.falling_left_anim = "falling_left"; k.falling_right_anim = "falling_right";
					k.up_percent_to_hit = k.middle_percent_to_hit_1 = k.middle_percent_to_hit_2 = k.down_percent_to_hit = 0.3f;
					// Level 2 adds a move sound and stores the catch effect in ball_catch_ps.
					k.max_points = Ui.Clip("max_points"); k.low_points = Ui.Clip("low_points"); k.move = Ui.Clip("move"); k.rejectball = Ui.Clip("reject");
					k.ball_catch_ps = catchPs;
					gk = k;
				}
				else
				{
					Goalkeeper_level3 k = root.AddComponent<Goalkeeper_level3>();
					k.player_to_move = body; k.anim = anim;
					// Level 3 emits 10 particles from a system on the root when it moves, and
					// times its moves at 0.1 seconds per unit of height.
					k.movement_effect = root.AddComponent<ParticleSystem>(); k.particles_to_emit = 10;
					k.hand_l = onBody("HandL", new Vector3(-0.4f, 1.4f, GoalZ)); k.hand_r = onBody("HandR", new Vector3(0.4f, 1.4f, GoalZ));
					k.seconds_per_height_unit = 0.1f;
					k.idle_anim = "idle"; k.idle_fast_anim = "idle_fast"; k.up_anim = "up"; k.center_anim = "center"; k.down_anim = "down"; k.up_left_anim = "up_left";
					k.middle_left_anim = "middle_left"; k.down_left_anim = "down_left"; k.up_right_anim = "up_right"; k.middle_right_anim = "middle_right"; k.down_right_anim = "down_right";
					k.max_points = Ui.Clip("max_points"); k.low_points = Ui.Clip("low_points"); k.catchball = Ui.Clip("catch"); k.teletransport = Ui.Clip("teleport");
					k.ball_catch_ps = catchPs;
					gk = k;
				}
				// The keeper also carries GoalKeeperData, for its animation and player-index
				// marker like the characters' PlayerData.
				GoalKeeperData data = root.AddComponent<GoalKeeperData>();
				data.anim = anim;
				data.idle_anim = "idle";
				GameObject index = Ui.Object(body, "PlayerIndex", new Vector3(0f, 2.2f, GoalZ));
				index.AddComponent<MeshRenderer>();
				data.show_player_index_action = index.AddComponent<DelayAction>();
				// Level 1 maps to Type_GoalKeeper value 0, level 2 to 1 and level 3 to 2.
				gk.gk_type = (Type_GoalKeeper)(lv - 1);
				// The stop chance for centre and low shots grows with level: 0.1, 0.2 and about
				// 0.3.
				gk.probability_to_stop_center_and_down = 0.1f * lv;
				gk.gk_to_look_to = body;
				// Catch reach is 1.5 at level 1, 2 at level 2 and 2.5 at level 3.
				gk.max_distance_to_catch_ball = 1f + 0.5f * lv;
				// Reach spans x from -3.6 to 3.6 and y from 0 to 2.44, almost the whole goal
				// mouth.
				gk.can_stop_boundaries = new[] { at("ReachLowLeft", new Vector3(-3.6f, 0f, GoalZ)), at("ReachUpRight", new Vector3(3.6f, 2.44f, GoalZ)) };
				gk.height_anchors = new[] { at("HeightUp", new Vector3(0f, 1.6f, GoalZ)), at("HeightDown", new Vector3(0f, 0.8f, GoalZ)) };
				gk.side_anchors = new[] { at("SideLeft", new Vector3(-1.2f, 1f, GoalZ)), at("SideRight", new Vector3(1.2f, 1f, GoalZ)) };
			}));
		}
	}

	/// <summary>The super-shot prefabs SuperShootFire, Hover, Mirage, PinPoint and Sonic.</summary>
	static void RegisterSuperShots()
	{
		// Setup shared by every super shot: sound, the root as the object moved, and a Ball child
		// spun at 360–720 degrees per second.
		Action<GameObject, SS_Basic_Movement> common = (root, ss) =>
		{
			root.AddComponent<AudioSource>();
			ss.main_go = root.transform;
			ss.go_to_move = root.transform;
			GameObject mesh = Ui.Object(root.transform, "Ball", Vector3.zero);
			mesh.AddComponent<MeshRenderer>();
			ss.rotation_control = root.AddComponent<RotateGeometry>();
			ss.rotation_control.geometry_to_rotate = mesh.transform;
			ss.rotation_control.min_max_speed_per_second = new Vector2(360f, 720f);
		};
		// Makes a Particles child whose stopper holds one system and destroys it one second after
		// it runs.
		Func<Transform, PS_stop_and_destroy> stopper = parent =>
		{
			GameObject go = Ui.Object(parent, "Particles", Vector3.zero);
			PS_stop_and_destroy ps = go.AddComponent<PS_stop_and_destroy>();
			ps.pss = new[] { go.AddComponent<ParticleSystem>() };
			ps.delay_to_destroy_on_execute = 1f;
			return ps;
		};
		// All five super shots share one SuperGoal effect prefab.
		GameObject goal = Effect("SuperGoal");
		EngineHost.AddResource("SuperShootFire", EngineHost.Prefab("SuperShootFire", root =>
		{
			SS_FireShoot s = root.AddComponent<SS_FireShoot>(); common(root, s);
			s.power_area = Ui.Object(root.transform, "PowerArea", Vector3.zero);
			s.ps = root.AddComponent<ParticleSystem>(); s.PS_stop_control = stopper(root.transform);
			s.goal_effect = goal; s.seconds_to_finish_move = 0.8f; s.seconds_to_wait_after_move = 1f; s.fire = Ui.Clip("fire");
		}));
		EngineHost.AddResource("SuperShootHover", EngineHost.Prefab("SuperShootHover", root =>
		{
			SS_HoverShoot s = root.AddComponent<SS_HoverShoot>(); common(root, s);
			s.trail = Ui.Object(root.transform, "Trail", Vector3.zero);
			// Both hover particle fields point at the same system.
			s.ps_hover = root.AddComponent<ParticleSystem>(); s.ps_hover2 = s.ps_hover;
			s.goal_effect = goal; s.seconds_to_finish_move1 = 0.8f; s.seconds_to_finish_move2 = 0.5f;
			s.seconds_to_wait_after_move1 = 1f; s.seconds_to_wait_after_move2 = 1f; s.spin = Ui.Clip("spin"); s.final_shoot = Ui.Clip("final_shoot");
		}));
		EngineHost.AddResource("SuperShootMirage", EngineHost.Prefab("SuperShootMirage", root =>
		{
			SS_MirageShoot s = root.AddComponent<SS_MirageShoot>(); common(root, s);
			s.ps = root.AddComponent<ParticleSystem>(); s.PS_stop_control = stopper(root.transform);
			s.goal_effect = goal; s.seconds_to_finish_move = 0.8f; s.seconds_to_wait_after_move = 1f; s.mirage = Ui.Clip("mirage");
		}));
		EngineHost.AddResource("SuperShootPinPoint", EngineHost.Prefab("SuperShootPinPoint", root =>
		{
			SS_PinPoint s = root.AddComponent<SS_PinPoint>(); common(root, s);
			// PinPoint uses one system for both its flight and its hit.
			s.ps = root.AddComponent<ParticleSystem>(); s.ps_hit = s.ps; s.PS_stop_control = stopper(root.transform);
			// The destination marker is an effect, so it removes itself after a second.
			s.destiny_marker = Effect("PinPointMarker");
			s.goal_effect = goal; s.seconds_to_finish_move = 0.8f; s.seconds_to_wait_after_move = 1f; s.seconds_to_sound = 0.3f; s.change_dir_sound = Ui.Clip("change_dir");
		}));
		EngineHost.AddResource("SuperShootSonic", EngineHost.Prefab("SuperShootSonic", root =>
		{
			SS_SonicShoot s = root.AddComponent<SS_SonicShoot>(); common(root, s);
			s.ps_thunder = Ui.Object(root.transform, "Thunder", Vector3.zero);
			s.ps = root.AddComponent<ParticleSystem>(); s.PS_stop_control = stopper(root.transform);
			// Sonic also has a 0.2-second instant jump besides its 0.8-second move.
			s.goal_effect = goal; s.seconds_to_finish_move = 0.8f; s.seconds_to_move_instantaneally = 0.2f; s.seconds_to_wait_after_move = 1f; s.sonicboom = Ui.Clip("sonicboom");
		}));
	}

	/// <summary>
	/// The scoring zone lies deep in the net, so that a keeper who reaches the ball on the goal line
	/// stops it before it scores; the game zone is the field the ball may leave.
	/// </summary>
	static void Goal(Transform field, out BoxCollider goalZone, out BoxCollider gameZone, out BoxCollider crossbar, out BoxCollider boards)
	{
		// Centred 3 behind the line with a depth of 2, the zone spans z 22 to 24; a ball the
		// keeper reaches at z 20 is caught before it enters.
		goalZone = Box(field, "GoalZone", new Vector3(0f, 1.22f, GoalZ + 3f), new Vector3(7.32f, 2.44f, 2f), true);
		// The game zone spans x from -30 to 30, y from 0 to 16 and z from -14 to 26, so leaving it
		// means the ball has left the field.
		gameZone = Box(field, "GameZone", new Vector3(0f, 8f, 6f), new Vector3(60f, 16f, 40f), true);
		// The crossbar's bottom is at 2.45, just above the 2.44 goal height, and it is 7.6 wide, a
		// little wider than the 7.32 mouth.
		crossbar = Box(field, "Porteria", new Vector3(0f, 2.55f, GoalZ), new Vector3(7.6f, 0.2f, 0.2f), false);
		crossbar.gameObject.AddComponent<Rebound_direction>().rebound_direction = Type_Rebound_Direction.back;
		// The boards, 40 wide and 1 high, stand 6 behind the line at z = 26, past the scoring
		// zone.
		boards = Box(field, "Vallas", new Vector3(0f, 0.5f, GoalZ + 6f), new Vector3(40f, 1f, 0.3f), false);
		boards.gameObject.AddComponent<Rebound_direction>().rebound_direction = Type_Rebound_Direction.back;
	}

	/// <summary>The ball at spot (in the rig) with its flight and triggers, and the shot control that aims it at the goal.</summary>
	/// <summary>The flick input of a shooting game: a swipe of 30 pixels or more shoots, its length and time give the power.</summary>
	static FlickInputControl FlickInput(GameObject holder, NetGameControl control, shoot_control shoot)
	{
		// The flick control reports to the game control and fires through the shot control.
		FlickInputControl input = holder.AddComponent<FlickInputControl>();
		input.net_game_control = control;
		input.shoot_controller = shoot;
		// Swipes shorter than 30 pixels do not shoot.
		input.min_distance_to_shoot = 30f;
		input.power_to_velocity = new Vector2(1f, 1f);
		input.distance_to_power = new Vector2(0f, 1f);
		input.time_to_power = 1f;
		return input;
	}

	static shoot_control BallAndShot(Transform rig, Vector3 spot, NetGameControl control, Transform field, BoxCollider goalZone, BoxCollider gameZone,
		BoxCollider crossbar, BoxCollider boards, Collider[] chars)
	{
		// The ball is raised 0.2, its collider's radius, so it rests on the ground at the spot.
		GameObject ball = Ui.Object(rig, "Ball", spot + new Vector3(0f, 0.2f, 0f));
		ball.AddComponent<AudioSource>();
		MG_ball_movement bm = ball.AddComponent<MG_ball_movement>();
		bm.MG_controller = control;
		bm.geometry_to_move = ball.transform;
		// BallStart marks the same point, which the ball returns to between shots.
		bm.initial_position = Ui.Object(rig, "BallStart", spot + new Vector3(0f, 0.2f, 0f)).transform;
		bm.rend = ball.AddComponent<MeshRenderer>();
		SphereCollider ballCollider = ball.AddComponent<SphereCollider>();
		ballCollider.radius = 0.2f;
		// A trigger collider lets the ball's movement code report overlaps with the zones and
		// obstacles itself.
		ballCollider.isTrigger = true;
		bm.ball_collider = ballCollider;
		bm.ball_rotation_control = ball.AddComponent<RotateGeometry>();
		bm.ball_rotation_control.geometry_to_rotate = Ui.Object(ball.transform, "BallMesh", ball.transform.position).transform;
		bm.ball_rotation_control.min_max_speed_per_second = new Vector2(180f, 540f);
		bm.goal_zone = goalZone; bm.game_zone = gameZone;
		bm.porteria_collider = crossbar; bm.vallas_collider = boards;
		// The list of colliders the ball reacts to as bodies, such as the wall players, crossbar
		// and boards.
		bm.chars = chars;
		// The hide curve runs from 1 to 0 over its length.
		bm.hide_curve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
		bm.goal_effect = Effect("GoalEffect"); bm.fail_effect = Effect("FailEffect");
		bm.porteria_hit_fx = Effect("PostHit"); bm.vallas_hit_fx = Effect("BoardsHit"); bm.other_hit_fx = Effect("PlayerHit");
		bm.effects_center = field;
		bm.sound_kick = new[] { Ui.Clip("kick1"), Ui.Clip("kick2") };
		bm.sound_rebound_obstacle = Ui.Clip("rebound"); bm.sound_goal = Ui.Clip("goal");

		shoot_control shoot = ball.AddComponent<shoot_control>();
		shoot.ball_control = bm;
		shoot.initial_point = bm.initial_position;
		shoot.compass = Ui.Object(rig, "Compass", spot + new Vector3(0f, 0.2f, 0f)).transform;
		// The anchor and destination points have no parent, so moving the rig between shots does
		// not move them.
		shoot.anchor_point = Ui.Object(null, "AnchorPoint", Vector3.zero).transform;
		shoot.destiny_point = Ui.Object(null, "DestinyPoint", GoalCenter).transform;
		// The first aim point is the goal centre, kept under the field.
		shoot.initial_destiny_point = Ui.Object(field, "GoalCenter", GoalCenter).transform;
		// The lowest aim height is 0.3 on the goal line, the same as the region's bottom corner.
		shoot.min_height_gizmo = Ui.Object(field, "MinHeight", new Vector3(0f, 0.3f, GoalZ)).transform;
		return shoot;
	}

	static void BuildFreeKick()
	{
		Hud hud = GameHud("Freekick", "FREEKICKHELP");
		GameObject controlObject = new GameObject("MGControl");
		controlObject.AddComponent<AudioSource>();
		// The NetworkView lets the control send and receive calls in network matches.
		controlObject.AddComponent<NetworkView>();
		MGControl mg = controlObject.AddComponent<MGControl>();
		// The control takes its score, messages, timeout, web service and pause button from the
		// scene's HUD.
		mg.score_handler = hud.score;
		mg.messages_controller = hud.messages;
		mg.timeOutTimer = hud.timeOut;
		mg.soap_Service_Script = hud.soap;
		mg.panel_SoapMessages = hud.soapPanel;
		mg.text_SoapMessages = hud.soapText;
		mg.button_Pause = hud.pauseButton;
		mg.super_goal_sound = Ui.Clip("super_goal");

		Transform field = Ui.Object(null, "Field", Vector3.zero).transform;
		// The field is the control's marker, the root that the game positions everything against.
		mg.marker = field;
		mg.score_z_line = Ui.Object(field, "ScoreLine", new Vector3(0f, 0f, GoalZ)).transform;
		mg.goal_keeper_center_position = Ui.Object(field, "KeeperCenter", new Vector3(0f, 0f, GoalZ)).transform;
		mg.points_visualization = EngineHost.Prefab("Points", go => go.AddComponent<PointsHandler>().text = go.AddComponent<TextMesh>());
		DefenseGizmos(mg, field);
		ShootRegion(field);
		// The super-shot faces are hidden again 2 seconds after they are shown.
		mg.ss_face_show = Ui.Object(null, "SuperShotFaces", Vector3.zero).AddComponent<SS_face_show>();
		mg.ss_face_show.ss_player_01 = Ui.Panel(hud.canvas.transform, "SuperShot_P1", false);
		mg.ss_face_show.ss_player_02 = Ui.Panel(hud.canvas.transform, "SuperShot_P2", false);
		mg.ss_face_show.seconds_to_hide = 2f;

		// The goal: the scoring zone behind the line, its frame, and the field the ball may leave.
		// The wall players that obstacles_handler places.
		obstacles_handler obstacles = Ui.Object(null, "Obstacles", Vector3.zero).AddComponent<obstacles_handler>();
		// Walls appear between x = -3 and 3 and z = 9 and 14, in front of the shooter's area,
		// which spans x = -6 to 6 and z = 0 to 3.
		mg.obstacles_controller = obstacles;
		obstacles.parent_surface = field;
		obstacles.base_height = field;
		obstacles.appearing_region_far_left = Ui.Object(field, "WallFarLeft", new Vector3(-3f, 0f, 14f)).transform;
		obstacles.appearing_region_close_right = Ui.Object(field, "WallCloseRight", new Vector3(3f, 0f, 9f)).transform;
		obstacles.shooting_top_left = Ui.Object(field, "ShooterTopLeft", new Vector3(-6f, 0f, 3f)).transform;
		obstacles.shooting_bottom_right = Ui.Object(field, "ShooterBottomRight", new Vector3(6f, 0f, 0f)).transform;
		// Three wall players, each a 1.8-high box centred 0.9 up so that it stands on the ground,
		// all starting at z = 12.
		obstacles.obstacles = Ui.Repeat(3, i =>
		{
			GameObject player = Ui.Object(field, "WallPlayer" + (i + 1), new Vector3(0f, 0f, 12f));
			BoxCollider body = player.AddComponent<BoxCollider>();
			body.center = new Vector3(0f, 0.9f, 0f);
			body.size = new Vector3(0.7f, 1.8f, 0.4f);
			// A ball that hits a wall player rebounds backward, like off the frame.
			player.AddComponent<Rebound_direction>().rebound_direction = Type_Rebound_Direction.back;
			return player;
		});

		// The shooter's rig: ball, shooter, aiming points and the camera behind them.
		Transform rig = Ui.Object(null, "ShooterStructure", Vector3.zero).transform;
		// The obstacle handler moves this rig to each new shooting spot.
		obstacles.shooter_structure = rig;
		// The shooter stands 0.6 left and 0.6 behind the ball.
		mg.shooter_parent = Ui.Object(rig, "ShooterParent", new Vector3(-0.6f, 0f, -0.6f)).transform;
		// The camera looks at the goal from 6 behind and 2.5 above the ball; as a child of the rig
		// it moves with each new spot.
		Camera camera = Ui.MainCamera(new Vector3(0f, 2.5f, -6f), GoalCenter);
		camera.transform.parent = rig;
		BoxCollider goalZone, gameZone, crossbar, boards;
		Goal(field, out goalZone, out gameZone, out crossbar, out boards);
		// The ball sits at the rig's origin, and its obstacles are the three wall players plus the
		// crossbar and boards.
		shoot_control shoot = BallAndShot(rig, Vector3.zero, mg, field, goalZone, gameZone, crossbar, boards,
			new Collider[] { obstacles.obstacles[0].collider, obstacles.obstacles[1].collider, obstacles.obstacles[2].collider, crossbar, boards });
		// The cast gets back the ball script that BallAndShot stored as ball_control.
		MG_ball_movement bm = (MG_ball_movement)shoot.ball_control;
		mg.ball_controller = bm;

		// The flick control sits on the control object and is also stored as the game's input
		// control.
		FlickInputControl input = mg.input_control = FlickInput(controlObject, mg, shoot);
		input.supershoot = Ui.Clip("supershoot");

		// The CPU picks its targets in the same box as the aim corners, x from -3.2 to 3.2 and y
		// from 0.3 to 2.2 on the goal line.
		MG_cpu_shoot_destiny cpu = Ui.Object(field, "CpuTargets", Vector3.zero).AddComponent<MG_cpu_shoot_destiny>();
		mg.cpu_shoot_destiny_controller = cpu;
		cpu.parent_surface = field;
		// The CPU's depth is the goal-centre point, so its targets lie on the goal line.
		cpu.depth = shoot.initial_destiny_point;
		cpu.appearing_region_top_left = Ui.Object(field, "CpuTopLeft", new Vector3(-3.2f, 2.2f, GoalZ)).transform;
		cpu.appearing_region_bottom_right = Ui.Object(field, "CpuBottomRight", new Vector3(3.2f, 0.3f, GoalZ)).transform;
		cpu.min_height_gizmo = shoot.min_height_gizmo;

		Starter(mg);
	}
}
