// Stand-in for the Unity engine (UnityEngine): renderers, materials, textures, meshes, audio,
// particles and animation. Nothing is drawn or heard; each keeps its state, and animation states and
// audio advance with time.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[NonSerialized] Material own;
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>The renderer's own copy of its shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (own == null) { own = new Material(); if (sharedMaterial != null) own.CopyFrom(sharedMaterial, o => o); }
				return own;
			}
			set { own = value; }
		}
		internal override void CopyFrom(Object source, Func<Object, Object> map)
		{
			base.CopyFrom(source, map);
			Renderer r = (Renderer)source;
			if (r.own != null) { own = new Material(); own.CopyFrom(r.own, map); }
		}
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		/// <summary>
		/// Kept apart from the properties set by SetColor, whereas in Unity color reads and writes
		/// the _Color property.
		/// </summary>
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public int renderQueue = 2000;
		public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public void SetInt(string propertyName, int value) { properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; }
		internal override void CopyFrom(Object source, Func<Object, Object> map)
		{
			base.CopyFrom(source, map);
			Material m = (Material)source;
			foreach (KeyValuePair<string, object> p in m.properties) properties[p.Key] = p.Value;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; internal set; }
		public virtual int height { get; internal set; }
	}

	public enum TextureFormat { ARGB32 }

	/// <summary>Keeps the PNG bytes it is given; a blank texture encodes as a blank PNG of its size.</summary>
	public class Texture2D : Texture
	{
		internal byte[] png;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public bool LoadImage(byte[] data)
		{
			// Only data whose bytes 1 to 3 spell PNG loads; Unity's LoadImage also accepts JPG
			// data.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			png = (byte[])data.Clone();
			width = BigEndian(data, 16); height = BigEndian(data, 20);
			return true;
		}
		static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }

		public byte[] EncodeToPNG() { return png != null ? (byte[])png.Clone() : BlankPng(width, height); }

		static byte[] BlankPng(int w, int h)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < h; y++) z.Write(new byte[1 + w * 4], 0, 1 + w * 4);
			var file = new MemoryStream();
			file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(file, "IHDR", Be(w).Concat(Be(h)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			Chunk(file, "IDAT", raw.ToArray());
			Chunk(file, "IEND", new byte[0]);
			return file.ToArray();
		}
		static byte[] Be(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(Be(data.Length), 0, 4);
			s.Write(typed, 0, typed.Length);
			uint crc = 0xffffffff;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(Be((int)~crc), 0, 4);
		}
	}

	public class Sprite : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		/// <summary>
		/// Both are empty: no normals are computed and nothing is reordered, unlike Unity's mesh
		/// methods.
		/// </summary>
		public void RecalculateNormals() { }
		public void Optimize() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
	}

	public class TextMesh : Component
	{
		string shown = "";
		public string text { get { return shown; } set { if (value != shown) { shown = value ?? ""; EngineHost.ShowText(this, shown); } } }
	}

	public class Canvas : Behaviour { }
	public class CanvasRenderer : Component
	{
		internal float alpha = 1f;
		public void SetAlpha(float alpha) { this.alpha = alpha; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
		/// <summary>For the host: a silent clip of the given length.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		AudioClip() { }
	}

	/// <summary>Knows what it plays and until when.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>Plays whenever the source is enabled on an active object.</summary>
		public bool playOnAwake;
		[NonSerialized] float playingSince = -1f;
		public bool isPlaying
		{
			get { return playingSince >= 0f && clip != null && (loop || Time.time - playingSince < clip.length); }
		}
		/// <summary>
		/// Starts even on a disabled source or an inactive object, whereas Unity warns and does not
		/// play.
		/// </summary>
		public void Play() { playingSince = Time.time; }
		public void Stop() { playingSince = -1f; }
		/// <summary>
		/// Ignores the clip and records nothing, unlike Unity, which plays it once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool loop;
		public float duration = 1f;
		[NonSerialized] float playingSince = -1f;
		public void Play() { playingSince = Time.time; }
		/// <summary>
		/// withChildren is ignored, so children start even for false, while Unity then plays only
		/// this system.
		/// </summary>
		public void Play(bool withChildren) { Play(); foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Play(); }
		public void Stop() { playingSince = -1f; }
		public void Emit(int count) { if (playingSince < 0f) playingSince = Time.time; }
		public bool IsAlive(bool withChildren)
		{
			bool alive = playingSince >= 0f && (loop || Time.time - playingSince < duration);
			return alive || (withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false)));
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	/// <summary>Hermite between keys, clamped before the first key and after the last.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
		public int length { get { return keys.Length; } }
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			if (time >= keys[keys.Length - 1].time) return keys[keys.Length - 1].value;
			int i = 0;
			while (time > keys[i + 1].time) i++;
			Keyframe a = keys[i], b = keys[i + 1];
			float dt = b.time - a.time, s = (time - a.time) / dt;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name { get; internal set; }
		public float length { get; internal set; }
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		internal bool playing;
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		internal AnimationState Copy() { return new AnimationState { name = name, length = length, speed = speed, wrapMode = wrapMode }; }
	}

	/// <summary>Named clips of known length whose states advance with time and speed.</summary>
	public class Animation : Behaviour
	{
		internal readonly List<AnimationState> states = new List<AnimationState>();
		readonly Queue<string> queued = new Queue<string>();
		public WrapMode wrapMode;

		/// <summary>For the host: a clip of the given length, the first one being the default clip.</summary>
		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		/// <summary>Stops the others; one already playing goes on without rewinding.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState other in states) if (other != s) { other.playing = false; other.time = 0f; }
			s.playing = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// fadeLength is ignored and the switch is immediate, whereas Unity blends the clips over
		/// that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength)
		{
			if (states.Any(s => s.playing)) queued.Enqueue(name); else Play(name);
			return this[name];
		}
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0f; } queued.Clear(); }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(x => x.playing).ToList())
			{
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (mode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
				else if ((mode == WrapMode.Default || mode == WrapMode.Once) && (s.time >= s.length || s.time < 0f))
				{
					s.playing = false; s.time = 0f;
					if (queued.Count > 0) Play(queued.Dequeue());
				}
			}
		}

		internal override void CopyFrom(Object source, Func<Object, Object> map)
		{
			base.CopyFrom(source, map);
			states.AddRange(((Animation)source).states.Select(s => s.Copy()));
		}
	}
}
