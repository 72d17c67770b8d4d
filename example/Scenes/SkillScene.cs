// The scene GAME_SKILL (SkillGameController, started through the scene's game_control_full): each
// player juggles the ball between six skill points (left foot, left far, left knee, right foot,
// right far, right knee), swiping left or right as the ball nears each point. Player 1 stands on
// the left, player 2 on the right; the countdown (GUITimer) ends the game.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Skill points in a player's space, left side then right side, as BallController's animations index them.</summary>
	static readonly Vector3[] SkillPoints =
	{
		new Vector3(-0.3f, 0.1f, 0.4f), new Vector3(-0.8f, 0.1f, 0.6f), new Vector3(-0.25f, 0.6f, 0.4f),
		new Vector3(0.3f, 0.1f, 0.4f), new Vector3(0.8f, 0.1f, 0.6f), new Vector3(0.25f, 0.6f, 0.4f),
	};

	/// <summary>
	/// Registers one ball prefab for each build as a resource named "Ball_" plus the build, for
	/// example "Ball_big". Each prefab gets a renderer, rotation, correction and a
	/// BallAnimationsController.
	/// </summary>
	static void RegisterSkillBalls()
	{
		foreach (string build in new[] { "big", "nrm", "sht", "wmn" })
			EngineHost.AddResource("Ball_" + build, EngineHost.Prefab("Ball_" + build, go =>
			{
				go.AddComponent<MeshRenderer>();
				go.AddComponent<RotateBall>();
				go.AddComponent<BallAnimationCorrection>();
				Animation anim = go.AddComponent<Animation>();
				// The clip is added under the name "start", and the controller's start field is
				// set to the same string, so the two names must stay equal.
				anim.AddClip("start", 0.5f);
				BallAnimationsController ball = go.AddComponent<BallAnimationsController>();
				ball.animation = anim;
				ball.start = "start";
			}));
	}

	/// <summary>
	/// Builds the scene. Shared tables and sounds go on or beside the control object, and a loop
	/// makes each player's points, ball, gizmo, input and combo panel. Starter receives the
	/// game_control_full, not the SkillGameController.
	/// </summary>
	static void BuildSkill()
	{
		Hud hud = GameHud("Skill", "SKILLHELP");
		Ui.MainCamera(new Vector3(0f, 2f, 8f), new Vector3(0f, 0.5f, 0f));
		GameObject control = new GameObject("GameControl");
		control.AddComponent<NetworkView>();
		SkillGameController skill = control.AddComponent<SkillGameController>();
		// game_control_full shares the control object with SkillGameController.
		game_control_full full = GameControlFull(control, hud);
		skill.score_handler = hud.score;
		skill.messages_controller = hud.messages;
		skill.button_Pause = hud.pauseButton;
		skill.groundMarker = Ui.Object(null, "Ground", Vector3.zero);

		skill.pointsTable = control.AddComponent<PointsTable>();
		// The ranges pair with scores by index. A time from 0.9 to 1.01 gives 100, 0.8 to 0.9
		// gives 50, and 0.5 to 0.8 gives 20. The ranges meet at 0.9 and 0.8.
		skill.pointsTable.times = new[] { new RangeFloat(0.9f, 1.01f), new RangeFloat(0.8f, 0.9f), new RangeFloat(0.5f, 0.8f) };
		skill.pointsTable.scores = new[] { 100, 50, 20 };
		skill.playersStats = control.AddComponent<PlayersStats>();
		PlayersStats stats = skill.playersStats;
		// Each per-level table has three entries. Failure falls from 0.3 to 0.1 and the timing
		// ranges tighten upwards.
		stats.failurePercent = new[] { 0.3f, 0.2f, 0.1f };
		stats.timing = new[] { new RangeFloat(0.6f, 0.95f), new RangeFloat(0.7f, 0.97f), new RangeFloat(0.8f, 0.99f) };
		// perfectTiming uses the same range as the points table's top row.
		stats.perfectTiming = new RangeFloat(0.9f, 1.01f);
		stats.averageTiming = new RangeFloat(0.75f, 0.9f);
		stats.accelerationFactor = new[] { 0.9f, 1f, 1.1f };
		// The handicap delay shrinks from 0.5 to 0.4 across the three levels.
		stats.handicap_delay = new[] { 0.5f, 0.45f, 0.4f };

		Transform canvas = hud.canvas.transform;
		skill.chainHitsTable = control.AddComponent<ChainHitsTable>();
		// nhits, multipliers and messages pair by index: 3 hits give x2, 6 give x3 and 10 give x5.
		skill.chainHitsTable.nhits = new[] { 3, 6, 10 };
		skill.chainHitsTable.multipliers = new[] { 2, 3, 5 };
		skill.chainHitsTable.messages = new[] { "Chain x2", "Chain x3", "Chain x5" };
		// There are two unparented tweeners, one per player, each with no fields to update.
		skill.chainHitsTable.combo_ps = Ui.Repeat(2, i =>
		{
			TweenerFloat combo = Ui.Object(null, "ComboEffect_P" + (i + 1), Vector3.zero).AddComponent<TweenerFloat>();
			combo.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			combo.seconds_to_complete = 0.5f;
			combo.parameters_to_update = new PC_MustUpdateField[0];
			return combo;
		});

		// The points templates, one per build, placing the start and the six points.
		skill.skillPointsTemplatesController = control.AddComponent<SkillPointsTemplatesController>();
		// Four templates are made, and each name comes from the template enum's value. BIG scales
		// every offset by 1.2 and SMALL by 0.8. For example, point 1 (-0.8, 0.1, 0.6) becomes
		// (-0.96, 0.12, 0.72) in BIG.
		skill.skillPointsTemplatesController.templates = Ui.Repeat(4, t =>
		{
			GameObject template = Ui.Object(control.transform, "Template_" + (Type_SkillGame_Points_Template)t, Vector3.zero);
			SkillPointsTemplate points = template.AddComponent<SkillPointsTemplate>();
			float scale = t == (int)Type_SkillGame_Points_Template.BIG ? 1.2f : t == (int)Type_SkillGame_Points_Template.SMALL ? 0.8f : 1f;
			points.startPoint = Ui.Object(template.transform, "Start", new Vector3(0f, 0.1f, 0.5f) * scale).transform;
			points.points = Ui.Repeat(6, p => Ui.Object(template.transform, "Point" + p, SkillPoints[p] * scale).transform);
			return points;
		});

		GameObject soundObject = new GameObject("SkillSounds");
		SG_SoundsLoader sounds = soundObject.AddComponent<SG_SoundsLoader>();
		// Each call makes a child object under SkillSounds whose AudioSource carries a clip of the
		// same name.
		Func<string, AudioSource> source = n => { AudioSource a = Ui.Audio(soundObject.transform, n); a.clip = Ui.Clip(n); return a; };
		sounds.errorAudio = source("Error"); sounds.multiplierAudio = source("Multiplier"); sounds.ballReboundAudio = source("Rebound");
		sounds.wrongSelectionAudio = source("WrongSelection"); sounds.badTimingAudio = source("BadTiming");
		sounds.averageTimingAudio = source("AverageTiming"); sounds.perfectTimingAudio = source("PerfectTiming");
		// The hit sounds come in pairs, for two variants of the ball and knee hits.
		sounds.ballHitAudio = new[] { source("BallHit1"), source("BallHit2") };
		sounds.kneeHitAudio = new[] { source("KneeHit1"), source("KneeHit2") };

		skill.players = new SG_PlayerConfig[2];
		for (int i = 0; i < 2; i++)
		{
			// Player 1 stands at x -2 and player 2 at x 2.
			float x = i == 0 ? -2f : 2f;
			GameObject player = Ui.Object(null, "Player" + (i + 1), new Vector3(x, 0f, 0f));
			SG_PlayerConfig config = player.AddComponent<SG_PlayerConfig>();
			config.id = i;
			config.points = Ui.Repeat(6, p =>
			{
				// Points are placed at world positions offset from the player. Player 1's point 0
				// lands at (-2.3, 0.1, 0.4).
				GameObject point = Ui.Object(player.transform, "SkillPoint_P" + (i + 1) + "_" + p, player.transform.position + SkillPoints[p]);
				// The first three points face LEFT and the last three RIGHT, following
				// SkillPoints' order.
				point.AddComponent<SkillPointData>().direction = p < 3 ? Type_SkillGame_Direction.LEFT : Type_SkillGame_Direction.RIGHT;
				return point.transform;
			});
			// There are 36 entries, which is 6 times 6 points, and every entry is 1 here.
			config.timesBetweenPoints = Ui.Repeat(36, k => 1f);

			Transform characterParent = Ui.Object(player.transform, "Character_P" + (i + 1), player.transform.position).transform;
			CharacterAnimationsController animations = characterParent.gameObject.AddComponent<CharacterAnimationsController>();
			GameObject ballParent = Ui.Object(player.transform, "SkillBall_P" + (i + 1), player.transform.position);
			BallController ball = ballParent.AddComponent<BallController>();
			ball.skillGameController = skill;
			ball.playerData = config;
			ball.characterAnimation = animations;
			// The ball's start uses the unscaled template start offset (0, 0.1, 0.5).
			ball.startPoint = Ui.Object(player.transform, "BallStart_P" + (i + 1), player.transform.position + new Vector3(0f, 0.1f, 0.5f)).transform;
			ball.heightMultiplierRange = new RangeFloat(0.15f, 0.2f);
			config.ballController = ball;

			// The marker at the next point; it shows while a swipe counts, the arrow says which way.
			GameObject gizmo = Ui.Object(player.transform, "Gizmo_P" + (i + 1), player.transform.position);
			GizmoController gc = gizmo.AddComponent<GizmoController>();
			gc.ballController = ball;
			// The swipe panel starts hidden.
			gc.gizmoGeometry = Ui.Panel(gizmo.transform, "Swipe_P" + (i + 1), false);
			gc.visibleRange = new RangeFloat(0.5f, 0.99f);
			gc.colorTweener = gizmo.AddComponent<SG_TweenColor>();
			// The colour tween starts at 0.4, inside the visible range of 0.5 to 0.99.
			gc.colorTweener.startTime = 0.4f; gc.colorTweener.endTime = 1f;
			gizmo.AddComponent<MeshRenderer>();
			ball.gizmo = gizmo;
			config.gizmo_direction_controller = gizmo.AddComponent<GizmoDirectionController>();
			config.gizmo_direction_controller.geometry = gc.gizmoGeometry.transform;
			// The arrow turns +90 about z for left and -90 for right.
			config.gizmo_direction_controller.left = new Vector3(0f, 0f, 90f);
			config.gizmo_direction_controller.right = new Vector3(0f, 0f, -90f);

			SkillInputController input = player.AddComponent<SkillInputController>();
			input.skillGameController = skill;
			input.playerConfig = config;
			input.playerStats = stats;
			input.ballController = ball;
			input.min_distance_to_shoot = 30f;
			input.screenSide = i == 0 ? Type_SkillGame_Direction.LEFT : Type_SkillGame_Direction.RIGHT;
			config.skillInputController = input;
			// The same input is reachable from both the config and the ball.
			ball.skillInputController = input;

			// Each player's combo panel goes on the HUD canvas and starts hidden.
			GameObject combo = Ui.Panel(canvas, "Combo_P" + (i + 1), false);
			config.chainsMessageHandler = player.AddComponent<ChainsMessagesHandler>();
			config.chainsMessageHandler.comboTextBlock = combo;
			config.chainsMessageHandler.messageLabel = Ui.Text(combo.transform, "ComboMessage_P" + (i + 1));
			config.chainsMessageHandler.multiplierLabel = Ui.Text(combo.transform, "ComboMultiplier_P" + (i + 1));
			skill.players[i] = config;
			// Player 1's character and ball parents fill the player1 fields, and player 2's fill
			// the player2 fields.
			if (i == 0) { skill.player1_parent = characterParent; skill.player1_ball_parent = ballParent.transform; }
			else { skill.player2_parent = characterParent; skill.player2_ball_parent = ballParent.transform; }
		}

		// The timer lives on the control object and runs for 60.
		skill.guiTimer = control.AddComponent<GUITimer>();
		skill.guiTimer.gameController = skill;
		skill.guiTimer.timeText = Ui.Text(canvas, "Timer");
		skill.guiTimer.timeToComplete = 60f;
		// Starter is handed the full controller, not the SkillGameController itself.
		Starter(full);
	}
}
