/*
 * Drives the character selector and the collection through menu presses. OpenSelector goes from
 * the start menu through the game, rival and 3D camera choices. The tests then check which
 * characters can be picked, that picks land in GameOptions, and which scene loads. Ownership is
 * read through UpdateCharStatus.CheckCharacterAvailable, where 1 means owned and 0 means not.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
	static void OpenSelector(string game, string rival)
	{
		// The press order must follow the menu: play, then the game, then the rival, then the 3D
		// camera.
		TestHost.Menu(Type_Menu_To_Load.start);
		TestHost.Input("press Button_Play", "press " + game, "press " + rival, "press Button_3D");
	}

	[Fact]
	public void OnlyOwnedCharactersCanBeChosen()
	{
		TestHost.Start();
		// Cleared first, so a refused pick shows up as a name that is still null.
		GameOptions.SetPlayer1Name(null);
		OpenSelector("Button_Power", "Button_CPU");
		Assert.Equal(1, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Portugal));
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Colombia));

		// Pressing an unowned character's icon must leave player 1's name unset.
		TestHost.Input("press icon_nrm_columbia_01");
		Assert.Null(GameOptions.GetPlayer1Name());
		TestHost.Input("press icon_nrm_portugal_01");
		Assert.Equal("nrm_portugal_01", GameOptions.GetPlayer1Name());
	}

	[Fact]
	public void ChoosingTwoPlayersStoresThemAndLoadsTheGame()
	{
		TestHost.Start();
		OpenSelector("Button_Power", "Button_CPU");
		// Each pick is confirmed with Button_Select. The second pick fills player 2, and the
		// two-second wait lets the game scene load.
		TestHost.Input("press icon_nrm_portugal_01", "press Button_Select", "press icon_nrm_iran_01", "press Button_Select", "wait 2");
		Assert.Equal("nrm_portugal_01", GameOptions.GetPlayer1Name());
		Assert.Equal("nrm_iran_01", GameOptions.GetPlayer2Name());
		Assert.True(TestHost.Shown("[scene] GAME_POWERSHOOTER"));
	}

	[Fact]
	public void KeeperGamesPickTheGoalkeepersBeforeLoading()
	{
		TestHost.Start();
		OpenSelector("Button_GoalKeeper", "Button_Friend");
		// The goalkeeper game takes one player; the next tap after confirming moves on.
		TestHost.Input("press icon_nrm_portugal_01", "press Button_Select", "tap 10 10");
		Assert.NotNull(TestHost.Find("Panel_GK"));
		// The waits let each keeper panel step finish before the next press. The first press sets
		// keeper 1 and the second sets keeper 2.
		TestHost.Input("press Button_GK3", "wait 1.2", "press Button_GK1", "wait 2");
		Assert.Equal("GoalKeeperLevel3", GameOptions.GetGK1Name());
		Assert.Equal("GoalKeeperLevel1", GameOptions.GetGK2Name());
		Assert.True(TestHost.Shown("[scene] GAME_GOALKEEPER"));
	}

	[Fact]
	public void CollectionShowsOwnedCharactersAndTheViewers()
	{
		TestHost.Start();
		TestHost.Menu(Type_Menu_To_Load.start);
		TestHost.Input("press Button_Collection");
		// Six entries show the count text "x1".
		Assert.Equal(6, TestHost.Lines.FindAll(l => l == "[text] CharNumber(Clone): x1").Count);
		TestHost.Input("press icon_nrm_colombia_01".Replace("colombia", "columbia"), "press icon_nrm_iran_01");
		Assert.True(TestHost.Shown("[text] Collection_Name: Iran #24"));
		// The shield shown is the character's enum value modulo 6, cast to type_Shield.
		Assert.NotNull(TestHost.Find("Shield_" + (type_Shield)((int)Type_Character.Iran % 6)));

		// Once the 3D viewer opens, a tap at screen centre (640, 360) must start the model's
		// "special" animation. The same is then checked in the AR viewer.
		TestHost.Input("press 3D", "wait 0.5", "tap 640 360");
		Assert.True(TestHost.Find("nrm_iran_01").GetComponent<Animation>().IsPlaying("special"));
		TestHost.Input("press Button_Viewer_Back", "wait 0.5", "press icon_nrm_iran_01", "press AR", "wait 0.5", "tap 640 360");
		Animation model = TestHost.Find("nrm_iran_01").GetComponent<Animation>();
		Assert.True(model.IsPlaying("special"));
		TestHost.Input("press Button_AR_Back", "wait 1");
		Assert.True(TestHost.Shown("[scene] main_menu"));
	}
}
