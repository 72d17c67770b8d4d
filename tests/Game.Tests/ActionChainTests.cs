using UnityEngine;
using Xunit;

public class ActionChainTests
{
	[Fact]
	public void DelayActionStartsItsSuccessorOnlyAfterItsDelay()
	{
		TestHost.Start();
		SetLanguage setLanguage = null;
		EngineHost.Build(() =>
		{
			GameObject chain = new GameObject("chain");
			DelayAction delay = chain.AddComponent<DelayAction>();
			delay.delay = 1f;
			setLanguage = chain.AddComponent<SetLanguage>();
			setLanguage.language_index = 1;
			delay.ActionsToActivate = new PC_Action[] { setLanguage };
			chain.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { delay };
		});
		app_configuration.language = 0;

		EngineHost.Run(0.5f);
		Assert.Equal(0, app_configuration.language);

		EngineHost.Run(0.7f);
		Assert.Equal(1, app_configuration.language);
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
	}
}
