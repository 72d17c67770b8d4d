/*
 * Builds chains of PC_Action components inside EngineHost.Build, then advances them with
 * EngineHost.Run. Each check goes through the global language and sound state that the chain's
 * steps change. Each test calls TestHost.Start, builds its chain, and sets the app_configuration
 * fields after the build and before running. That way the assertions see only what the chain
 * itself does. A second class covers a scale tween driven by TweenerFloat, and a click wait that
 * reacts only to its own colliders.
 */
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
			// With a one-second delay, 0.5 s of running must leave the language at 0. A further
			// 0.7 s, making 1.2 s in all, must have let the delay start its successor.
			delay.delay = 1f;
			setLanguage = chain.AddComponent<SetLanguage>();
			setLanguage.language_index = 1;
			delay.ActionsToActivate = new PC_Action[] { setLanguage };
			// StartActions launches only the delay. SetLanguage runs solely as the delay's
			// successor.
			chain.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { delay };
		});
		// Set after the build, so whatever earlier tests left behind, the language starts at 0.
		// The chain moves only inside EngineHost.Run.
		app_configuration.language = 0;

		EngineHost.Run(0.5f);
		Assert.Equal(0, app_configuration.language);

		EngineHost.Run(0.7f);
		Assert.Equal(1, app_configuration.language);
		// The test also expects SetLanguage to store its index under the "language" PlayerPrefs
		// key.
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
	}

	[Fact]
	public void AFinishedActionStaysFinishedForASynchLaterAndStartsItsSuccessorsOnce()
	{
		TestHost.Start();
		EngineHost.Build(() =>
		{
			GameObject chain = new GameObject("chain");
			SetLanguage first = chain.AddComponent<SetLanguage>();
			first.language_index = 1;
			SetTransparencyCanvas fade = chain.AddComponent<SetTransparencyCanvas>();
			fade.rends = new CanvasRenderer[0];
			// The empty renderer list gives the fade nothing to change. The test still expects its
			// successor NextMusicState to run, turning sound from on to mute.
			fade.ActionsToActivate = new PC_Action[] { chain.AddComponent<NextMusicState>() };
			DelayAction delay = chain.AddComponent<DelayAction>();
			delay.delay = 1f;
			SynchActions synch = chain.AddComponent<SynchActions>();
			// The synch waits on first, which finished right at the start. The synch is reached a
			// second later through the delay, so it must still see first as finished and start
			// second. The language therefore ends at 2.
			synch.ActionsToSynch = new PC_Action[] { first };
			SetLanguage second = chain.AddComponent<SetLanguage>();
			second.language_index = 2;
			delay.ActionsToActivate = new PC_Action[] { synch };
			synch.ActionsToActivate = new PC_Action[] { second };
			chain.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { first, fade, delay };
		});
		app_configuration.language = 0;
		app_configuration.sound_status = Type_Sound_Status.on;

		// 1.5 s covers the one-second delay plus the synch and its successor.
		EngineHost.Run(1.5f);
		Assert.Equal(2, app_configuration.language);
		Assert.Equal(Type_Sound_Status.mute, app_configuration.sound_status);
	}

	[Fact]
	public void RotationTweensTurnTheAxesTheyName()
	{
		TestHost.Start();
		Transform start = new GameObject("start").transform, end = new GameObject("end").transform, turned = new GameObject("turned").transform;
		end.eulerAngles = new Vector3(10f, 20f, 30f);
		TweenRotationXZ xz = turned.gameObject.AddComponent<TweenRotationXZ>();
		xz.transform_to_rotate = turned; xz.start = start; xz.end = end;
		// Vector2.one drives both named axes fully to end's angles, so z must read end's 30
		// degrees.
		xz.UpdateField(Vector2.one);
		Assert.Equal(30f, turned.eulerAngles.z, 2);
		TweenRotationYZ yz = turned.gameObject.AddComponent<TweenRotationYZ>();
		yz.transform_to_rotate = turned; yz.start = start; yz.end = end;
		turned.eulerAngles = Vector3.zero;
		yz.UpdateField(Vector2.one);
		// YZ leaves x at 0 and takes y and z from end, giving (0, 20, 30).
		Assert.Equal(new Vector3(0f, 20f, 30f), turned.eulerAngles, new Near());
		turned.eulerAngles = Vector3.zero;
		// With the single-float overload at 1, the test expects both y and z to take end's y angle
		// of 20, giving (0, 20, 20).
		yz.UpdateField(1f);
		Assert.Equal(new Vector3(0f, 20f, 20f), turned.eulerAngles, new Near());
	}

	/// <summary>
	/// Compares vectors within 0.01, because Euler angles read back from a Transform carry float
	/// error.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }
		/// <summary>
		/// Equality here is a tolerance test, so only a constant hash keeps vectors that count as
		/// equal in the same bucket.
		/// </summary>
		public int GetHashCode(Vector3 v) { return 0; }
	}
}

public class TweenAndClickTests
{
	[Fact]
	public void TweenReachesItsEndValuesAndStartsItsSuccessorOnce()
	{
		TestHost.Start();
		GameObject box = null;
		EngineHost.Build(() =>
		{
			box = new GameObject("box");
			TweenScale scale = box.AddComponent<TweenScale>();
			scale.transform_to_scale = box.transform;
			scale.initial_scale = Vector3.one;
			scale.final_scale = new Vector3(3f, 2f, 1f);
			TweenerFloat tween = box.AddComponent<TweenerFloat>();
			// A linear 0-to-1 curve over one second puts x near 2 at half time: 1 + 0.5 × (3 − 1).
			// The 1.5–2.5 range allows for frame steps.
			tween.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			tween.seconds_to_complete = 1f;
			tween.parameters_to_update = new PC_MustUpdateField[] { scale };
			tween.ActionsToActivate = new PC_Action[] { box.AddComponent<NextMusicState>() };
			box.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { tween };
		});
		app_configuration.sound_status = Type_Sound_Status.on;

		EngineHost.Run(0.5f);
		Assert.InRange(box.transform.localScale.x, 1.5f, 2.5f);
		// Mid-tween the successor has not run yet, so sound is still on.
		Assert.Equal(Type_Sound_Status.on, app_configuration.sound_status);

		EngineHost.Run(1f);
		// After 1.5 s in all, the scale must equal the final value exactly, and the mute shows the
		// successor has run.
		Assert.Equal(new Vector3(3f, 2f, 1f), box.transform.localScale);
		Assert.Equal(Type_Sound_Status.mute, app_configuration.sound_status);
	}

	[Fact]
	public void ClickWaitIgnoresOtherCollidersAndContinuesOnItsOwn()
	{
		TestHost.Start();
		BoxCollider own = null, other = null;
		EngineHost.Build(() =>
		{
			// The MainCamera tag lets Camera.main find this camera for Host.ScreenPoint. At z −10
			// it has both colliders, at z 0, in front of it.
			GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.transform.position = new Vector3(0f, 0f, -10f);
			GameObject input = new GameObject("input");
			input.AddComponent<SceneEventListenersLoader>();
			input.AddComponent<MouseControl>().clickable_layer = -1;
			own = new GameObject("own").AddComponent<BoxCollider>();
			own.transform.position = new Vector3(-3f, 0f, 0f);
			other = new GameObject("other").AddComponent<BoxCollider>();
			other.transform.position = new Vector3(3f, 0f, 0f);
			WaitForClickEvent wait = input.AddComponent<WaitForClickEvent>();
			wait.colliders = new Collider[] { own };
			SetLanguage setLanguage = input.AddComponent<SetLanguage>();
			setLanguage.language_index = 1;
			wait.ActionsToActivate = new PC_Action[] { setLanguage };
			input.AddComponent<StartActions>().ActionsToActivate = new PC_Action[] { wait };
		});
		app_configuration.language = 0;
		// Running 0.2 s lets StartActions start the wait before any tap arrives.
		EngineHost.Run(0.2f);

		Vector2 at = Host.ScreenPoint(Camera.main, other.transform.position);
		TestHost.Input("tap " + at.x + " " + at.y);
		// A tap on a collider outside the wait's list must not continue the chain.
		Assert.Equal(0, app_configuration.language);

		at = Host.ScreenPoint(Camera.main, own.transform.position);
		TestHost.Input("tap " + at.x + " " + at.y);
		Assert.Equal(1, app_configuration.language);
		// Once the wait has continued, it is expected to have disabled its own collider.
		Assert.False(own.enabled);
	}
}
