// Stand-in for the Unity host's own side, the player loop: it runs frames (Awake, Start, Update, invokes,
// coroutines, destroys, scene loads), registers and loads scenes, presses keys, sets axes, reports contacts and
// finds any object by name or path. The example program and the tests play Unity's part through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public float due, rate;
			public int frame;
		}

		internal static int frame;
		internal static float frameLength;
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static (int index, AsyncOperation op)? load;
		public static bool quit;
		public static List<string> errors = new List<string>();
		public static event Action<int> SceneLoaded;

		public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.data;
		public static IReadOnlyList<GameObject> Objects => GameObject.all;
		public static void Register(int index, Action build) => builders[index] = build;
		public static void Press(KeyCode key) => pressed.Add(key);
		public static void SetAxis(string name, float value) => axes[name] = value;

		internal static AsyncOperation RequestLoad(int index)
		{
			var op = new AsyncOperation();
			load = (index, op);
			return op;
		}

		public static void Load(int index)
		{
			foreach (var g in GameObject.all.ToList()) if (!g.destroyed && !g.transform.root.gameObject.keep) Kill(g);
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
			builders[index]();
			SceneLoaded?.Invoke(index);
		}

		public static void Frame(float seconds)
		{
			frame++;
			(keysDown, pressed) = (pressed, keysDown);
			pressed.Clear();
			frameLength = seconds;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<Behaviour> Live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
			var live = Live();
			// A script that another's Start shows or enables starts in this frame too, before any Update.
			for (; live.Any(c => c.enabled && !c.started); live = Live())
				foreach (var c in live.Where(c => c.enabled && !c.started && c.gameObject.activeInHierarchy))
				{
					Awake(c);
					c.started = true;
					Call(c, "Start");
				}
			foreach (var c in live.Where(c => c && c.started && c.enabled && c.gameObject.activeInHierarchy))
			{
				// FixedUpdate runs once per frame, just before Update, unlike Unity, which runs it
				// on its own fixed timestep, zero or more times a frame.
				Call(c, "FixedUpdate");
				Call(c, "Update");
			}
			foreach (var t in invokes.ToList())
			{
				if (!t.target) invokes.Remove(t);
				else if (t.frame >= frame || Time.time < t.due) continue;
				else if (t.routine != null) Step(t);
				else
				{
					if (t.rate > 0f) t.due += t.rate;
					else invokes.Remove(t);
					Call(t.target, t.method);
				}
			}
			foreach (var d in destroys.ToList().Where(d => d.due <= Time.time))
			{
				destroys.Remove(d);
				if (d.obj) Kill(d.obj);
			}
			if (load is var (index, op))
			{
				load = null;
				Load(index);
				op.isDone = true;
				op.progress = 1f;
			}
		}

		internal static void Step(Timer t)
		{
			t.frame = frame;
			bool more;
			try { more = t.routine.MoveNext(); }
			catch (Exception e) { Error(e); more = false; }
			if (!more) invokes.Remove(t);
			else t.due = Time.time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0f);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static bool Call(Component c, string name, object arg = null)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m)) methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Error(e.InnerException); }
			return true;
		}

		static void Error(Exception e)
		{
			errors.Add(e.ToString());
			Debug.Log(e);
		}

		static void Kill(Object o)
		{
			// No OnDestroy or OnDisable is called on destroyed scripts, unlike Unity.
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)o;
			foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
			foreach (var part in g.components) part.destroyed = true;
			g.transform.parent?.children.Remove(g.transform);
			GameObject.all.Remove(g);
		}

		// A physics contact between two objects' colliders: false when either has none, or it is off.
		public static bool Touch(GameObject a, GameObject b, bool enter)
		{
			var ca = a.GetComponent<Collider>();
			var cb = b.GetComponent<Collider>();
			if (!ca || !cb || !ca.enabled || !cb.enabled) return false;
			var trigger = enter ? "OnTriggerEnter" : "OnTriggerExit";
			// Trigger and collision messages are both sent whatever the colliders are, unlike
			// Unity, where trigger colliders get only trigger messages and solid ones only
			// collision messages; leaving sends no OnCollisionExit.
			a.SendMessage(trigger, cb, SendMessageOptions.DontRequireReceiver);
			b.SendMessage(trigger, ca, SendMessageOptions.DontRequireReceiver);
			if (!enter) return true;
			a.SendMessage("OnCollisionEnter", new Collision(cb), SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnCollisionEnter", new Collision(ca), SendMessageOptions.DontRequireReceiver);
			return true;
		}

		// Any object by name or path (first name anywhere, then child names), active ones before inactive ones.
		public static GameObject FindAny(string nameOrPath)
		{
			var parts = nameOrPath.Split('/', 2);
			return GameObject.all.Where(g => g.name == parts[0])
				.Select(g => parts.Length == 1 ? g : g.transform.Find(parts[1])?.gameObject)
				.Where(g => g != null).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		}

		public static void Reset()
		{
			foreach (var g in GameObject.all.ToList()) if (!g.destroyed) Kill(g);
			invokes.Clear();
			destroys.Clear();
			pressed.Clear();
			keysDown.Clear();
			axes.Clear();
			PlayerPrefs.data.Clear();
			errors.Clear();
			load = null;
			quit = false;
			SceneLoaded = null;
			frame = 0;
			Time.timeScale = 1f;
			Time.time = Time.timeSinceLevelLoad = frameLength = 0f;
			Application.loadedLevel = 0;
			AudioListener.volume = 1f;
			Random.seed = new System.Random(1);
			AdStandIn.Reset();
			FlyBehaviour.isFlyButton = false;
		}
	}
}
