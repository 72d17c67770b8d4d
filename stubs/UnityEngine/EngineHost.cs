// Stand-in for the Unity engine (UnityEngine): the host's handle on the engine. The example and the tests
// register scenes and resources, load a scene, feed input and step fixed frames through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> errors = new List<string>();
		public static float FrameStep = 1f / 60f;
		/// <summary>Where Debug.Log lines and shown texts go.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static IReadOnlyList<string> Errors { get { return errors; } }
		public static bool QuitRequested { get { return Application.quitRequested; } }

		/// <summary>Clears the engine: no scene, no objects, time and input back to zero.</summary>
		public static void Reset(string dataPath)
		{
			Network.Reset();
			foreach (GameObject go in Engine.objects.ToList()) go.destroyed = true;
			Engine.Reset(); Time.Reset(); Input.Reset(); GUI.Reset(); Physics.Reset();
			Resources.assets.Clear(); scenes.Clear(); errors.Clear(); Application.logCallbacks.Clear();
			Application.loadedLevelName = ""; Application.quitRequested = false;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Reload();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetLanguage(SystemLanguage language) { Application.systemLanguage = language; }
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		/// <summary>Objects made inside build are not live until it ends; then they wake as a loaded scene wakes.</summary>
		public static void Build(Action build)
		{
			Engine.building++;
			try { build(); } finally { Engine.EndBuild(); }
		}

		/// <summary>Makes a prefab: an object that is never in the scene, only copied by Instantiate.</summary>
		public static GameObject Prefab(string name, Action<GameObject> setup)
		{
			Engine.creatingAssets++;
			Engine.building++;
			try { GameObject go = new GameObject(name); setup(go); return go; }
			finally { Engine.creatingAssets--; Engine.building--; }
		}

		public static void AddResource(string path, Object asset) { Resources.assets[path] = asset; }

		/// <summary>Replaces the scene: the old objects go, the builder registered under name makes the new ones.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in Engine.SceneObjects().Where(g => g.transform.parent == null)) Engine.DestroyNow(go);
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Output("[scene] " + name);
			Application.loadedLevelName = name;
			Build(build);
		}

		public static void Frame() { Engine.Frame(FrameStep); }
		/// <summary>While a request is in progress, frames are paced to real time; while online, to real time times this.</summary>
		public static float TimeScale = 1f;
		/// <summary>Hosting, joining or connected: the game runs on without input.</summary>
		public static bool Online { get { return Network.Busy; } }
		public static void Run(float seconds) { for (float t = 0f; t < seconds - 1e-4f; t += FrameStep) Frame(); }

		// ---- input: each pointer step takes one frame ----
		public static void PointerDown(Vector2 at) { Input.pointerSteps.Enqueue(new Input.PointerStep { position = at, button = 1 }); }
		public static void PointerMove(Vector2 at) { Input.pointerSteps.Enqueue(new Input.PointerStep { position = at, button = 0 }); }
		public static void PointerUp(Vector2 at) { Input.pointerSteps.Enqueue(new Input.PointerStep { position = at, button = -1 }); }
		public static bool InputPending { get { return Input.pointerSteps.Count > 0 || Input.keyQueue.Count > 0; } }
		public static void Key(KeyCode key) { Input.keyQueue.Enqueue(key); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		/// <summary>Clicks the OnGUI button with that caption, if the last frame drew one.</summary>
		public static bool PressGuiButton(string caption)
		{
			if (!GUI.buttonsLastFrame.Contains(caption)) return false;
			GUI.pressed.Add(caption);
			return true;
		}

		/// <summary>Active scene objects with that name.</summary>
		public static IEnumerable<GameObject> FindAll(string name)
		{
			return Engine.SceneObjects().Where(g => g.name == name && g.activeInHierarchy);
		}
		public static IEnumerable<GameObject> SceneObjects { get { return Engine.SceneObjects(); } }

		/// <summary>The world centre of a collider, for the host to aim a tap at it.</summary>
		public static Vector3 ColliderCenter(Collider collider) { return collider.WorldCenter; }

		/// <summary>Sends a message by name to the object's behaviours, as the engine sends its own.</summary>
		public static void SendMessage(GameObject target, string message, params object[] args) { Engine.Send(target, message, args); }

		/// <summary>A UI object shown or hidden; once shown, the texts it shows.</summary>
		internal static void ShowActive(GameObject go)
		{
			if (!(go.transform is RectTransform)) return;
			Output((go.activeSelf ? "[show] " : "[hide] ") + go.name);
			if (go.activeInHierarchy)
				foreach (UI.Text text in go.GetComponentsInChildren<UI.Text>())
					if (text.text != "") Output("[text] " + text.gameObject.name + ": " + text.text);
		}

		internal static void ShowText(Component shown, string text)
		{
			GameObject go = shown.gameObject;
			if (go != null && !go.isAsset && Engine.building == 0 && go.activeInHierarchy) Output("[text] " + go.name + ": " + text);
		}
	}
}
