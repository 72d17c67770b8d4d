// The scene GAME_SHARPSHOOTER (SharpShooterGameControl): three targets (tiny, medium, big) on a wall
// at z = 20, shot at with the free kick's swipe from z = 0.
using System;
using UnityEngine;

public static partial class Scenes
{
	const float WallZ = 20f;

	/// <summary>
	/// Builds the scene around the single distance WallZ. The wall, score line, targets, aim and
	/// camera target are all placed from it. One ball with its shoot_control feeds
	/// SharpShooterGameControl.
	/// </summary>
	static void BuildSharpShooter()
	{
		Hud hud = GameHud("Sharpshooter", "PRECISIONHELP");
		GameObject controlObject = new GameObject("SharpShooterGameControl");
		controlObject.AddComponent<AudioSource>();
		controlObject.AddComponent<NetworkView>();
		SharpShooterGameControl ssg = controlObject.AddComponent<SharpShooterGameControl>();
		ssg.score_handler = hud.score;
		ssg.messages_controller = hud.messages;
		ssg.timeOutTimer = hud.timeOut;
		ssg.button_Pause = hud.pauseButton;
		// The level tables, indexed by technique or precision from 1 to 3.
		ssg.lv_player_max_effect = new[] { 300f, 4555f, 10000f };
		// Each table below has three rows, one per level, so all of them must keep the same
		// length.
		ssg.lv_player_sensibility = new[] { new Vector2(40, 20), new Vector2(70, 35), new Vector2(100, 50) };
		ssg.lv_probability_to_use_effect = new[] { 0.2f, 0.4f, 0.6f };
		// These values are the same three as lv_player_max_effect.
		ssg.lv_max_effect_ammount = new[] { 300f, 4555f, 10000f };
		ssg.lv_index_probabilities = new[] { new Vector2(0.1f, 0.4f), new Vector2(0.2f, 0.6f), new Vector2(0.3f, 0.8f) };
		// The deviations shrink from 1.5 to 1 to 0.5 as the level index rises.
		ssg.lv_deviations = new[] { new Vector2(1.5f, 1.5f), new Vector2(1f, 1f), new Vector2(0.5f, 0.5f) };

		Transform field = Ui.Object(null, "Field", Vector3.zero).transform;
		ssg.marker = field;
		ssg.shooter_marker = Ui.Object(field, "ShooterMarker", new Vector3(-0.6f, 0f, -0.6f)).transform;
		// The score line sits at z 19.5, half a metre in front of the wall's face.
		ssg.score_z_line = Ui.Object(field, "ScoreLine", new Vector3(0f, 0f, WallZ - 0.5f)).transform;
		// The PointsHandler's text field is set to a TextMesh added to the same prefab object.
		ssg.points_visualization = EngineHost.Prefab("Points", go => go.AddComponent<PointsHandler>().text = go.AddComponent<TextMesh>());
		// The camera stands 6 m behind the ball at height 2.5 and looks level along z at the wall.
		Ui.MainCamera(new Vector3(0f, 2.5f, -6f), new Vector3(0f, 2.5f, WallZ));

		// The wall is centred at WallZ + 0.25 with depth 0.5, so its front face lies exactly at z
		// 20. Its centre height 3.5 equals half its height of 7, so it rests on the ground.
		BoxCollider wall = Box(field, "Wall", new Vector3(0f, 3.5f, WallZ + 0.25f), new Vector3(20f, 7f, 0.5f), false);
		// The game zone is centred at (0, 8, 8) with size 40×16×30. It spans x -20 to 20, y 0 to
		// 16 and z -7 to 23, enclosing both the ball's start and the wall.
		BoxCollider gameZone = Box(field, "GameZone", new Vector3(0f, 8f, 8f), new Vector3(40f, 16f, 30f), true);

		// The targets appear on the wall; a hit within a target's distance scores its points.
		targets_handler targets = Ui.Object(field, "Targets", Vector3.zero).AddComponent<targets_handler>();
		ssg.targets_controller = targets;
		targets.parent_surface = field;
		// The target depth is taken from WallZ, the same plane as the wall's face.
		targets.depth = Ui.Object(field, "TargetsDepth", new Vector3(0f, 0f, WallZ)).transform;
		// Wide enough that a third target always fits min_distance_among_targets away from the other two.
		targets.appearing_region_top_left = Ui.Object(field, "TargetsTopLeft", new Vector3(-8f, 6f, WallZ)).transform;
		// The region runs from x -8 to 8 and from y 0.8 to 6.
		targets.appearing_region_bottom_right = Ui.Object(field, "TargetsBottomRight", new Vector3(8f, 0.8f, WallZ)).transform;
		// Index 0 is tiny, 1 is medium and 2 is big, matching target_type's order. A tiny target
		// scores 30 within 0.5, a big one scores 5 within 1.1.
		targets.correction_per_type = new[] { new Vector2(0.3f, 0.3f), new Vector2(0.5f, 0.5f), new Vector2(0.8f, 0.8f) };
		targets.hit_distance = new[] { 0.5f, 0.8f, 1.1f };
		targets.score_per_type = new[] { 30f, 10f, 5f };
		targets.target_type = new[] { Blank("TargetTiny"), Blank("TargetMedium"), Blank("TargetBig") };

		// The ball's height of 0.2 equals its collider radius, so the sphere touches the ground.
		GameObject ball = Ui.Object(field, "Ball", new Vector3(0f, 0.2f, 0f));
		ball.AddComponent<AudioSource>();
		sharpshootergame_ball_movement bm = ball.AddComponent<sharpshootergame_ball_movement>();
		ssg.ball_controller = bm;
		bm.SSG_controller = ssg;
		bm.geometry_to_move = ball.transform;
		bm.initial_position = Ui.Object(field, "BallStart", ball.transform.position).transform;
		bm.rend = ball.AddComponent<MeshRenderer>();
		SphereCollider ballCollider = ball.AddComponent<SphereCollider>();
		ballCollider.radius = 0.2f;
		// The collider is a trigger, so it reports overlaps without physical contact.
		ballCollider.isTrigger = true;
		bm.rotate_geometry_controller = ball.AddComponent<RotateGeometry>();
		// The spinning mesh is a separate child of the ball.
		bm.rotate_geometry_controller.geometry_to_rotate = Ui.Object(ball.transform, "BallMesh", ball.transform.position).transform;
		bm.rotate_geometry_controller.min_max_speed_per_second = new Vector2(180f, 540f);
		bm.wall = wall;
		bm.game_zone = gameZone;
		bm.target_control = targets;
		// The hide curve falls linearly from 1 at t 0 to 0 at t 1.
		bm.hide_curve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
		bm.sound_wall = Ui.Clip("wall"); bm.sound_largecan = Ui.Clip("can"); bm.sound_pole = Ui.Clip("pole"); bm.sound_success = Ui.Clip("success");
		bm.hit_icon = Effect("HitIcon");

		shoot_control shoot = ball.AddComponent<shoot_control>();
		shoot.ball_control = bm;
		shoot.initial_point = bm.initial_position;
		shoot.compass = Ui.Object(field, "Compass", ball.transform.position).transform;
		// AnchorPoint and DestinyPoint have no parent, unlike the points under field. DestinyPoint
		// starts on WallAim's position.
		shoot.anchor_point = Ui.Object(null, "AnchorPoint", Vector3.zero).transform;
		// Swipes only go up, so the aim starts at the bottom of the targets' region.
		shoot.initial_destiny_point = Ui.Object(field, "WallAim", new Vector3(0f, 0.5f, WallZ)).transform;
		shoot.destiny_point = Ui.Object(null, "DestinyPoint", shoot.initial_destiny_point.position).transform;
		// MinHeight, at 0.3, sits below the 0.5 starting aim on the same wall plane.
		shoot.min_height_gizmo = Ui.Object(field, "MinHeight", new Vector3(0f, 0.3f, WallZ)).transform;

		// FlickInput's result becomes the input control. Starter runs last, once ssg is fully
		// wired.
		ssg.input_control = FlickInput(controlObject, ssg, shoot);
		Starter(ssg);
	}
}
