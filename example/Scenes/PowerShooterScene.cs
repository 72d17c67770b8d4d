// The scene GAME_POWERSHOOTER (PowerShooterGameControl): two lanes side by side, player 1 on the
// left and player 2 on the right. Each player kicks along -z at a training obstacle that every hit
// pushes further back, until it passes its lane's finish.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the scene in one pass. The HUD and the control object come first. A loop then makes
	/// each player's lane, obstacle, ball, power bar and input, and links them all back to the one
	/// PowerShootingControl owner, psg. Starter is called only after every field is set.
	/// </summary>
	static void BuildPowerShooter()
	{
		// The score, messages, timeout, soap service and panel, and pause button this HUD returns
		// are handed to psg just below.
		Hud hud = GameHud("Powershooter", "POWERHELP");
		GameObject controlObject = new GameObject("PowerShooterGameControl");
		// The NetworkView goes on the object that holds psg. Both players' PowerShootingControl
		// components are added to this same object inside the loop.
		controlObject.AddComponent<NetworkView>();
		PowerShooterGameControl psg = controlObject.AddComponent<PowerShooterGameControl>();
		psg.score_handler = hud.score;
		psg.messages_controller = hud.messages;
		psg.timeOutTimer = hud.timeOut;
		psg.soap_Service_Script = hud.soap;
		psg.panel_SoapMessages = hud.soapPanel;
		psg.text_SoapMessages = hud.soapText;
		psg.button_Pause = hud.pauseButton;
		// Every lane is parented under this one field object at the origin.
		psg.game_surface = Ui.Object(null, "Field", Vector3.zero).transform;
		// The camera stands at z 8 and looks towards z -8, down the -z direction the balls are
		// kicked along.
		Ui.MainCamera(new Vector3(0f, 4f, 8f), new Vector3(0f, 0f, -8f));

		// Both arrays have two slots, filled by the loop index, so slot 0 is player 1 and slot 1
		// is player 2.
		psg.ball_controller = new powershoot_ball_movement[2];
		psg.input_control = new PowerShootingControl[2];
		for (int i = 0; i < 2; i++)
		{
			// The loop index is cast straight to the player enum, so player 1 is value 0 and
			// player 2 is value 1 here.
			Type_TurnGame_Current_Player player = (Type_TurnGame_Current_Player)i;
			// The lanes sit at x -3 and x 3, and every object below takes this same x.
			float x = i == 0 ? -3f : 3f;
			Transform lane = Ui.Object(psg.game_surface, "Lane_P" + (i + 1), new Vector3(x, 0f, 0f)).transform;
			// Ui.Object sets a world position, not an offset from the parent. For player 2 the
			// start therefore lands at (3, 0, 0.6), not (6, 0, 0.6).
			Transform start = Ui.Object(lane, "PlayerPosition_P" + (i + 1), new Vector3(x, 0f, 0.6f)).transform;
			if (i == 0) psg.initial_position_p1 = start; else psg.initial_position_p2 = start;

			// The obstacle starts at z -6 and its finish is at z -12, so hits must push it 6 m
			// back before it passes.
			GameObject obstacleObject = Ui.Object(lane, "Obstacle_P" + (i + 1), new Vector3(x, 0f, -6f));
			TrainingObstacleControl obstacle = obstacleObject.AddComponent<TrainingObstacleControl>();
			obstacle.power_game_control = psg;
			obstacle.player_using_obstacle = player;
			obstacle.main_go = obstacleObject.transform;
			obstacle.gizmo_finish_position = Ui.Object(lane, "Finish_P" + (i + 1), new Vector3(x, 0f, -12f)).transform;
			obstacle.hit_ps = obstacleObject.AddComponent<ParticleSystem>();

			GameObject ball = Ui.Object(lane, "Ball_P" + (i + 1), new Vector3(x, 0.2f, 0f));
			ball.AddComponent<AudioSource>();
			powershoot_ball_movement bm = ball.AddComponent<powershoot_ball_movement>();
			bm.main_go = ball.transform;
			bm.player = player;
			bm.obstacle_to_move = obstacle;
			bm.power_game_control = psg;
			// BallStart copies the ball's spawn point (x, 0.2, 0). It is parented to the lane, not
			// the ball, so it stays put while the ball moves.
			bm.initial_position = Ui.Object(lane, "BallStart_P" + (i + 1), ball.transform.position).transform;
			// Both height anchors sit at z -3, halfway to the obstacle, at heights 1 and 5.
			bm.rebound_height_anchor = Ui.Object(lane, "ReboundHeight_P" + (i + 1), new Vector3(x, 1f, -3f)).transform;
			bm.max_height_anchor = Ui.Object(lane, "MaxHeight_P" + (i + 1), new Vector3(x, 5f, -3f)).transform;
			bm.rotate_and_stop = ball.AddComponent<RotateGeometrySlowdownStop>();
			// The mesh is a separate child of the ball, and that child is what gets spun.
			bm.rotate_and_stop.geometry_to_rotate = Ui.Object(ball.transform, "BallMesh_P" + (i + 1), ball.transform.position).transform;
			bm.rotate_and_stop.min_max_speed_per_second = new Vector2(180f, 540f);
			bm.largecan_hit_01 = Ui.Clip("can_hit1"); bm.largecan_hit_02 = Ui.Clip("can_hit2");
			psg.ball_controller[i] = bm;

			// The power bar: its fill follows the curve up and down, and a hit near the top chains.
			Transform c = hud.canvas.transform;
			GameObject bar = Ui.Panel(c, "PowerBar_P" + (i + 1));
			bar.AddComponent<AudioSource>();
			PowerBarControl pb = bar.AddComponent<PowerBarControl>();
			pb.bar_geometry = bar;
			pb.powerBar = Ui.Panel(bar.transform, "PowerBarFill_P" + (i + 1)).AddComponent<Image>();
			pb.combo_text_block = Ui.Panel(bar.transform, "Combo_P" + (i + 1));
			pb.chain_text = Ui.Text(pb.combo_text_block.transform, "Chain_P" + (i + 1));
			// The keys run 0, then 1 at 0.5, then 0 at 1, with slopes 2, 0 and -2, so the fill
			// peaks at the curve's midpoint.
			pb.bar_movement_curve = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(0.5f, 1f, 0f, 0f), new Keyframe(1f, 0f, -2f, -2f));
			pb.seconds_to_complete = 2f;
			pb.combo = Ui.Clip("combo");
			// The combo block is scaled from 1.5 back to 1. The TweenerFloat below drives this
			// along a linear curve in 0.3 s, through parameters_to_update.
			TweenScale pop = pb.combo_text_block.AddComponent<TweenScale>();
			pop.transform_to_scale = pb.combo_text_block.transform;
			pop.initial_scale = Vector3.one * 1.5f;
			pop.final_scale = Vector3.one;
			pb.tween = pb.combo_text_block.AddComponent<TweenerFloat>();
			pb.tween.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			pb.tween.seconds_to_complete = 0.3f;
			pb.tween.parameters_to_update = new PC_MustUpdateField[] { pop };
			// Only player 2's bar gets its own field on psg. Player 1's bar is reached only
			// through its PowerShootingControl.
			if (i == 1) psg.power_bar_p2 = pb;

			// Both inputs share controlObject and are told apart only by their player field.
			PowerShootingControl input = controlObject.AddComponent<PowerShootingControl>();
			input.score_handler = hud.score;
			input.PSG_controller = psg;
			input.player = player;
			input.power_bar = pb;
			input.ball_controller = bm;
			input.ball_initial_position = bm.initial_position;
			// The target is a child of the obstacle, so it follows every push. It sits at z -5.6,
			// 0.4 in front of the obstacle's start.
			input.ball_target_position = Ui.Object(obstacleObject.transform, "Target_P" + (i + 1), new Vector3(x, 0.5f, -5.6f)).transform;
			// The combo particles go on the bar's own object.
			input.ps_combo = bar.AddComponent<ParticleSystem>();
			psg.input_control[i] = input;
		}
		Starter(psg);
	}
}
