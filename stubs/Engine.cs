// Stand-in for the Unity engine's frame loop and scene loading. Engine is not Unity API: it is the
// few hooks by which the player (example/) and the tests do the host's part: registering scene
// builders, marking prefabs, running frames and delivering key and GUI presses.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The objects of the scene, prefabs left out.</summary>
		public static List<GameObject> Objects = new List<GameObject> ();
		/// <summary>The labels that GUI.Button drew in the last frame.</summary>
		public static List<string> GUIDrawn = new List<string> ();
		public static bool Quitting;

		internal static float time;
		internal static int pendingLevel = -1;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static string guiPressed;
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>> ();
		internal static List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>> ();
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static Dictionary<int, Action> builders = new Dictionary<int, Action> ();

		public static void RegisterScene (int index, Action builder)
		{
			builders [index] = builder;
		}

		/// <summary>Replaces the scene with the one the builder for that index makes, then calls Awake.</summary>
		public static void LoadScene (int index)
		{
			Objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			contacts.Clear ();
			Application.loadedLevel = index;
			builders [index] ();
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Send (behaviour, "Awake");
			}
		}

		/// <summary>Takes the object and its children out of the scene: a prefab, or a destroyed object.</summary>
		public static void MakePrefab (GameObject obj)
		{
			Objects.Remove (obj);
			foreach (Transform child in obj.transform.children) {
				MakePrefab (child.gameObject);
			}
		}

		public static void PressKey (KeyCode key)
		{
			keys.Add (key);
		}

		public static void PressGUI (string label)
		{
			guiPressed = label;
		}

		/// <summary>
		/// One frame of 1/60 s: Start before a behaviour's first Update, Update, trigger contacts,
		/// due Invokes and Destroys, OnGUI; then the presses are cleared and a requested level loads.
		/// </summary>
		public static void RunFrame ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.started && Live (behaviour)) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && Live (behaviour)) {
					Send (behaviour, "Update");
				}
			}
			Contacts ();
			time += Time.deltaTime;
			foreach (KeyValuePair<float, Action> invoke in invokes.FindAll (pair => pair.Key <= time)) {
				invokes.Remove (invoke);
				invoke.Value ();
			}
			foreach (KeyValuePair<float, GameObject> destroy in destroys.FindAll (pair => pair.Key <= time)) {
				destroys.Remove (destroy);
				MakePrefab (destroy.Value);
			}
			GUIDrawn.Clear ();
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && Live (behaviour)) {
					Send (behaviour, "OnGUI");
				}
			}
			keys.Clear ();
			guiPressed = null;
			if (pendingLevel >= 0) {
				int index = pendingLevel;
				pendingLevel = -1;
				LoadScene (index);
			}
		}

		/// <summary>Two active colliders closer than the sum of their radii get OnTriggerEnter2D once per contact.</summary>
		static void Contacts ()
		{
			List<Collider2D> colliders = new List<Collider2D> ();
			foreach (GameObject obj in Objects) {
				Collider2D collider = obj.GetComponent<Collider2D> ();
				if (collider != null && collider.enabled && obj.activeInHierarchy) {
					colliders.Add (collider);
				}
			}
			HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Vector2 a = colliders [i].transform.position;
					Vector2 b = colliders [j].transform.position;
					if (Vector3.Distance (a, b) < colliders [i].radius + colliders [j].radius) {
						touching.Add (Tuple.Create (colliders [i], colliders [j]));
					}
				}
			}
			foreach (Tuple<Collider2D, Collider2D> pair in touching) {
				if (!contacts.Contains (pair)) {
					SendAll (pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
					SendAll (pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
				}
			}
			contacts = touching;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject obj in Objects) {
				foreach (Component component in obj.components) {
					if (component is MonoBehaviour) {
						found.Add ((MonoBehaviour)component);
					}
				}
			}
			return found;
		}

		static bool Live (MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && Objects.Contains (behaviour.gameObject);
		}

		static void SendAll (GameObject obj, string message, object argument)
		{
			foreach (Component component in obj.components.ToArray ()) {
				if (component is MonoBehaviour) {
					Send ((MonoBehaviour)component, message, argument);
				}
			}
		}

		/// <summary>Calls the named message of the behaviour, public or private, if it has one.</summary>
		internal static void Send (MonoBehaviour behaviour, string message, params object[] arguments)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : arguments, null);
			}
		}
	}
}
