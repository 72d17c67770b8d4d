// The characters as the scenes' assets hold them: the 32 character prefabs that Resources.Load finds
// by name, and the menu's character selectors (match selection, collection with its 3D and AR
// viewers) and goalkeeper panel. Art is blank; stats and clip names are inspector values.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Prefab names in Type_Character order: the index is the character's stored key.</summary>
	public static readonly string[] CharacterPrefabs =
	{
		"nrm_columbia_01", "big_germany_01", "wmn_argelia_01", "wmn_argentina_01", "sht_australia_01", "nrm_belgium_01",
		"nrm_bosnia_01", "nrm_brasil_01", "nrm_cameron_01", "nrm_chile_01", "wmn_korea_01", "sht_costamarfil_01",
		"nrm_costarica_01", "sht_croatia_01", "sht_ecuador_01", "nrm_espana_01", "wmn_EEUU_01", "nrm_france_01",
		"big_ghana_01", "nrm_greece_01", "wmn_holland_01", "nrm_honduras_01", "big_england_01", "nrm_iran_01",
		"nrm_italy_01", "nrm_japan_01", "nrm_mexico_01", "wmn_Nigeria_01", "nrm_portugal_01", "wmn_Rusia_01",
		"nrm_switzerland_01", "nrm_uruguay_01",
	};

	/// <summary>Clip names and lengths every character model has.</summary>
	static readonly string[] Clips = { "idle", "walk", "fast_idle", "fast_shoot", "goal", "fail", "special", "skill_start",
		"skill_left_foot", "skill_right_foot", "skill_left_foot_far", "skill_right_foot_far", "skill_left_knee",
		"skill_right_knee", "target_hit", "target_hit_v2", "run", "run_jump", "run_fail", "run_down", "run_down_hit" };

	/// <summary>
	/// Stats by build (big, normal, short, woman): agility, precision, technique, power, mental, each
	/// from 1 to 3, as the games' level tables are indexed.
	/// </summary>
	static int[] Stats(string prefab)
	{
		// Reads the build from the first three letters of the prefab name; a name shorter than
		// three characters makes Substring throw ArgumentOutOfRangeException.
		switch (prefab.Substring(0, 3))
		{
			// Values are in the order agility, precision, technique, power, mental, so a "big"
			// character such as big_germany_01 gets agility 1 and power 3.
			case "big": return new[] { 1, 2, 1, 3, 2 };
			case "sht": return new[] { 3, 2, 3, 1, 2 };
			case "wmn": return new[] { 2, 3, 3, 1, 3 };
			// Every prefix other than big, sht and wmn, which covers all the "nrm" prefabs, gets
			// an even 2 in each stat.
			default: return new[] { 2, 2, 2, 2, 2 };
		}
	}

	/// <summary>
	/// Casts the index to Type_Character and uses the enum member's name; an index with no member
	/// turns into its number as text.
	/// </summary>
	static string ShowName(int i) { return ((Type_Character)i).ToString(); }

	/// <summary>
	/// Each character prefab is registered under its own name, which makes the array index, the
	/// name and the Type_Character value line up.
	/// </summary>
	static void RegisterCharacters()
	{
		// CharacterModel is the builder that gives every prefab its clips, stats and head marker.
		foreach (string name in CharacterPrefabs)
			EngineHost.AddResource(name, EngineHost.Prefab(name, CharacterModel));
	}

	/// <summary>A character model: its animation clips, stats and the marker over its head.</summary>
	static void CharacterModel(GameObject go)
	{
		// The stats, special shot and sex below are all chosen from the object's name prefix, so
		// the name must keep the build prefix.
		Animation anim = go.AddComponent<Animation>();
		// The three shooting and hitting clips get length 0.8 and all the others 1; the hit
		// percentages below (0.5) are fractions of these lengths.
		foreach (string clip in Clips) anim.AddClip(clip, clip == "fast_shoot" || clip == "target_hit" || clip == "target_hit_v2" ? 0.8f : 1f);
		PlayerData data = go.AddComponent<PlayerData>();
		data.anim = anim;
		// Stats returns a new array on each call, so changing it does not change the values for
		// other characters.
		int[] s = Stats(go.name);
		data.agility = s[0]; data.precision = s[1]; data.technique = s[2]; data.power = s[3]; data.mental = s[4];
		data.idle_anim = "idle"; data.walk_anim = "walk"; data.fast_idle_anim = "fast_idle"; data.fast_shoot_anim = "fast_shoot";
		data.fast_hitting_anim_percent_hit = 0.5f; data.goal_anim = "goal"; data.fail_anim = "fail"; data.special_animation = "special";
		data.skill_start = "skill_start"; data.skill_leftFoot = "skill_left_foot"; data.skill_rightFoot = "skill_right_foot";
		data.skill_leftFootFar = "skill_left_foot_far"; data.skill_rightFootFar = "skill_right_foot_far";
		data.skill_leftKnee = "skill_left_knee"; data.skill_rightKnee = "skill_right_knee";
		// One hit percentage for each of the six skill clips: the two foot clips, the two far-foot
		// clips and the two knee clips.
		data.skillAnimationsPercentsHit = new[] { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
		data.target_game_hitting_anim = "target_hit"; data.target_game_hitting_anim_v2 = "target_hit_v2";
		data.target_game_hitting_anim_percent_hit = 0.5f; data.target_game_hitting_anim_percent_hit_v2 = 0.5f;
		// Picks the super-shot prefab name by build: big gets Fire, sht gets Sonic, wmn gets
		// Mirage, and any other build gets SuperShootRandom.
		data.special_shoot = go.name.StartsWith("big") ? "SuperShootFire" : go.name.StartsWith("sht") ? "SuperShootSonic" : go.name.StartsWith("wmn") ? "SuperShootMirage" : "SuperShootRandom";
		data.run = "run"; data.runJump = "run_jump"; data.runFail = "run_fail"; data.runDown = "run_down"; data.runDownHIT = "run_down_hit";
		// Only names starting with "wmn" are female; every other build is male.
		data.sex = go.name.StartsWith("wmn") ? "female" : "male";
		// The player-index marker sits 2.2 units up, above the model's head, as a child of the
		// character so it moves with it.
		GameObject marker = Ui.Object(go.transform, "PlayerIndex", new Vector3(0f, 2.2f, 0f));
		marker.AddComponent<MeshRenderer>();
		// The field has a base type, so the delay is set through a cast to DelayAction on the
		// unnumbered next line; the marker shows after 2 seconds.
		data.show_player_index_action = marker.AddComponent<DelayAction>();
		((DelayAction)data.show_player_index_action).delay = 2f;
	}

	/// <summary>
	/// A placeholder prefab with only a MeshRenderer, used for the ring's icons and big models,
	/// whose art is blank.
	/// </summary>
	static GameObject Blank(string name)
	{
		return EngineHost.Prefab(name, go => go.AddComponent<MeshRenderer>());
	}

	/// <summary>The carousel's ring: a button per character (its collider), an icon and a big model.</summary>
	static void Ring(Transform root, out Transform rotator, out GameObject button, out GameObject[] icons, out GameObject[] big)
	{
		rotator = Ui.Object(root, "Rotator", Vector3.zero).transform;
		// Each ring slot is tapped through this 0.6-unit box collider, which is why the button
		// prefab needs no UI component.
		button = EngineHost.Prefab("CharButton", go => go.AddComponent<BoxCollider>().size = Vector3.one * 0.6f);
		// Both arrays hold 32 entries indexed like CharacterPrefabs, so icon i and big model i
		// belong to character key i.
		icons = Ui.Repeat(32, i => Blank("icon_" + CharacterPrefabs[i]));
		big = Ui.Repeat(32, i => Blank("big_" + CharacterPrefabs[i]));
	}

	static draw_char_line Pentagon(Transform parent, string name, Vector3 at)
	{
		GameObject go = Ui.Object(parent, name, at);
		draw_char_line line = go.AddComponent<draw_char_line>();
		line.center = go.transform;
		// Five pointers at 72° steps around z, one unit from at; pointer 0 is straight up and
		// pointer 1 is rotated to about (-0.95, 0.31) from at.
		line.pointers = Ui.Repeat(5, i => Ui.Object(go.transform, "Pointer" + i, at + Quaternion.Euler(0f, 0f, 72f * i) * Vector3.up).transform);
		GameObject shape = Ui.Object(go.transform, "Shape", at);
		// The pentagon mesh is drawn on its own Shape child, through the MeshFilter added next.
		line.pentagon = shape.AddComponent<pentagon_creator>();
		line.pentagon.meshfilter = shape.AddComponent<MeshFilter>();
		return line;
	}

	/// <summary>
	/// The out order does not follow Stats' order: power is index 3, velocity is agility (0), skill
	/// is technique (2), precision is 1 and mental is 4.
	/// </summary>
	static void StatArrays(out int[] power, out int[] velocity, out int[] skill, out int[] precision, out int[] mental)
	{
		// Stats is called again for each character and each stat, so all five arrays read the same
		// build table.
		power = Ui.Repeat(32, i => Stats(CharacterPrefabs[i])[3]);
		velocity = Ui.Repeat(32, i => Stats(CharacterPrefabs[i])[0]);
		skill = Ui.Repeat(32, i => Stats(CharacterPrefabs[i])[2]);
		precision = Ui.Repeat(32, i => Stats(CharacterPrefabs[i])[1]);
		mental = Ui.Repeat(32, i => Stats(CharacterPrefabs[i])[4]);
	}

	static GameObject BackCollider(Transform parent)
	{
		// The back control is a collider at (8, 3, -6), so it is pressed by a tap on screen rather
		// than as a UI button.
		GameObject back = Ui.Object(parent, "BACK", new Vector3(8f, 3f, -6f));
		back.AddComponent<BoxCollider>();
		return back;
	}

	/// <summary>A prefab that returns to the menu scene when it appears.</summary>
	static GameObject MenuReturn()
	{
		// Builds a new prefab on every call; each selector gets its own copy.
		return EngineHost.Prefab("MenuReturn", go =>
		{
			LoadScene load = go.AddComponent<LoadScene>();
			load.level_name = "main_menu";
			// StartActions runs the LoadScene action when the object starts, which switches to
			// main_menu.
			go.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { load };
		});
	}

	/// <summary>The selector of the match's characters (chars_carrousel).</summary>
	static GameObject MatchSelector()
	{
		return EngineHost.Prefab("CharSelector", root =>
		{
			root.AddComponent<AudioSource>();
			root.AddComponent<CharSelectorGUI>();
			chars_carrousel c = root.AddComponent<chars_carrousel>();
			// Fetches the CharSelectorGUI added two lines above, so that component must be added
			// first.
			c.charSelectorGUI = root.GetComponent<CharSelectorGUI>();
			c.prefab_root = root;
			// PC and mobile share one return prefab, so going back behaves the same on both.
			c.previous_screen_PC = c.previous_screen_Mobile = MenuReturn();
			c.sound_selected = Ui.Clip("selected"); c.sound_back = Ui.Clip("back");
			// items (32) must match CharacterPrefabs' length and the 32-entry arrays below,
			// because the carousel indexes them together.
			c.localScaleBox = 1f; c.items = 32; c.z_distance = -6f; c.z_distance_icon = -0.2f; c.rotation_per_screen_slide = 180f;
			// A flat zero curve keeps the ring at one height all the way round.
			c.height = AnimationCurve.Linear(0f, 0f, 1f, 0f);
			Ring(root.transform, out c.rotator, out c.button_prefab, out c.icon_prefab, out c.big_prefab);
			// The carousel gets a copy, so changing its names does not change CharacterPrefabs.
			c.character_names = (string[])CharacterPrefabs.Clone();
			c.character_names_to_show = Ui.Repeat(32, ShowName);
			// Footballer names are shown as "#1" to "#32", the index plus one.
			c.character_fmnames_to_show = Ui.Repeat(32, i => "#" + (i + 1));
			StatArrays(out c.power, out c.velocity, out c.skill, out c.precision, out c.mental);
			BackCollider(root.transform);
			Transform ui = Ui.Panel(root.transform, "SelectorCanvas").transform;
			c.player1_name = Ui.Text(ui, "Player1_Name"); c.player1_fmname = Ui.Text(ui, "Player1_FmName");
			c.player2_name = Ui.Text(ui, "Player2_Name"); c.player2_fmname = Ui.Text(ui, "Player2_FmName");
			// The character counter starts at "1", the first player's pick.
			c.text_Select_Char = Ui.Text(ui, "Text_Select_Char", "1");
			c.text_SC = Ui.Panel(ui, "Text_SC"); c.text_SP = Ui.Panel(ui, "Text_SP");
			// Button_Select is wired to SelectPlayer on this carousel, so a press picks the
			// character in front.
			c.button_Select = Ui.Button(ui, "Button_Select", c.SelectPlayer).gameObject;
			// Player 1's shadow, big-model spot and centre are at x = -4 and player 2's at x = +4,
			// all at z = -8 in front of the ring.
			c.char_Shadow_1 = Ui.Object(root.transform, "Shadow_1", new Vector3(-4f, 0f, -8f));
			c.char_Shadow_2 = Ui.Object(root.transform, "Shadow_2", new Vector3(4f, 0f, -8f));
			// The stat pentagons sit high on either side, at x = -6 and +6 with y = 8, and the
			// back copies added below share those spots.
			c.pentagon_p1 = Pentagon(root.transform, "Pentagon_P1", new Vector3(-6f, 8f, 0f));
			c.pentagon_p2 = Pentagon(root.transform, "Pentagon_P2", new Vector3(6f, 8f, 0f));
			// The carousel also keeps the pentagons as GameObjects, besides the draw_char_line
			// references.
			c.pentagono_P1 = c.pentagon_p1.gameObject; c.pentagono_P2 = c.pentagon_p2.gameObject;
			c.pentagono_P1_2 = Ui.Object(root.transform, "Pentagon_P1_Back", new Vector3(-6f, 8f, 0f));
			c.pentagono_P2_2 = Ui.Object(root.transform, "Pentagon_P2_Back", new Vector3(6f, 8f, 0f));
			c.player1_big_draw_position = Ui.Object(root.transform, "Player1_Position", new Vector3(-4f, 0f, -8f)).transform;
			c.player2_big_draw_position = Ui.Object(root.transform, "Player2_Position", new Vector3(4f, 0f, -8f)).transform;
			c.p1_Character_Center = Ui.Object(root.transform, "P1_Center", new Vector3(-4f, 0f, -8f));
			c.rt_Button_P1 = (RectTransform)Ui.Panel(ui, "Button_P1").transform;
			c.rt_Name_P1 = (RectTransform)Ui.Panel(ui, "Name_P1").transform;
			root.AddComponent<LanguageControllerCharacters>().PanelCharactersSelector = new[] { Ui.Text(ui, "Title_CharacterSelection") };
		});
	}

	/// <summary>
	/// The collection of owned characters (chars_carrousel_collection) with its 3D and AR viewers;
	/// the exchange's copy also offers the picked character for an exchange.
	/// </summary>
	static GameObject CollectionSelector(bool exchange)
	{
		GameObject selector = null;
		// The exchange copy gets its own prefab name, so both copies can exist side by side.
		selector = EngineHost.Prefab(exchange ? "ExchangeSelector" : "CollectionSelector", root =>
		{
			// The gui is kept in a local because only the exchange button below uses it.
			CharSelectorGUI gui = root.AddComponent<CharSelectorGUI>();
			chars_carrousel_collection c = root.AddComponent<chars_carrousel_collection>();
			c.prefab_root = root;
			c.previous_screen = MenuReturn();
			c.sound_selected = Ui.Clip("selected"); c.sound_next = Ui.Clip("next"); c.sound_back = Ui.Clip("back");
			c.localScaleBox = 1f; c.items = 32; c.z_distance = -6f; c.z_distance_icon = -0.2f; c.rotation_per_screen_slide = 180f;
			c.height = AnimationCurve.Linear(0f, 0f, 1f, 0f);
			Ring(root.transform, out c.rotator, out c.button_prefab, out c.icon_prefab, out c.big_prefab);
			c.character_names = (string[])CharacterPrefabs.Clone();
			c.character_names_to_show = Ui.Repeat(32, ShowName);
			c.character_fmnames_to_show = Ui.Repeat(32, i => "#" + (i + 1));
			// The country text uses the same Type_Character name as the display name.
			c.character_country_to_show = Ui.Repeat(32, ShowName);
			c.text_Char_number_pf = EngineHost.Prefab("CharNumber", go => go.AddComponent<TextMesh>());
			// Shield types repeat every six characters: index 7 gets type 1 and index 12 gets type
			// 0.
			c.shield_Player = Ui.Repeat(32, i => (type_Shield)(i % 6));
			// One shield object for each of the six types, all at (-6, 6, 0), where the collection
			// shows the picked character's shield.
			c.shields = Ui.Repeat(6, i => Ui.Object(root.transform, "Shield_" + (type_Shield)i, new Vector3(-6f, 6f, 0f)));
			StatArrays(out c.power, out c.velocity, out c.skill, out c.precision, out c.mental);
			BackCollider(root.transform);
			// The 3D and AR buttons are colliders at x = -8, y = 3 and y = 5, opposite the back
			// collider at x = 8.
			c.button_3D = Ui.Object(root.transform, "3D", new Vector3(-8f, 3f, -6f));
			c.button_3D.AddComponent<BoxCollider>();
			c.button_AR = Ui.Object(root.transform, "AR", new Vector3(-8f, 5f, -6f));
			c.button_AR.AddComponent<BoxCollider>();
			Transform ui = Ui.Panel(root.transform, "CollectionCanvas").transform;
			// Only the exchange copy gets the exchange button, and it calls the gui's
			// ExchangeFriend.
			if (exchange) c.button_Exchange_Code = Ui.Button(ui, "Button_Exchange_Code", gui.ExchangeFriend).gameObject;
			c.player1_name = Ui.Text(ui, "Collection_Name");
			c.player1_country = Ui.Text(ui, "Collection_Country");
			c.pentagon_p1 = Pentagon(root.transform, "Pentagon_P1", new Vector3(-6f, 8f, 0f));
			c.pentagon_p2 = Pentagon(root.transform, "Pentagon_P2", new Vector3(6f, 8f, 0f));
			c.player1_big_draw_position = Ui.Object(root.transform, "Player1_Position", new Vector3(-4f, 0f, -8f)).transform;
			c.player2_big_draw_position = Ui.Object(root.transform, "Player2_Position", new Vector3(4f, 0f, -8f)).transform;
			root.AddComponent<LanguageControllerCharacters2>().PanelCharactersSelector = new[] { Ui.Text(ui, "Title_Collection") };
		});
		// The viewers are built after the selector, because each one takes the selector prefab as
		// the screen it goes back to.
		chars_carrousel_collection collection = selector.GetComponent<chars_carrousel_collection>();
		collection.next_screen_3D = Viewer3D(selector);
		collection.next_screen_AR = ViewerAR(selector);
		return selector;
	}

	/// <summary>The 3D viewer: the chosen character turning under the camera (CameraRotation).</summary>
	static GameObject Viewer3D(GameObject collection)
	{
		return EngineHost.Prefab("Viewer3D", root =>
		{
			// The viewer's root is also its main_prefab, the object CameraRotation works on as
			// this screen.
			CameraRotation r = root.AddComponent<CameraRotation>();
			r.main_prefab = root;
			r.back_scene = collection;
			r.player_position = Ui.Object(root.transform, "PlayerPosition", Vector3.zero);
			r.rotation_camera = Ui.Object(root.transform, "RotationCamera", Vector3.zero);
			r.generic = Ui.Object(root.transform, "Generic", Vector3.zero);
			r.sound_back = Ui.Clip("back"); r.sound_touch = Ui.Clip("touch");
			// The touch area is a 2×4×2 box at the origin, about the size of a standing model,
			// where drags and taps land.
			Ui.Object(root.transform, "TouchArea", Vector3.zero).AddComponent<BoxCollider>().size = new Vector3(2f, 4f, 2f);
			// Back calls BackScene, which returns to the collection passed in as back_scene.
			Ui.Button(Ui.Panel(root.transform, "ViewerCanvas").transform, "Button_Viewer_Back", r.BackScene);
		});
	}

	/// <summary>The AR viewer: the chosen character on the marker (CollectionAR), seen by its own camera.</summary>
	static GameObject ViewerAR(GameObject collection)
	{
		return EngineHost.Prefab("ViewerAR", root =>
		{
			CollectionAR ar = root.AddComponent<CollectionAR>();
			// The AR camera is placed at (0, 3, -6) and turned toward the origin, where the model
			// stands on the marker.
			GameObject cam = Ui.Object(root.transform, "ARCamera", new Vector3(0f, 3f, -6f));
			cam.transform.LookAt(Vector3.zero);
			// CollectionAR renders through this camera of its own instead of Camera.main.
			ar.camera_to_use = cam.AddComponent<Camera>();
			ar.back_screen = collection;
			ar.main_prefab = root;
			ar.sound_back = Ui.Clip("back"); ar.sound_touch = Ui.Clip("touch");
			GameObject model = Ui.Object(root.transform, "TouchArea", Vector3.zero);
			model.AddComponent<BoxCollider>().size = new Vector3(2f, 4f, 2f);
			// Back calls BackScreen, which returns to the collection.
			Ui.Button(Ui.Panel(root.transform, "ARCanvas").transform, "Button_AR_Back", ar.BackScreen);
		});
	}

	/// <summary>The goalkeeper panel of the keeper games (goalkeeper_selection).</summary>
	static void BuildGoalkeeperPanel(GameObject panel, Canvas loading, GameObject main)
	{
		goalkeeper_selection gk = panel.AddComponent<goalkeeper_selection>();
		gk.prefab_root = panel;
		gk.sound_selected = Ui.Clip("selected"); gk.sound_back = Ui.Clip("back");
		gk.canvas_Loading = loading;
		// Five containers are made, but keepers and their backgrounds only fill the first three.
		gk.containers = Ui.Repeat(5, i => Ui.Panel(panel.transform, "Container" + i));
		gk.goalkeepers = Ui.Repeat(3, i => (RectTransform)Ui.Panel(gk.containers[i].transform, "Keeper" + i).transform);
		gk.backgrounds_GK = Ui.Repeat(3, i => (RectTransform)Ui.Panel(gk.containers[i].transform, "KeeperBackground" + i).transform);
		// A CanvasRenderer is added for each keeper and each background so the selector can show
		// or hide them.
		gk.gk_Canvas = Ui.Repeat(3, i => gk.goalkeepers[i].gameObject.AddComponent<CanvasRenderer>());
		gk.bg_Canvas = Ui.Repeat(3, i => gk.backgrounds_GK[i].gameObject.AddComponent<CanvasRenderer>());
		// Six speech bubbles are created under the panel with the third argument false.
		gk.bubble_GK = Ui.Repeat(6, i => Ui.Panel(panel.transform, "Bubble" + i, false));
		for (int i = 0; i < 3; i++)
		{
			// The loop variable is copied because a C# for-loop variable is shared by every
			// iteration; without the copy, all three buttons would pass 3.
			int keeper = i;
			Ui.Button(panel.transform, "Button_GK" + (i + 1), () => gk.SelectPlayer(keeper));
		}
		// Back first runs gk.Back, then a second listener re-activates main.
		Ui.Button(panel.transform, "Button_GK_Back", gk.Back).onClick.AddListener(() => main.SetActive(true));
	}
}
