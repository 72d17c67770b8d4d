/*
 * End-to-end account tests: each one calls TestHost.Start, takes a fresh nick from
 * TestHost.NewNick, then drives the UI with scripted steps ("press" a button, "type" into an
 * input, "wait" some seconds) or with TestHost.RegisterAndLogIn. They check the shown text lines,
 * which panels TestHost.Find returns, and what ended up in PlayerPrefs and EncryptedPlayerPrefs.
 * The cases are registration, a nick or email already in use, logging in, the kept account at the
 * next start and after logout, a wrong password and a banned account.
 */
using UnityEngine;
using Xunit;

public class AccountTests
{
	[Fact]
	public void RegisteringShowsTheMessageAndOpensLogin()
	{
		TestHost.Start();
		string nick = TestHost.NewNick();
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		TestHost.Input("press Button_Start", "press Button_GoRegister", "type Input_User_Register " + nick, "type Input_Password_Register secret123",
			"type Input_Email_Register " + nick + "@example.com", "press Button_Register", "wait 3");
		// The whole line is matched, so any change to the message text fails this check.
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: Registro correcto. Revise su correo electrónico"));
		// A successful registration leaves Panel_Login present.
		Assert.NotNull(TestHost.Find("Panel_Login"));

		// Back from the login panel, the same nick is registered again with a different email, so
		// only the nick clashes and the nick message is expected.
		TestHost.Input("press Button_Login_Back", "press Button_GoRegister", "type Input_User_Register " + nick, "type Input_Password_Register secret123",
			"type Input_Email_Register other" + nick + "@example.com", "press Button_Register", "wait 1");
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: Nickname en uso"));
		// The x prefix makes the nick new while the email repeats the first registration's, so
		// this time only the email clashes.
		TestHost.Input("type Input_User_Register x" + nick, "type Input_Password_Register secret123",
			"type Input_Email_Register " + nick + "@example.com", "press Button_Register", "wait 1");
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: Email en uso"));
	}

	[Fact]
	public void LoggingInKeepsTheAccountAndFetchesTheCharacters()
	{
		TestHost.Start();
		string nick = TestHost.NewNick();
		// Set to 42 before logging in; the assert further down expects 0, so logging in must reset
		// this key.
		PlayerPrefs.SetInt(Type_Game_Time.skill_vs_cpu_3D.ToString(), 42);
		TestHost.RegisterAndLogIn(nick);
		Assert.NotNull(TestHost.Find("Panel_Main"));
		Assert.Equal(nick, GameOptions.GetNickName());
		Assert.True(GameOptions.GetIdUser() > 0);
		Assert.Equal(nick, PlayerPrefs.GetString("account_user"));
		Assert.Equal(0, PlayerPrefs.GetInt(Type_Game_Time.skill_vs_cpu_3D.ToString()));
		// Character flags are keyed by the enum's int value as a string: after login Portugal
		// reads 1 and Colombia 0.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt(((int)Type_Character.Portugal).ToString()));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt(((int)Type_Character.Colombia).ToString()));
	}

	[Fact]
	public void KeptAccountLogsInAtStartUntilLoggedOut()
	{
		TestHost.Start();
		string nick = TestHost.NewNick();
		TestHost.RegisterAndLogIn(nick);
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		TestHost.Input("press Button_Start", "wait 2");
		Assert.NotNull(TestHost.Find("Panel_Main"));

		TestHost.Input("press Button_Config", "press Button_Logout");
		// With account_user emptied, the next start below must show Panel_Log_Reg and no
		// Panel_Main, whereas before logout the same steps reached Panel_Main.
		Assert.Equal("", PlayerPrefs.GetString("account_user"));
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		TestHost.Input("press Button_Start", "wait 2");
		Assert.NotNull(TestHost.Find("Panel_Log_Reg"));
		Assert.Null(TestHost.Find("Panel_Main"));
	}

	[Fact]
	public void WrongPasswordAndBanShowTheirMessages()
	{
		TestHost.Start();
		string nick = TestHost.NewNick();
		TestHost.RegisterAndLogIn(nick);
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		// The login field gets the email rather than the nick, together with a wrong password, and
		// the expected message is Usuario no registrado.
		TestHost.Input("press Button_Start", "wait 2", "press Button_Config", "press Button_Logout", "press Button_GoLogin",
			"type Input_User_Login " + nick + "@example.com", "type Input_Password_Login wrongpass1", "press Button_Login", "wait 1");
		Assert.True(TestHost.Shown("[text] Text_SoapMessages: Usuario no registrado"));
		Assert.Null(TestHost.Find("Panel_Main"));

		TestHost.RegisterAndLogIn("cheater");
		// Only the start of the line is matched, up to the hour part, since the rest of the
		// message is not fixed; the nick cheater is expected to be refused this way and Panel_Main
		// must stay absent.
		Assert.Contains(TestHost.Lines, l => l.StartsWith("[text] Text_SoapMessages: No puedes jugar en 01h:"));
		Assert.Null(TestHost.Find("Panel_Main"));
	}
}
