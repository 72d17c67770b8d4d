// Stand-in for the Unity engine (UnityEngine): the player loop. It keeps the scene's objects, sends the
// messages the engine sends by name (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnGUI,
// OnDestroy, OnTrigger*, network callbacks), runs Invoke and coroutines on scaled time, advances
// animations, checks triggers, destroys at the end of the frame and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Advances the scene one frame per Frame call. FixedUpdate runs exactly once per frame here,
	/// whereas Unity runs it zero or more times per frame on its fixed timestep. OnGUI is also
	/// called once per frame, whereas Unity calls it once for each GUI event, such as layout and
	/// repaint.
	/// </summary>
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int creatingAssets, building;
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static string pendingLevel;

		class Invocation { public MonoBehaviour target; public string method; public float due; }

		internal static void Reset()
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear();
			pendingLevel = null; building = 0; creatingAssets = 0;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.isAsset && !g.destroyed).ToList(); }
		static bool Live(GameObject go) { return !go.isAsset && !go.destroyed && building == 0; }

		internal static Type FindType(string name)
		{
			if (!types.TryGetValue(name, out Type t))
			{
				t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false)).FirstOrDefault(x => x != null);
				types[name] = t ?? throw new ArgumentException("no type named " + name);
			}
			return t;
		}

		// ---- messages found by name, private and inherited too ----
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message; an exception is logged, as the engine logs it, and the frame goes on.</summary>
		internal static object Call(Object target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] actual = ps.Length == 0 ? null : ps.Select((p, i) => i < args.Length ? args[i] : null).ToArray();
			try
			{
				object result = m.Invoke(target, actual);
				// Only a Start or Awake that returns an IEnumerator becomes a coroutine here.
				// Unity states that Awake cannot be a coroutine, and it lets trigger and collision
				// messages be coroutines; here the body of such an iterator message never runs.
				if (result is IEnumerator routine && target is MonoBehaviour mb && (name == "Start" || name == "Awake")) StartCoroutine(mb, routine);
				return result;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>Sends a message to every enabled behaviour of the object (trigger and network callbacks).</summary>
		internal static void Send(GameObject go, string name, params object[] args)
		{
			foreach (Behaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && b.owner != null && b.owner.activeInHierarchy) Call(b, name, args);
		}

		// ---- creation, activation and enabling ----
		internal static void ComponentAdded(Component c)
		{
			if (c is Behaviour b && Live(c.owner) && c.owner.activeInHierarchy) Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.IsActiveAndEnabled && !b.destroyed) Enable(b);
		}

		static void Enable(Behaviour b)
		{
			if (b is AudioSource source && source.playOnAwake) source.Play();
			Call(b, "OnEnable");
		}

		static void Disable(Behaviour b)
		{
			if (b is AudioSource source) source.Stop();
			Call(b, "OnDisable");
		}

		internal static List<Behaviour> ActiveBehaviours(GameObject go)
		{
			return go.GetComponentsInChildren<Behaviour>().Where(b => b.IsActiveAndEnabled).ToList();
		}

		internal static void ActivationChanged(GameObject go, List<Behaviour> before)
		{
			if (!Live(go)) return;
			EngineHost.ShowActive(go);
			if (go.activeInHierarchy)
			{
				foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>())
					if (!before.Contains(b) && !b.destroyed)
					{
						if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
						if (b.IsActiveAndEnabled) Enable(b);
					}
			}
			else
			{
				foreach (Behaviour b in before) { Disable(b); StopCoroutines(b); }
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.owner == null || !Live(b.owner) || !b.owner.activeInHierarchy) return;
			if (b.enabled) Wake(b); else Disable(b);
		}

		/// <summary>Ends a build: every object made while building wakes as a loaded scene wakes.</summary>
		internal static void EndBuild()
		{
			if (--building > 0) return;
			foreach (GameObject go in SceneObjects())
				foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
					if (!b.awoken && go.activeInHierarchy && !b.destroyed) Wake(b);
		}

		// ---- Instantiate: a deep copy of the hierarchy; references inside it point into the copy ----
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				copy.CopyFrom(original, o => o);
				return copy;
			}
			GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject root = CopyHierarchy(source, null, map);
			Func<Object, Object> lookup = o => o != null && map.TryGetValue(o, out Object m) ? m : o;
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component src) CopyFields(src, (Component)pair.Value, lookup);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			EndBuildOf(root);
			return original is Component ? map[original] : root;
		}

		static void EndBuildOf(GameObject root)
		{
			if (--building > 0) return;
			foreach (Behaviour b in root.GetComponentsInChildren<Behaviour>())
				if (!b.awoken && !b.destroyed) Wake(b);
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			if (source.transform.GetType() != typeof(Transform)) copy.AddComponent(source.transform.GetType());
			map[source.transform] = copy.transform;
			copy.transform.CopyFrom(source.transform, o => o);
			if (parent != null) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component target, Func<Object, Object> map)
		{
			if (source is Transform) return;
			target.CopyFrom(source, map);
			for (Type t = source.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && Serializable(f.FieldType))
						f.SetValue(target, CopyValue(f.GetValue(source), map));
		}

		/// <summary>The engine's own state of a component or asset, copied field by field.</summary>
		internal static void CopyEngineFields(Object source, Object target, Func<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null; t = t.BaseType)
				if (t.Assembly == typeof(Engine).Assembly)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(target, CopyValue(f.GetValue(source), map));
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine") || t == typeof(AnimationCurve) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object value, Func<Object, Object> map)
		{
			switch (value)
			{
				case null: return null;
				case Object o: return map(o);
				case Delegate d: return d.Target is Object owner && map(owner) != owner ? Delegate.CreateDelegate(d.GetType(), map(owner), d.Method) : d;
				case string _: return value;
				case Array a:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
					return na;
				case IList l when value.GetType().IsGenericType:
					IList nl = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in l) nl.Add(CopyValue(item, map));
					return nl;
			}
			Type t = value.GetType();
			if (t.IsValueType || t == typeof(AnimationCurve)) return value;
			object copy = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsNotSerialized) f.SetValue(copy, CopyValue(f.GetValue(value), map));
			return copy;
		}

		// ---- Destroy at the end of the frame ----
		internal static void ScheduleDestroy(Object obj, float delay) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.Skip(1).ToList()) DestroyNow(c);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.transform.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				// Destroying an enabled behaviour calls only OnDestroy here, whereas Unity calls
				// OnDisable on it first.
				if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
				if (c is MonoBehaviour mb) { StopCoroutines(mb); invokes.RemoveAll(i => i.target == mb); }
				c.destroyed = true;
				c.owner.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour target, string method, float delay) { invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay }); }
		internal static void CancelInvoke(MonoBehaviour target, string method) { invokes.RemoveAll(i => i.target == target && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour target, string method) { return invokes.Any(i => i.target == target && i.method == method); }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		static void StopCoroutines(Behaviour b)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == b)) co.done = true;
			coroutines.RemoveAll(c => c.owner == b);
		}

		/// <summary>Runs a coroutine to its next wait; false when it has ended.</summary>
		static bool Advance(Coroutine co)
		{
			while (true)
			{
				object wait = co.waitingFor;
				if (wait is WaitForSeconds && Time.time < co.resumeAt) return true;
				if (wait is WWW www && !www.isDone) return true;
				if (wait is Coroutine other && !other.done) return true;
				co.waitingFor = null;
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return false; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return false; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = current;
				if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return true;
			}
		}

		// ---- one frame ----
		internal static void Frame(float step)
		{
			if (WWW.Busy || Network.Busy) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(WWW.Busy ? step : step / EngineHost.TimeScale));
			Time.Advance(step);
			Input.BeginFrame();
			Network.Poll();
			List<Behaviour> all = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
			foreach (Behaviour b in all)
				if (!b.started && b.awoken && b.IsActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			Run(all, "FixedUpdate");
			Run(all, "Update");
			foreach (Invocation inv in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Remove(inv)) continue;
				if (!inv.target.destroyed) Call(inv.target, inv.method);
			}
			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && !co.owner.destroyed && co.owner.owner.activeInHierarchy && !Advance(co)) coroutines.Remove(co);
			foreach (Animation a in all.OfType<Animation>()) if (a.IsActiveAndEnabled) a.Advance(Time.deltaTime);
			Run(all, "LateUpdate");
			// Trigger callbacks come after LateUpdate here, whereas Unity sends them in the
			// physics step that follows FixedUpdate, before Update.
			Physics.CheckTriggers();
			Run(all, "OnGUI");
			GUI.EndFrame();
			foreach (KeyValuePair<Object, float> d in pendingDestroy.Where(p => p.Value <= Time.time).ToList())
			{
				pendingDestroy.Remove(d);
				if (!d.Key.destroyed) DestroyNow(d.Key);
			}
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; EngineHost.LoadScene(level); }
		}

		static void Run(List<Behaviour> all, string message)
		{
			foreach (Behaviour b in all)
				if (b.started && b.IsActiveAndEnabled && FindMethod(b.GetType(), message) != null) Call(b, message);
		}
	}
}
