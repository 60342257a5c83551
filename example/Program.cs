// The start: plays Unity's part for the game's scripts. It loads scene 0, then reads commands, one a line, from
// standard input: wait, press, axis, call, touch, leave, move, param, state, show, prefs (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Simulated seconds per frame; "wait 1" runs Math.Round(1 / 0.02) = 50 frames, each moving
	/// Time.time on by 0.02 at timeScale 1, and stops early once a script quits.
	/// </summary>
	public const float FrameTime = 0.02f;

	public static void Main()
	{
		// Scene 0 is built before the first command is read, so commands can find its objects at
		// once; reading ends at end of input or when Application.Quit has set Host.quit.
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		// Builders must be registered before Load, which looks the index up in its table; the
		// handler is attached before Load so the first scene's load is printed too.
		Scenes.Register();
		Host.SceneLoaded += index => Console.WriteLine("scene " + index);
		Host.Load(0);
	}

	public static void Run(string line)
	{
		// Splits on white space but keeps double-quoted text as one word without its quotes, so
		// call "Main Camera" Start gives call, Main Camera and Start; a first word starting with #
		// makes the line a comment.
		var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		// Too few words, unreadable numbers and unknown key names from Enum.Parse are reported as
		// unreadable lines; any other exception is not caught here.
		try
		{
			Do(words);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	static void Do(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				for (int n = (int)Math.Round(Number(w[1]) / FrameTime); n > 0 && !Host.quit; n--) Host.Frame(FrameTime);
				return;
			case "press":
				Host.Press(Enum.Parse<KeyCode>(w[1]));
				// A pressed key only becomes down when the next frame starts, so one frame is run
				// here, and GetKeyDown sees the key during that frame only.
				Host.Frame(FrameTime);
				return;
			case "axis":
				Host.SetAxis(w[1], Number(w[2]));
				return;
			case "prefs":
				foreach (var pref in Host.Prefs) Console.WriteLine(pref.Key + " = " + Format(pref.Value));
				return;
			case "call": case "touch": case "leave": case "move": case "param": case "state": case "show":
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				return;
		}
		var obj = Host.FindAny(w[1]);
		var other = w[0] == "touch" || w[0] == "leave" ? Host.FindAny(w[2]) : obj;
		if (obj == null || other == null)
		{
			Console.WriteLine("no object " + (obj == null ? w[1] : w[2]));
			return;
		}
		var animator = obj.GetComponent<Animator>();
		switch (w[0])
		{
			case "call":
				// An optional fourth word is passed as an int argument; without it the method gets
				// null.
				obj.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
				break;
			case "touch": case "leave":
				if (!Host.Touch(obj, other, w[0] == "touch")) Console.WriteLine("no contact: " + w[1] + " or " + w[2] + " has no collider on");
				break;
			case "move":
				obj.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				break;
			case "param" when animator != null:
				if (bool.TryParse(w[3], out var on)) animator.SetBool(w[2], on);
				else animator.SetFloat(w[2], Number(w[3]));
				break;
			case "state" when animator != null:
				animator.Play(w[2]);
				break;
			case "show":
				Show(obj);
				break;
			// Only param or state on an object without an Animator reach here, since every other
			// command has its own case.
			default:
				Console.WriteLine("no Animator on " + w[1]);
				break;
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Lists Behaviour.enabled, then public fields and readable, non-indexed properties declared on
	/// each component's own class, not inherited ones; a dictionary value gives one line per entry.
	/// </summary>
	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " at " + g.transform.position);
		foreach (var c in g.GetComponents<Component>())
		{
			var type = c.GetType();
			if (c is Behaviour b) Line(type, "enabled", b.enabled);
			foreach (var m in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				object value;
				if (m is FieldInfo f) value = f.GetValue(c);
				else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) value = p.GetValue(c);
				else continue;
				if (value is IDictionary d) foreach (DictionaryEntry e in d) Line(type, e.Key, e.Value);
				else Line(type, m.Name, value);
			}
		}
	}

	static void Line(Type type, object name, object value) => Console.WriteLine("  " + type.Name + "." + name + " = " + Format(value));

	/// <summary>
	/// The string case comes before IEnumerable so text is quoted instead of split into characters;
	/// destroyed Unity objects print null through their bool conversion; numbers use the invariant
	/// culture, so 1.5 keeps its dot.
	/// </summary>
	static string Format(object value) => value switch
	{
		null => "null",
		string s => "\"" + s + "\"",
		Object o => o ? o.name : "null",
		IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]",
		IConvertible n => n.ToString(CultureInfo.InvariantCulture),
		_ => value.ToString(),
	};
}
