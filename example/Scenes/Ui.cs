// The host's helpers for building scene objects: UI panels, texts, buttons, fields and toggles with
// RectTransforms, plain objects, cameras, audio and blank art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Ui
{
	/// <summary>A UI object (with a RectTransform) under parent.</summary>
	public static GameObject Panel(Transform parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	public static Canvas Canvas(string name, bool active = true)
	{
		Canvas canvas = Panel(null, name).AddComponent<UnityEngine.Canvas>();
		canvas.gameObject.SetActive(active);
		return canvas;
	}

	public static Text Text(Transform parent, string name, string text = "", bool active = true)
	{
		Text t = Panel(parent, name).AddComponent<Text>();
		t.text = text;
		t.gameObject.SetActive(active);
		return t;
	}

	public static Text[] Texts(Transform parent, string prefix, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) texts[i] = Text(parent, count == 1 ? prefix : prefix + i);
		return texts;
	}

	public static Button Button(Transform parent, string name, Action onClick)
	{
		Button b = Panel(parent, name).AddComponent<Button>();
		if (onClick != null) b.onClick.AddListener(Listener(onClick));
		return b;
	}

	/// <summary>
	/// A method of a component is wired as the inspector wires it (target and method), so that a copy
	/// of a prefab calls its own copy of the component.
	/// </summary>
	static UnityEngine.Events.UnityAction Listener(Action onClick)
	{
		if (onClick.Target is UnityEngine.Object)
			return (UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), onClick.Target, onClick.Method);
		return () => onClick();
	}

	public static InputField Input(Transform parent, string name)
	{
		return Panel(parent, name).AddComponent<InputField>();
	}

	public static Toggle Toggle(Transform parent, string name, Action<bool> onChange)
	{
		Toggle t = Panel(parent, name).AddComponent<Toggle>();
		t.onValueChanged.AddListener(v => onChange(v));
		return t;
	}

	/// <summary>Hides one object and shows another, as the menu's navigation buttons do.</summary>
	public static Action Go(GameObject from, GameObject to)
	{
		return () => { from.SetActive(false); to.SetActive(true); };
	}

	public static GameObject Object(Transform parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	public static Camera MainCamera(Vector3 position, Vector3 lookAt)
	{
		GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.position = position;
		go.transform.LookAt(lookAt);
		return go.AddComponent<Camera>();
	}

	public static AudioClip Clip(string name, float seconds = 0.5f) { return new AudioClip(name, seconds); }

	public static AudioSource Audio(Transform parent, string name, string tag = "Untagged")
	{
		GameObject go = Object(parent, name, Vector3.zero);
		go.tag = tag;
		return go.AddComponent<AudioSource>();
	}

	/// <summary>The sources AudioHandler plays through: music, voice and a pool of effects.</summary>
	public static AudioHandlerLoader AudioHandlerLoader(Transform parent, AudioSource music)
	{
		AudioHandlerLoader loader = Object(parent, "AudioHandler", Vector3.zero).AddComponent<AudioHandlerLoader>();
		loader.Music = music;
		loader.Voice = Audio(loader.transform, "Voice");
		loader.FXs = new[] { Audio(loader.transform, "FX0"), Audio(loader.transform, "FX1"), Audio(loader.transform, "FX2") };
		return loader;
	}

	/// <summary>A blank sprite, as placeholder art.</summary>
	public static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
		return sprites;
	}

	public static T[] Repeat<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}
}
