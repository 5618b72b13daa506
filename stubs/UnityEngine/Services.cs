// Stand-in for the Unity engine's services and plain components that src/ calls: prefs, the
// application, input, the screen and camera, textures, sprites, sound and 2D colliders. There is
// no renderer and no speaker: the console shows what would sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// Kept in memory, and in a plain text file when the host names one: a pref a line, as
	// "int KEY VALUE" or "string KEY VALUE". A missing key reads 0 or "".
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int i ? i : 0;

		public static string GetString(string key) => prefs.TryGetValue(key, out var value) && value is string s ? s : "";

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetString(string key, string value) {
			Set(key, value);
		}

		static void Set(string key, object value) {
			prefs[key] = value;
			if (file != null)
				File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "int " : "string ") + p.Key + " " + p.Value));
		}

		internal static void Load(string path) {
			prefs.Clear();
			file = path;
			if (path != null && File.Exists(path))
				foreach (var words in File.ReadAllLines(path).Select(line => line.Split(' ', 3)).Where(w => w.Length == 3))
					prefs[words[1]] = words[0] == "int" ? int.Parse(words[2]) : words[2];
		}
	}

	public static class Application {
		// The level is loaded at the end of this frame.
		public static void LoadLevel(string name) {
			Engine.loading = name;
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Input {
		public static Vector3 mousePosition => Engine.mousePosition;

		public static bool GetMouseButton(int button) => button == 0 && Engine.mouse;
	}

	public static class Screen {
		public static int width => 720;

		public static int height => 1280;
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	// A rectangle of the screen in pixels, from its lower left corner.
	public class RectTransform : Component {
		public Rect rect;
	}

	public static class RectTransformUtility {
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector3 screenPoint, Camera cam) {
			Rect r = rect.rect;
			return screenPoint.x >= r.x && screenPoint.x <= r.x + r.width && screenPoint.y >= r.y && screenPoint.y <= r.y + r.height;
		}
	}

	public enum TextureFormat {
		RGB24
	}

	// No renderer stands behind it: its pixels stay blank.
	public class Texture2D : Object {
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}
	}

	public class WaitForEndOfFrame {
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		bool playing;
		public bool loop;

		// Giving a source a clip while it plays stops it.
		public AudioClip clip {
			get { return _clip; }
			set {
				if (playing)
					Console.WriteLine("stopped: " + _clip.name);
				playing = false;
				_clip = value;
			}
		}
		AudioClip _clip;

		public void Play() {
			playing = clip != null;
			if (clip != null)
				Console.WriteLine("sound: " + clip.name);
		}

		public void Pause() {
			playing = false;
			if (clip != null)
				Console.WriteLine("paused: " + clip.name);
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		// Width and height, x and y, about the object's position.
		public Vector3 size = new Vector3(1f, 1f, 0f);

		internal bool Overlaps(BoxCollider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}
}
