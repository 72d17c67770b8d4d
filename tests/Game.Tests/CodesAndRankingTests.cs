/*
 * Exercises code redemption, the ranking lists, and a character swap between two player processes,
 * each starting from a freshly registered and logged-in nickname. Ranking rows are read back as
 * ScoreCFG components under each list's content object. Assertions compare their position, player
 * and score texts, and the colour of the player's own row. The swap test runs two separate
 * PlayerProcess games and waits for the lines each one logs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CodesAndRankingTests
{
	[Fact]
	public void AKnownCodeAddsItsCharacterAndAnUnknownOneIsInvalid()
	{
		TestHost.Start();
		TestHost.RegisterAndLogIn(TestHost.NewNick());
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Espana));
		// A code redeems once. Using the same code again is refused and ownership stays at 1.
		TestHost.Input("press Button_Code", "type Input_Code SPAIN001", "press Button_Redeem", "wait 2");
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: ¡¡Personaje añadido!!"));
		Assert.Equal(1, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Espana));

		TestHost.Input("type Input_Code SPAIN001", "press Button_Redeem", "wait 2");
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: Codigo de personaje invalido"));
		Assert.Equal(1, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Espana));
	}

	[Fact]
	public void RankingsListTheResultsAndMarkThePlayersOwnRow()
	{
		TestHost.Start();
		TestHost.RegisterAndLogIn(TestHost.NewNick());
		// The nickname set here decides which ranking row is coloured blueColor.
		GameOptions.SetNickName("marcos");
		TestHost.Input("press Button_Ranking", "press Button_Ranking_FreeKick", "wait 1");
		// A competitive match of another test may have ranked its players among these.
		ScoreCFG[] rows = TestHost.Find("Content_Ranking_FreeKick").GetComponentsInChildren<ScoreCFG>().Where(r => new[] { "lucia", "marcos", "irene" }.Contains(r.Player.text)).ToArray();
		Assert.Equal(new[] { "lucia 95", "marcos 70", "irene 40" }, rows.Select(r => r.Player.text + " " + r.Score.text));
		// Only the row whose name matches the set nickname takes blueColor.
		Assert.Equal(rows[1].blueColor, rows[1].Player.color);
		Assert.NotEqual(rows[0].blueColor, rows[0].Player.color);

		// Top10, then back, then the skill list, whose rows show positions 1 and 2.
		TestHost.Input("press Button_Top10", "wait 1", "press Button_Ranking_Back", "press Button_Ranking_Skill", "wait 1");
		rows = TestHost.Find("Content_Ranking_Skill").GetComponentsInChildren<ScoreCFG>();
		Assert.Equal(new[] { "1 irene 2400", "2 marcos 1800" }, rows.Select(r => r.Position.text + " " + r.Player.text + " " + r.Score.text));

		// Twelve ranked in velocity: far down the list, the player sees the eleven rows around their own.
		System.Func<string[]> positions = () => TestHost.Find("Content_Ranking_Velocity").GetComponentsInChildren<ScoreCFG>().Select(r => r.Position.text).ToArray();
		GameOptions.SetNickName("elena");
		TestHost.Input("press Button_Ranking_Back", "press Button_Ranking_Velocity", "wait 1");
		// With the set nickname far down the list, the rows show positions 2 to 12: Range(2, 11)
		// is eleven numbers starting at 2.
		Assert.Equal(Enumerable.Range(2, 11).Select(p => p.ToString()), positions());
		GameOptions.SetNickName("lucia");
		TestHost.Input("press Button_Personal", "wait 1");
		// For a nickname higher up, the personal view shows positions 6 to 12: Range(6, 7) is
		// seven numbers, because the list ends at twelve.
		Assert.Equal(Enumerable.Range(6, 7).Select(p => p.ToString()), positions());
	}

	[Fact]
	public void TwoFriendsSwapTheirCharacters()
	{
		TestHost.Start();
		// Each using block disposes its PlayerProcess when the test leaves, whether it passes or
		// fails.
		using (PlayerProcess ana = new PlayerProcess("main"))
		using (PlayerProcess beto = new PlayerProcess("main"))
		{
			ana.RegisterAndLogIn(TestHost.NewNick());
			beto.RegisterAndLogIn(TestHost.NewNick());
			System.Func<PlayerProcess, string, string> offer = (p, icon) =>
			{
				p.Input("press Button_Exchange", "press " + icon, "press Button_Exchange_Code", "press Button_RequestCode", "wait 2");
				// Substring(27) drops the 27-character prefix "[text] Input_ExchangeCode: ",
				// leaving only the exchange code.
				return p.WaitFor(l => l.StartsWith("[text] Input_ExchangeCode: ")).Substring(27);
			};
			string anaCode = offer(ana, "icon_nrm_portugal_01");
			string betoCode = offer(beto, "icon_nrm_iran_01");

			// Each player enters the other's code. The second player sees the confirm panel first,
			// and the first player confirms first, so it is told to wait for its friend.
			beto.Input("type Input_FriendCode " + anaCode, "press Button_InsertCode", "wait 2");
			beto.WaitFor(l => l == "[show] Panel_Confirm_Exchange");
			ana.Input("type Input_FriendCode " + betoCode, "press Button_InsertCode", "wait 2", "press Button_ConfirmExchange", "wait 3");
			ana.WaitFor(l => l == "[text] Text_SoapMessages: Esperando confirmacion de tu amigo");
			beto.Input("press Button_ConfirmExchange", "wait 3");
			beto.WaitFor(l => l == "[text] Text_SoapMessages: Cambio realizado");
			// Opening a selector polls the pending swap (the message shows under the selector).
			ana.Input("press Button_Collection", "wait 3", "press BACK", "wait 1", "press Button_Start", "wait 3");
			ana.WaitFor(l => l == "[show] Panel_Main");

			// Each now owns the other's character, and no longer its own.
			foreach (PlayerProcess p in new[] { ana, beto }) p.Input("press Button_Collection", "press icon_nrm_iran_01", "press icon_nrm_portugal_01");
			ana.WaitFor(l => l == "[text] Collection_Name: Iran #24");
			beto.WaitFor(l => l == "[text] Collection_Name: Portugal #29");
			ana.Input("wait 1");
			beto.Input("wait 1");
			// The two in-game waits and a one-second sleep give any wrong collection name time to
			// appear before ShownSince is checked.
			System.Threading.Thread.Sleep(1000);
			Assert.False(ana.ShownSince("[text] Collection_Name: Portugal #29"));
			Assert.False(beto.ShownSince("[text] Collection_Name: Iran #24"));
		}
	}
}
