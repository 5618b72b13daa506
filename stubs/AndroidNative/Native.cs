// Stand-in for the Android plug-in's native dialog and share sheet: no device stands behind them,
// so each prints what it was given.
using System;
using UnityEngine;

public class AndroidMessage {
	public static void Create(string title, string message) {
		Console.WriteLine("message: " + title + ": " + message);
	}
}

public class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) {
		Console.WriteLine("share: " + message + " (image " + texture.width + "x" + texture.height + ")");
	}
}
