// The host's scene builders: each makes the objects, inspector values and prefabs that a scene's
// scripts look up or are wired to. Art is a blank placeholder.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Registers every scene under the name Application.LoadLevel gets.</summary>
	public static void Register()
	{
		RegisterCharacters();
		RegisterKeepers();
		RegisterSuperShots();
		RegisterSkillBalls();
		EngineHost.RegisterScene("GAME_FREEKICK", BuildFreeKick);
		EngineHost.RegisterScene("GAME_GOALKEEPER", BuildGoalkeeper);
		EngineHost.RegisterScene("GAME_POWERSHOOTER", BuildPowerShooter);
		EngineHost.RegisterScene("GAME_SHARPSHOOTER", BuildSharpShooter);
		EngineHost.RegisterScene("GAME_SKILL", BuildSkill);
		EngineHost.RegisterScene("GAME_VELOCITY", BuildVelocity);
		EngineHost.RegisterScene("MainGame", BuildMainGame);
		EngineHost.RegisterScene("main", BuildMain);
		// CollectionAR, ScoreHandler.Quit and back_action go back to the menu under this name, after
		// setting the menu InitGUI is to open: it is the same menu scene.
		EngineHost.RegisterScene("main_menu", BuildMain);
	}
}
