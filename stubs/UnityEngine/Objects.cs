// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
// MonoBehaviour), written from what src/ and the example call. A position is a world position; a
// parent groups objects for activity, destruction and the search of children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// An active copy in the scene, named with "(Clone)" added, holding copies of the components.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var component in original.components.Where(c => !(c is Transform)))
				copy.components.Add(component.Clone(copy));
			return copy;
		}

		// A scene object goes, with its children, at the end of the frame; anything else, null
		// included, is left as it is.
		public static void Destroy(Object obj) {
			if (obj is GameObject go)
				Engine.destroying.Add(go);
		}

		public static void DontDestroyOnLoad(Object target) {
			if (target is GameObject go)
				go.kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, gone;
		bool self = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Engine.objects.Add(this);
		}

		public bool activeSelf => self;

		public bool active => activeInHierarchy;

		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (!value)
				Engine.Disable(this);
			self = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// This object's first, else the first that an active child holds, depth first.
		public T GetComponentInChildren<T>() where T : class {
			return GetComponent<T>() ?? Engine.Children(gameObject).Where(o => o.activeInHierarchy)
				.Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		internal Component Clone(GameObject owner) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		// Moves in world space: Timer, its one caller, is in no scene.
		public void Translate(float x, float y, float z) {
			position += new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}

		// Runs to the first yield now; each yield waits for the coroutine step of a frame.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.coroutines.Add((this, routine));
		}
	}
}
