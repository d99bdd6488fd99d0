// Stand-in for the Unity engine's runtime services that the scripts call: time, input, the
// immediate-mode GUI, the application, the log (Player.log in the current folder), PlayerPrefs
// (PlayerPrefs.txt in the current folder), Random, Resources, sound and the components the scenes
// hold. There is no sound device: a played clip's name is written to the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		RightArrow,
		LeftArrow,
		UpArrow,
		DownArrow,
		Escape
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>A fixed frame of 1/60 s, scaled.</summary>
		public static float deltaTime {
			get { return timeScale / 60f; }
		}
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public static class GUI
	{
		/// <summary>True when the player pressed the button with that text this frame.</summary>
		public static bool Button (Rect position, string text)
		{
			Engine.GUIDrawn.Add (text);
			return Engine.guiPressed == text;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.Quitting = true;
		}
	}

	public static class Debug
	{
		static StreamWriter log;

		public static void Log (object message)
		{
			if (log == null) {
				log = new StreamWriter ("Player.log") { AutoFlush = true };
			}
			log.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] pair = line.Split ('=');
							values [pair [0]] = int.Parse (pair [1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in Values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>max is excluded.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.txt beside the program.</summary>
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset { name = path, text = File.ReadAllText (file) } as T : null;
		}
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (!AudioListener.pause) {
				Debug.Log ("sound: " + clip.name);
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>0.4 keeps a pushed box and the ball, one cell apart, out of contact.</summary>
		public float radius = 0.4f;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
