// Stand-in for the Unity engine's UI: buttons, texts, images, input fields and toggles, and the
// events that a click or a change calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) {
			listeners.Add(call);
		}

		public void Invoke() {
			foreach (var call in listeners.ToList())
				call();
		}
	}

	public class UnityEvent<T> {
		readonly List<Action<T>> listeners = new List<Action<T>>();

		public void AddListener(Action<T> call) {
			listeners.Add(call);
		}

		public void Invoke(T value) {
			foreach (var call in listeners.ToList())
				call(value);
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public readonly UnityEvent onClick = new UnityEvent();

		public Image image => GetComponent<Image>();
	}

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public float fillAmount = 1f;
		public Color color = new Color(1f, 1f, 1f);
	}

	public class InputField : Component {
		public string text = "";
	}

	public class Toggle : Component {
		/// <summary>
		/// Here isOn is a plain field, so setting it raises no onValueChanged, unlike Unity, whose
		/// isOn setter invokes that event when the value changes.
		/// </summary>
		public bool isOn = true;
		public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
	}
}
