// The example host: plays Unity's part for the game's scripts over the engine stand-in. It lays out
// the scenes (Escenas), runs frames and takes a player's actions as typed commands, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture makes float.Parse in wait and tilt, and Call's conversions, read a dot
		// as the decimal mark on any system.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		foreach (var arg in args)
		{
			// Any argument other than --offline is passed to PlayerPrefs.UseFile.
			if (arg == "--offline") GoogleGamesBinding.Offline = true;
			else PlayerPrefs.UseFile(arg);
		}
		Escenas.Preparar();
		Application.LoadLevel(Escenas.MenuPrincipal);
		// One frame runs before the first command, so the first command sees a menu that has
		// already run a frame.
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without echo.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// A failing command prints an error and the loop moves on; reflection wraps exceptions
			// thrown by a called method, so the inner message is shown.
			try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message); }
		}
		// As Unity does when the application quits.
		PlayerPrefs.Save();
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				// Seconds become whole frames, e.g. with a step of 0.02 s, wait 0.5 runs 25
				// frames; the count stops early if a quit is requested.
				for (int i = (int)Math.Round(float.Parse(w[1]) / Engine.Step); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
				break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(w[1], true)); break;
			case "call": Call(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
			case "touch": Engine.Touch(Find(w[1]), Find(w[2])); break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0); break;
			case "show":
				// Every object bearing exactly that name is shown; only when none does is it
				// looked up as a path by Find.
				var same = Engine.Objects.Where(o => o.name == w[1]).ToList();
				foreach (var go in same.Count > 0 ? same : new List<GameObject> { Find(w[1]) }) Show(go);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value);
				break;
			default: Console.WriteLine("commands: wait SECONDS | key NAME | call OBJECT METHOD [ARG...] | touch A B | tilt X | show OBJECT | prefs"); break;
		}
	}

	/// <summary>An object by name, or by a path of names such as Caramelo1/Caramelo(Clone).</summary>
	static GameObject Find(string path)
	{
		// Each name after the first is sought among all descendants of the object found so far,
		// not only its direct children, and the first match wins.
		var names = path.Split('/');
		var go = Engine.Find(names[0]);
		foreach (var name in names.Skip(1))
			go = go?.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(c => c.name == name);
		if (go == null) throw new ArgumentException("no object " + path);
		return go;
	}

	/// <summary>What a button, a slider or an animation event would call: a public method of one of the object's components.</summary>
	static void Call(GameObject go, string method, string[] args)
	{
		// The first component, in GetComponents order, with a public instance method of that name
		// and argument count is invoked; each text argument becomes an enum by case-insensitive
		// name or else is converted with Convert.ChangeType.
		foreach (var c in go.GetComponents<Component>())
		{
			var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) continue;
			var values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum
				? Enum.Parse(p.ParameterType, args[i], true)
				: Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			var result = m.Invoke(c, values);
			if (m.ReturnType != typeof(void)) Console.WriteLine("-> " + result);
			return;
		}
		throw new ArgumentException("no public " + method + " with " + args.Length + " arguments on " + go.name);
	}

	static void Show(GameObject go)
	{
		// Only direct children are listed, though GetComponentsInChildren returns every
		// descendant.
		var children = go.GetComponentsInChildren<Transform>().Where(t => t.parent == go.transform).Select(t => t.name);
		Console.WriteLine(go.name + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " forward=" + go.transform.forward
			+ " tag=" + go.tag + " children=[" + string.Join(", ", children) + "]");
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Members declared on Component or Object are left out, as are indexers.
			var values = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(Component))
				.Select(f => f.Name + "=" + Text(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
					.Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + "=" + Text(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
			if (c is AudioSource) Console.WriteLine("  AudioListener: volume=" + AudioListener.volume + ", pause=" + AudioListener.pause);
		}
	}

	static string Text(object v)
	{
		// A Unity object prints its name, or null when it tests false; dictionaries print as key:
		// value pairs and other collections, strings aside, element by element.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + d[k])) + "}";
		if (v is IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]";
		return v == null ? "null" : v.ToString();
	}
}
