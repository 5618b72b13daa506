// Stand-in for the engine's own part, which no script calls: the scene's objects, the levels that
// the host registers by name, one frame of the game loop, and a player's click, press, typing and
// pause. Messages go to private methods too; an exception in one is printed and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string level;
		public static bool quit;
		internal static string loading;
		internal static double time;
		internal static bool mouse;
		internal static Vector3 mousePosition;
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Register(string name, Action build) {
			levels[name] = build;
		}

		// PlayerPrefs are kept in this file too, and what it holds is read now.
		public static void KeepPrefs(string file) {
			PlayerPrefs.Load(file);
		}

		// A new world: no objects, prefs, time or pending work; the registered levels stay.
		public static void Reset() {
			objects.Clear();
			destroying.Clear();
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			PlayerPrefs.Load(null);
			level = loading = null;
			quit = false;
			time = 0;
		}

		// An object kept out of the scene, for Instantiate to copy.
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public static void Frame() {
			Frame(null);
		}

		// The player's input comes after Start, so a new level's listeners are wired by then.
		static void Frame(Action input) {
			Each(b => !b.awoken, b => { b.awoken = true; Send(b, "Awake"); });
			Each(b => b.awoken && !b.started, b => { b.started = true; Send(b, "Start"); });
			input?.Invoke();
			Each(b => b.started, b => Send(b, "FixedUpdate"));
			Each(b => b.started, b => Send(b, "Update"));
			foreach (var call in invokes.Where(i => i.due <= time + 1e-6).ToList()) {
				invokes.Remove(call);
				if (!call.owner.gameObject.gone)
					Send(call.owner, call.method);
			}
			foreach (var co in coroutines.ToList()) {
				bool more = false;
				if (co.owner.gameObject.gone || !Guard(() => more = co.routine.MoveNext()) || !more)
					coroutines.Remove(co);
			}
			Triggers();
			foreach (var go in destroying.ToList())
				Remove(go);
			destroying.Clear();
			if (loading != null)
				Load();
			time += Time.deltaTime;
		}

		public static void Wait(float seconds) {
			for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--)
				Frame();
		}

		// A UI Button's onClick, a Toggle's flip, or a sprite's mouse down, up and up-as-button.
		public static void Click(string name) {
			Frame(() => {
				var go = GameObject.Find(name);
				var button = go?.GetComponent<Button>();
				var toggle = go?.GetComponent<Toggle>();
				if (go == null)
					Console.WriteLine("no active object " + name);
				else if (button != null)
					Guard(() => button.onClick.Invoke());
				else if (toggle != null)
					Guard(() => toggle.onValueChanged.Invoke(toggle.isOn = !toggle.isOn));
				else
					foreach (var message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
						SendAll(go, message);
			});
		}

		public static void Type(string name, string text) {
			Frame(() => {
				var field = GameObject.Find(name)?.GetComponent<InputField>();
				if (field == null)
					Console.WriteLine("no active input field " + name);
				else
					field.text = text;
			});
		}

		// The mouse held at this screen point for one frame.
		public static void Press(float x, float y) {
			mouse = true;
			mousePosition = new Vector3(x, y, 0f);
			Frame();
			mouse = false;
		}

		// The app is paused, then resumed.
		public static void Pause() {
			Frame(() => {
				foreach (var pause in new[] { true, false })
					Each(b => true, b => Send(b, "OnApplicationPause", pause));
			});
		}

		internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

		internal static List<GameObject> Children(GameObject go) => objects.Where(o => o.transform.parent == go.transform).ToList();

		// OnDisable to the behaviours that were awake in the active part of this hierarchy.
		internal static void Disable(GameObject go) {
			foreach (var o in Hierarchy(go).Where(o => o.activeInHierarchy))
				foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
					Send(b, "OnDisable");
		}

		static List<GameObject> Hierarchy(GameObject go) => new[] { go }.Concat(Children(go).SelectMany(Hierarchy)).ToList();

		static void Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> act) {
			foreach (var b in Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (b.gameObject.activeInHierarchy && !b.gameObject.gone && due(b))
					act(b);
		}

		static void Send(Component target, string message, params object[] args) {
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : args));
		}

		static void SendAll(GameObject go, string message, params object[] args) {
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
				Send(b, message, args);
		}

		static bool Guard(Action action) {
			try {
				action();
				return true;
			} catch (Exception e) {
				Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e));
				return false;
			}
		}

		// OnTriggerEnter2D, to both sides, when a box comes to overlap a trigger's box.
		static void Triggers() {
			var boxes = Active().SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			foreach (var trigger in boxes.Where(b => b.isTrigger))
				foreach (var other in boxes.Where(b => b.gameObject != trigger.gameObject && b.Overlaps(trigger))) {
					if (!touching.Contains((trigger, other))) {
						SendAll(trigger.gameObject, "OnTriggerEnter2D", other);
						SendAll(other.gameObject, "OnTriggerEnter2D", trigger);
					}
					now.Add((trigger, other));
				}
			touching = now;
		}

		static void Remove(GameObject go) {
			if (go.gone)
				return;
			Disable(go);
			foreach (var o in Hierarchy(go)) {
				o.gone = true;
				objects.Remove(o);
			}
		}

		// Objects not kept by DontDestroyOnLoad are disabled and removed, then the level is built.
		static void Load() {
			string name = loading;
			loading = null;
			if (!levels.TryGetValue(name, out var build)) {
				Console.WriteLine("unknown level: " + name);
				return;
			}
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				Remove(go);
			level = name;
			Console.WriteLine("level: " + name);
			build();
		}
	}
}
