// The host's part, which the engine plays in the game: it puts the game's scripts on objects, runs
// frames, delivers the player's taps, drags and contacts, and prints what a player would see. It reads
// commands, one a line, from the file named by its argument or from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	public static void Main(string[] args)
	{
		Host host = new Host();
		using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
			for (string line; (line = input.ReadLine()) != null;)
				try { host.Do(line); }
				catch (Exception e) { Console.WriteLine("error: " + e.Message); }
	}

	public Host()
	{
		Engine.Reset();
		Engine.SceneLoaded += scene =>
		{
			if (scene == "LoadingScene") new GameObject("LoadingScene").AddComponent<LoadingScene>();
		};
	}

	public void Run(string commands)
	{
		foreach (string line in commands.Split('\n')) Do(line);
	}

	public void Do(string line)
	{
		List<string> w = Words(line);
		if (w.Count == 0 || w[0].StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim());
		bool reached = true;
		switch (w[0])
		{
			case "add": Add(Object(w[1]), w[2], w.Skip(3)); break;
			case "tag": Object(w[1]).tag = w[2]; break;
			case "parent": Object(w[1]).transform.parent = Object(w[2]).transform; break;
			case "active": Object(w[1]).SetActive(bool.Parse(w[2])); break;
			case "set": Set(Component(Object(w[1]), w[2].Split('.')[0]), w[2].Split('.')[1], w[3]); break;
			case "gm": Set(GameManager.Instance, w[1], w[2]); break;
			case "mesh":
				Mesh mesh = Object(w[1]).GetComponent<MeshFilter>().mesh;
				mesh.normals = (Vector3[])Value(typeof(Vector3[]), w[2]);
				mesh.subMeshCount = w.Count - 3;
				for (int i = 3; i < w.Count; i++) mesh.SetTriangles(w[i].Split(',').Select(int.Parse).ToArray(), i - 3);
				break;
			case "wire":
				tk2dButton button = Object(w[1]).GetComponent<tk2dButton>();
				button.targetObject = Object(w[2]);
				if (w.Count > 3) button.ActionUp = w[3];
				break;
			case "press": reached = Engine.Press(Object(w[1])); break;
			case "call": Engine.Send(Object(w[1]), w[2], w.Skip(3).ToArray()); break;
			case "click": reached = Engine.Click(Object(w[1])); break;
			case "drag": reached = Engine.Drag(Object(w[1]), new Vector3(Number(w[2]), Number(w[3]))); break;
			case "meet": reached = Engine.Contact("OnTriggerEnter", Object(w[1]), Object(w[2])); break;
			case "leave": reached = Engine.Contact("OnTriggerExit", Object(w[1]), Object(w[2])); break;
			case "hit": reached = Engine.Contact("OnCollisionEnter", Object(w[1]), Object(w[2])); break;
			case "particles": reached = Engine.Particles(Object(w[1]), Object(w[2])); break;
			case "wait": Engine.Run(Number(w[1])); break;
			case "show": Console.WriteLine(Engine.Named(w[1]) == null ? w[1] + ": none" : Show(Engine.Named(w[1]))); break;
			case "state": Console.WriteLine(State()); break;
			default: throw new ArgumentException("unknown command: " + w[0]);
		}
		if (!reached) Console.WriteLine("(not reached: an object is inactive, its collider off, or the button off)");
	}

	/// <summary>The words of a line; a name with spaces is written in double quotes.</summary>
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		foreach (char ch in line + " ")
		{
			if (ch == '"') { quoted = !quoted; word = word ?? ""; }
			else if (ch == ' ' && !quoted) { if (word != null) words.Add(word); word = null; }
			else word += ch;
		}
		return words;
	}

	/// <summary>The object of that name, active or not; a new blank one where the scene has none.</summary>
	public static GameObject Object(string name)
	{
		return Engine.Named(name) ?? new GameObject(name);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static Type TypeNamed(string name)
	{
		return new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
			.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
	}

	static Component Component(GameObject go, string type)
	{
		Component c = go.GetComponent(TypeNamed(type));
		return c ?? go.AddComponent(TypeNamed(type));
	}

	/// <summary>
	/// Puts a script on the object, as the scene would: each unset inspector field gets a blank placeholder
	/// named after the field (FIELD=N gives an array N of them; FIELD=NAME names another object). A field
	/// that holds a script stays empty unless it names an object.
	/// </summary>
	static void Add(GameObject go, string script, IEnumerable<string> settings)
	{
		Dictionary<string, string> given = settings.Select(s => s.Split('=')).ToDictionary(s => s[0], s => s[1]);
		Component c = go.AddComponent(TypeNamed(script));
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string value;
			given.TryGetValue(f.Name, out value);
			if (f.FieldType.IsArray)
			{
				int n = value == null ? 0 : int.Parse(value);
				Array items = Array.CreateInstance(f.FieldType.GetElementType(), n);
				for (int i = 0; i < n; i++) items.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + " (" + i + ")"), i);
				f.SetValue(c, items);
			}
			else if (f.GetValue(c) == null && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && (value != null || !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)))
				f.SetValue(c, Placeholder(f.FieldType, value ?? f.Name));
		}
	}

	static object Placeholder(Type type, string name)
	{
		if (type == typeof(GameObject)) return Object(name);
		if (typeof(Component).IsAssignableFrom(type)) return Component(Object(name), type.Name);
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	static void Set(object target, string member, string text)
	{
		FieldInfo f = target.GetType().GetField(member);
		PropertyInfo p = target.GetType().GetProperty(member);
		object value = Value(f != null ? f.FieldType : p.PropertyType, text);
		if (f != null) f.SetValue(target, value); else p.SetValue(target, value);
	}

	/// <summary>A value written as text: a vector or a colour as x,y,z, an array as its items between semicolons.</summary>
	static object Value(Type type, string text)
	{
		if (type.IsArray)
		{
			string[] items = text.Split(';');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) array.SetValue(Value(type.GetElementType(), items[i]), i);
			return array;
		}
		return type == typeof(Vector3) || type == typeof(Color)
			? Activator.CreateInstance(type, text.Split(',').Select(t => (object)Number(t)).ToArray())
			: Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>One line of what a player would see of the object.</summary>
	public static string Show(GameObject go)
	{
		Transform t = go.transform;
		List<string> parts = new List<string> {
			go.name + ": " + (go.activeInHierarchy ? "active" : "inactive"), "tag " + go.tag,
			"position " + t.position, "rotation " + t.eulerAngles, "scale " + t.localScale };
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is SpriteRenderer) parts.Add(string.Format("sprite {0} {1} {2}", Of(((SpriteRenderer)c).enabled), ((SpriteRenderer)c).sprite ?? (object)"(none)", ((SpriteRenderer)c).color));
			else if (c is Renderer) parts.Add(c.GetType().Name + " " + Of(((Renderer)c).enabled));
			else if (c is AudioSource) parts.Add("audio " + (((AudioSource)c).isPlaying ? "playing" : "stopped"));
			else if (c is ParticleSystem) parts.Add("particles " + (((ParticleSystem)c).isPlaying ? "playing" : "stopped"));
			else if (c is Collider) parts.Add(string.Format("{0} {1}{2}", c.GetType().Name, Of(((Collider)c).enabled), ((Collider)c).isTrigger ? " trigger" : ""));
			else if (c is MeshFilter) parts.Add(Of(((MeshFilter)c).mesh));
			else if (c is Rigidbody) parts.Add("gravity " + Of(((Rigidbody)c).useGravity));
			else if (c is UnityStandardAssets.Water.WaterPart) parts.Add(c.GetType().Name + " handed " + ((UnityStandardAssets.Water.WaterPart)c).tile + " and " + ((UnityStandardAssets.Water.WaterPart)c).tileCamera);
			else if (c is Image) parts.Add(string.Format("image {0:0.###} {1}", ((Image)c).fillAmount, ((Image)c).color));
			else if (c is Behaviour && !(c is iTween)) parts.Add(c.GetType().Name + " " + Of(((Behaviour)c).enabled));
		}
		int tweens = go.GetComponents<iTween>().Length;
		if (tweens > 0) parts.Add(tweens + " tweens running");
		return string.Join(", ", parts);
	}

	static string Of(bool enabled) { return enabled ? "on" : "off"; }

	/// <summary>A mesh's normals and the triangles of each sub-mesh.</summary>
	static string Of(Mesh mesh)
	{
		return "mesh normals " + string.Join(" ", mesh.normals) + ", triangles " + string.Join(" ", Enumerable.Range(0, mesh.subMeshCount).Select(m => string.Join(",", mesh.GetTriangles(m))));
	}

	/// <summary>The shared state, the loading screen's number and the scene loaded.</summary>
	public static string State()
	{
		return string.Join(" ", typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Select(f => f.Name + "=" + f.GetValue(GameManager.Instance)))
			+ "\nSceneNumber=" + LoadingScene.SceneNumber + " scene=" + Engine.scene;
	}
}
