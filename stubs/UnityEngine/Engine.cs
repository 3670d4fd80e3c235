// Stand-in for the Unity engine's player loop (not the engine itself): the scene of live objects, the
// frame loop, coroutines, Invoke, the messages the engine sends, scene loads and the player's input.
// The host (example/ or a test) drives it; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Coroutine> invokes = new List<Coroutine>();
		static object pendingScene;

		public static double time { get; private set; }
		static int frameCount;
		public static string scene { get; private set; } = "";

		/// <summary>Called with the scene's name or build index once a scene has been loaded.</summary>
		public static event Action<string> SceneLoaded;

		/// <summary>Any object of that name, active or not; null where there is none.</summary>
		public static GameObject Named(string name) { return objects.FirstOrDefault(o => o.name == name); }

		/// <summary>Empties the world, kept objects included, as a new run of the player would.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyAll();
			coroutines.Clear();
			invokes.Clear();
			pendingScene = null;
			time = 0;
			frameCount = 0;
			scene = "";
			SceneLoaded = null;
			Input.mousePosition = Vector3.zero;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
		}

		public static void Frame()
		{
			time += FrameTime;
			frameCount++;
			foreach (MonoBehaviour s in Live())
				if (!s.started) { s.started = true; Run(s, "Start"); }
			foreach (MonoBehaviour s in Live()) if (s.started) Call(s, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.frame < frameCount && time >= c.resumeAt - 1e-4) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour s in Live()) if (s.started) Call(s, "LateUpdate");
			Camera.current = Camera.main;
			foreach (MonoBehaviour s in Live()) Call(s, "OnWillRenderObject");
			Camera.current = null;
			foreach (Coroutine c in invokes.ToArray())
				if (time >= c.resumeAt - 1e-4) { invokes.Remove(c); if (!c.owner.destroyed) Call(c.owner, c.name); }
			LoadPending();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>())
				.Where(s => s.enabled && !s.destroyed && s.gameObject.activeInHierarchy).ToArray();
		}

		/// <summary>Calls a method by name on a script, private ones included; null where it has none or was destroyed earlier in the frame.</summary>
		internal static object Call(MonoBehaviour s, string method, params object[] args)
		{
			if (s.destroyed) return null;
			MethodInfo m = null;
			for (Type t = s.GetType(); m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) return null;
			object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
			try { return m.Invoke(s, values); }
			catch (TargetInvocationException e) { Fault(e.InnerException); return null; }
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.Parse(type, value.ToString());
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>Sends a message to every script on the object; one that returns IEnumerator runs as a coroutine.</summary>
		public static void Send(GameObject go, string method, params object[] args)
		{
			foreach (MonoBehaviour s in go.GetComponents<MonoBehaviour>()) if (!s.destroyed) Run(s, method, args);
			LoadPending();
		}

		/// <summary>Calls a method by name; one that returns IEnumerator runs as a coroutine.</summary>
		static void Run(MonoBehaviour s, string method, params object[] args)
		{
			IEnumerator routine = Call(s, method, args) as IEnumerator;
			if (routine != null) Start(s, method, routine);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour s in go.GetComponents<MonoBehaviour>())
				if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static Coroutine Start(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, routine = routine };
			if (routine == null || !owner.gameObject.activeInHierarchy) return c;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>As the engine does, a script's exception is printed and the frame goes on.</summary>
		static void Fault(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}

		static void Step(Coroutine c)
		{
			c.frame = frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Fault(e); more = false; }
			if (!more) { c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = time + (wait != null ? wait.seconds : 0);
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines) if (c.owner == owner && c.name == name) c.done = true;
		}

		internal static void StopCoroutines(GameObject go)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner.gameObject == go || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void Forget(Component c)
		{
			foreach (Coroutine r in coroutines) if (r.owner == c) r.done = true;
			invokes.RemoveAll(r => r.owner == c);
		}

		internal static void Later(MonoBehaviour owner, string name, float delay)
		{
			invokes.Add(new Coroutine { owner = owner, name = name, resumeAt = time + delay });
		}

		internal static void Load(object scene) { pendingScene = scene; }

		/// <summary>A scene load ends the scene once the current call returns: all but the kept objects go.</summary>
		static void LoadPending()
		{
			if (pendingScene == null) return;
			scene = pendingScene.ToString();
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept) go.DestroyAll();
			Console.WriteLine("scene loaded: " + scene);
			if (SceneLoaded != null) SceneLoaded(scene);
		}

		/// <summary>The collider that lets the object be touched: none while it is inactive or has no enabled collider.</summary>
		static Collider Touchable(GameObject go)
		{
			return go == null || !go.activeInHierarchy ? null : go.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
		}

		/// <summary>Two objects meeting: each gets the message, as the physics would send it, while both can touch.</summary>
		public static bool Contact(string message, GameObject a, GameObject b)
		{
			Collider ca = Touchable(a), cb = Touchable(b);
			if (ca == null || cb == null) return false;
			bool collision = message == "OnCollisionEnter";
			Send(a, message, collision ? new Collision(b) : (object)cb);
			Send(b, message, collision ? new Collision(a) : (object)ca);
			return true;
		}

		/// <summary>The particles of emitter hitting target: both are told of the other.</summary>
		public static bool Particles(GameObject emitter, GameObject target)
		{
			if (emitter == null || !emitter.activeInHierarchy || Touchable(target) == null) return false;
			Send(emitter, "OnParticleCollision", target);
			Send(target, "OnParticleCollision", emitter);
			return true;
		}

		/// <summary>A tap on the object's collider.</summary>
		public static bool Click(GameObject go)
		{
			if (Touchable(go) == null) return false;
			Send(go, "OnMouseDown");
			return true;
		}

		/// <summary>The pointer pressed on the object and moved to a point of the world.</summary>
		public static bool Drag(GameObject go, Vector3 to)
		{
			if (Touchable(go) == null) return false;
			Vector3 from = go.transform.position;
			Input.mousePosition = Camera.main.WorldToScreenPoint(from);
			Send(go, "OnMouseDown");
			for (int i = 1; i <= 10; i++)
			{
				Input.mousePosition = Camera.main.WorldToScreenPoint(from + (to - from) * (i / 10f));
				Send(go, "OnMouseDrag");
			}
			Send(go, "OnMouseUp");
			return true;
		}

		/// <summary>A tap on a tk2dButton: its target gets the ActionUp message, unless the button is off.</summary>
		public static bool Press(GameObject go)
		{
			tk2dButton button = go == null ? null : go.GetComponent<tk2dButton>();
			if (button == null || !button.enabled || !go.activeInHierarchy || button.targetObject == null) return false;
			Send(button.targetObject, button.ActionUp);
			return true;
		}
	}
}
