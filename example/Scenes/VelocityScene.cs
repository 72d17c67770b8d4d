// The scene GAME_VELOCITY (game_control_full with two game_control boards): each runner runs down
// its board's two lanes while the obstacles of one shared map come towards it. Player 1's board
// lies on the left (lanes at x -2 and 2), player 2's (the CPU or the second player) on the right
// (lanes at x 8 and 12). Obstacles are made 40 m ahead (the floor's length) and pass the runners at
// z 0; a runner's collider is 1.8 high, a low fence 0.6 and a tall fence stands from 1 to 2.5.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// FloorLength sets both the floor's upPosition distance and the z of the boards' creation
	/// gizmos.
	/// </summary>
	const float FloorLength = 40f;

	/// <summary>
	/// Builds the shared sound, rules and view objects, then the obstacle and scenery prefabs that
	/// both boards share. A loop makes two game_control boards that differ only in x and point at
	/// each other. LevelControl gets board 0 as the map generator and board 1 as the opponent.
	/// </summary>
	static void BuildVelocity()
	{
		Hud hud = GameHud("Velocity", "VELOCITYHELP");
		// The camera stands at x 5, midway between the board centres at 0 and 10.
		Ui.MainCamera(new Vector3(5f, 6f, -8f), new Vector3(5f, 0f, 20f));
		GameObject control = new GameObject("GameControl");
		control.AddComponent<NetworkView>();
		game_control_full full = GameControlFull(control, hud);
		// Both ready flags and gameSelected are set before Starter runs.
		full.player1ready = full.player2ready = full.gameSelected = true;
		control.AddComponent<PlayerSelection_Control>();
		Ui.Object(control.transform, "BG_Velocity", Vector3.zero).AddComponent<background_control>();
		// The extra floors sit at x -10 and 20, outside the two boards.
		for (int i = 1; i <= 2; i++) Floor(control.transform, "Auxfloor" + i, new Vector3(i == 1 ? -10f : 20f, 0f, 0f));

		AudioControl sounds = Ui.Object(null, "SoundHandler", Vector3.zero).AddComponent<AudioControl>();
		sounds.audio = sounds.gameObject.AddComponent<AudioSource>();
		sounds.jump = Ui.Clip("jump"); sounds.rundown = Ui.Clip("rundown"); sounds.hit_cone = Ui.Clip("hit_cone");
		sounds.hit_high_fence = Ui.Clip("hit_high_fence"); sounds.hit_down_fence = Ui.Clip("hit_down_fence");
		sounds.correct_area = Ui.Clip("correct_area"); sounds.wrong_area = Ui.Clip("wrong_area");
		sounds.firetracker = Ui.Clip("firetracker"); sounds.peopleCheering = Ui.Clip("people_cheering"); sounds.mainSong = Ui.Clip("main_song");
		full.soundHandler = sounds.gameObject;
		full.mainSongHandler = Ui.Audio(null, "MainSong").gameObject;

		game_rules_refresh rules = Ui.Object(null, "GameRules", Vector3.zero).AddComponent<game_rules_refresh>();
		// Every cone and pennant scores 10 when good and 2 when bad.
		rules.cone1_good = rules.cone2_good = rules.pennant_left_good = rules.pennant_right_good = 10f;
		rules.cone1_bad = rules.cone2_bad = rules.pennant_left_bad = rules.pennant_right_bad = 2f;
		// Only the good values are set for the fences.
		rules.fenceDown_good = rules.fenceTall_good = 10f;
		full.gameRules = rules.gameObject;
		ARor2D view = Ui.Object(null, "ARor2D", Vector3.zero).AddComponent<ARor2D>();
		view.type = MyGameType.mirandoPared;

		// The obstacles and the scenery the boards make as the runners advance.
		GameObject particles = EngineHost.Prefab("GoalParticles", go => go.AddComponent<ParticleSystem>());
		// Each goal prefab moves like the other scenery and gets a finish component. Both of its
		// particle slots share one prefab, and its top corners sit 2 m either side at height 3.
		Func<string, GameObject> goal = name => EngineHost.Prefab(name, go =>
		{
			Mover<fenceTall_behaviour>(go);
			finish_behaviour_particles finish = go.AddComponent<finish_behaviour_particles>();
			finish.particles1_prefab = finish.particles2_prefab = particles;
			finish.topLeft = Ui.Object(go.transform, "TopLeft", new Vector3(-2f, 3f, 0f));
			finish.topRight = Ui.Object(go.transform, "TopRight", new Vector3(2f, 3f, 0f));
		});
		// A cone's box is 0.8 high with its centre at 0.4, so it spans 0 to 0.8 from the ground.
		GameObject cone1 = Obstacle<cone1_behaviour>("Cone1", new Vector3(0.4f, 0.8f, 0.4f), 0.4f), cone2 = Obstacle<cone2_behaviour>("Cone2", new Vector3(0.4f, 0.8f, 0.4f), 0.4f);
		// The low fence spans height 0 to 0.6. The tall one, 1.5 high centred at 1.75, spans 1 to
		// 2.5. Both are 3.6 wide.
		GameObject fence = Obstacle<fence_behaviour>("Fence", new Vector3(3.6f, 0.6f, 0.3f), 0.3f), fenceTall = Obstacle<fenceTall_behaviour>("FenceTall", new Vector3(3.6f, 1.5f, 0.3f), 1.75f);
		// The pennants span 0 to 2 and reuse the cone behaviours: cone1 on the left and cone2 on
		// the right.
		GameObject pennantLeft = Obstacle<cone1_behaviour>("PennantLeft", new Vector3(0.2f, 2f, 0.2f), 1f), pennantRight = Obstacle<cone2_behaviour>("PennantRight", new Vector3(0.2f, 2f, 0.2f), 1f);
		GameObject marker = EngineHost.Prefab("DistanceMarker", go =>
		{
			Mover<fenceTall_behaviour>(go);
			Ui.Object(go.transform, "RotateMarker_Left", Vector3.zero).AddComponent<TextMesh>();
			Ui.Object(go.transform, "RotateMarker_Right", Vector3.zero).AddComponent<TextMesh>();
		});
		// The lateral fences and trees also move with fenceTall_behaviour.
		GameObject lateralFence = EngineHost.Prefab("LateralFence", go => { Mover<fenceTall_behaviour>(go); Ui.Object(go.transform, "Fence", Vector3.zero).AddComponent<MeshRenderer>(); });
		GameObject[] trees = Ui.Repeat(2, i => EngineHost.Prefab("Tree" + (i + 1), go => { Mover<fenceTall_behaviour>(go); Ui.Object(go.transform, "Tree", Vector3.zero).AddComponent<MeshRenderer>(); }));
		GameObject goal1player = goal("Goal1Player"), goal2players = goal("Goal2Players");

		game_control[] boards = new game_control[2];
		for (int p = 0; p < 2; p++)
		{
			// Board 1 sits at x 0 and board 2 at x 10, and every position in this loop is offset
			// by that x.
			float x = p == 0 ? 0f : 10f;
			GameObject boardObject = Ui.Object(control.transform, "Board_P" + (p + 1), new Vector3(x, 0f, 0f));
			game_control board = boards[p] = boardObject.AddComponent<game_control>();
			board.floor = Floor(boardObject.transform, "Floor_P" + (p + 1), new Vector3(x, 0f, 0f));
			board.obstacles_folder = Ui.Object(boardObject.transform, "Obstacles_P" + (p + 1), Vector3.zero).transform;
			// The gizmos sit 4 m either side of the board at z FloorLength. For board 2 they are
			// at (6, 0, 40) and (14, 0, 40).
			board.creation_gizmos = new[] { Ui.Object(boardObject.transform, "Gizmo_Left", new Vector3(x - 4f, 0f, FloorLength)).transform,
				Ui.Object(boardObject.transform, "Gizmo_Right", new Vector3(x + 4f, 0f, FloorLength)).transform };
			GameObject limits = Ui.Object(boardObject.transform, "GameLimits", Vector3.zero);
			// The pivots sit 2 m either side of the board's centre.
			Ui.Object(limits.transform, "centerPivotLeft", new Vector3(x - 2f, 0f, 0f));
			Ui.Object(limits.transform, "centerPivotRight", new Vector3(x + 2f, 0f, 0f));
			// The order here is cone1, cone2, fence, fenceTall, pennantLeft, pennantRight, and it
			// fixes each prefab's index.
			board.indexedObjects = new[] { cone1, cone2, fence, fenceTall, pennantLeft, pennantRight };
			board.cone1_prefab = cone1; board.cone2_prefab = cone2; board.fence_prefab = fence; board.fence_tall_prefab = fenceTall;
			board.pennant_left_prefab = pennantLeft; board.pennant_right_prefab = pennantRight;
			board.distanceMarker_prefab = marker; board.lateralFence_prefab = lateralFence; board.trees_prefabs = trees;
			board.goal1player_prefab = goal1player; board.goal2players_prefab = goal2players;
			// No lateral fences or trees are listed.
			board.lateralFences = new int[0]; board.lateralTrees = new int[0];
			board.endMargin = 0f;
			board.audioHandler = sounds.gameObject;
			board.arOrNormal = view.gameObject;
			// The runner and its data go on the board's own object, one set per board.
			board.player = Runner(boardObject.transform, "Runner_P" + (p + 1), control, sounds.gameObject);
			RunnerData(boardObject.AddComponent<PlayerControlData>());
		}
		// Each board is given the other as its remote.
		boards[0].game_control_remote = boards[1];
		boards[1].game_control_remote = boards[0];
		full.gameBoardLocalPlayer = boards[0].gameObject;
		full.gameBoardRemotePlayer = boards[1].gameObject;

		LevelControl level = control.AddComponent<LevelControl>();
		// Board 0 becomes the map generator and board 1 the opponent.
		level.map_generator = boards[0].gameObject;
		level.oponent_dumbness = boards[1].gameObject;
		level.gameRulesRefresh = rules.gameObject;
		Starter(full);
	}

	/// <summary>A floor whose far end (upPosition) is where the obstacles are made.</summary>
	static GameObject Floor(Transform parent, string name, Vector3 position)
	{
		// Places the floor with a renderer and an UpPosition child 40 m further along z.
		GameObject floor = Ui.Object(parent, name, position);
		floor.AddComponent<MeshRenderer>();
		floor.AddComponent<floor_behaviour>().upPosition = Ui.Object(floor.transform, "UpPosition", position + new Vector3(0f, 0f, FloorLength)).transform;
		return floor;
	}

	/// <summary>The scenery and obstacles move towards the runners at the race speed until 5 m behind them.</summary>
	static void Mover<T>(GameObject go) where T : MonoBehaviour
	{
		// T must have a public float field named z_limit. Otherwise GetField returns null and the
		// SetValue call throws.
		T mover = go.AddComponent<T>();
		typeof(T).GetField("z_limit").SetValue(mover, -5f);
	}

	static GameObject Obstacle<T>(string name, Vector3 size, float height) where T : MonoBehaviour
	{
		// Builds a mover prefab with a trigger box. The box's size and centre height give the span
		// of height that counts as contact.
		return EngineHost.Prefab(name, go =>
		{
			Mover<T>(go);
			go.AddComponent<MeshRenderer>();
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = size;
			box.center = new Vector3(0f, height, 0f);
		});
	}

	/// <summary>The runner the character model rides: both controllers, its animation, points and contact handler.</summary>
	static GameObject Runner(Transform board, string name, GameObject control, GameObject sounds)
	{
		GameObject runner = Ui.Object(board, name, Vector3.zero);
		BoxCollider box = runner.AddComponent<BoxCollider>();
		// The local and remote controllers share one box collider. The remote one and the
		// animation control start disabled.
		PlayerControlAnimated local = runner.AddComponent<PlayerControlAnimated>();
		local.boxcollider = box;
		local.soundHolder = sounds;
		local.game_control_full = control;
		PlayerControlAnimated_Remote remote = runner.AddComponent<PlayerControlAnimated_Remote>();
		remote.boxcollider = box;
		remote.enabled = false;
		AnimationControl animation = runner.AddComponent<AnimationControl>();
		// The animation names are listed in a fixed order.
		animation.nameAnimations = new[] { "run", "run_jump", "run_fail", "run_down", "run_down_hit", "walk" };
		animation.enabled = false;
		runner.AddComponent<points_control>();
		runner.AddComponent<collision_control>();
		return runner;
	}

	/// <summary>Each body type's collider (0.8 wide, 1.8 high), jump and duck curves and timings.</summary>
	static void RunnerData(PlayerControlData data)
	{
		// Makes four disabled colliders, each 0.8×1.8×0.8 with its centre at 0.9, so each spans
		// height 0 to 1.8.
		Func<string, BoxCollider> collider = n =>
		{
			BoxCollider box = Ui.Object(data.transform, n, Vector3.zero).AddComponent<BoxCollider>();
			box.size = new Vector3(0.8f, 1.8f, 0.8f);
			box.center = new Vector3(0f, 0.9f, 0f);
			box.enabled = false;
			return box;
		};
		data.boxcollider0 = collider("Collider0"); data.boxcollider1 = collider("Collider1");
		data.boxcollider2 = collider("Collider2"); data.boxcollider3 = collider("Collider3");
		// The height curve rises from 0 to 1 at 0.5 and falls back to 0 at 1.
		Func<AnimationCurve> height = () => new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		// The time curve passes through (0, 0), (0.5, 0.5) and (1, 1).
		Func<AnimationCurve> time = () => new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 0.5f), new Keyframe(1f, 1f));
		data.curveHeight0 = height(); data.curveHeight1 = height(); data.curveHeight2 = height(); data.curveHeight3 = height();
		data.curveJumpTime0 = time(); data.curveJumpTime1 = time(); data.curveJumpTime2 = time(); data.curveJumpTime3 = time();
		data.curveGoDownTime0 = time(); data.curveGoDownTime1 = time(); data.curveGoDownTime2 = time(); data.curveGoDownTime3 = time();
		// The second line of jump 2 begins at 0.5, after the first line ends at 0.2.
		data.endOfTimeFirstLineJump2 = 0.2f;
		data.beginningOfTimeSecondLineJump2 = 0.5f;
	}
}
