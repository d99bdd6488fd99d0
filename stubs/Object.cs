// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts and the player call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Only a null reference converts to false here; in Unity a destroyed object also converts
		/// to false.
		/// </summary>
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null);
		}

		public override string ToString ()
		{
			return name;
		}

		/// <summary>
		/// Clones a GameObject with its children and components. Public fields are copied; those
		/// that point inside the cloned hierarchy point at the copies. The clone enters the scene
		/// and its behaviours get Awake.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> copies = new Dictionary<object, object> ();
			GameObject clone = Copy ((GameObject)original, null, copies);
			foreach (KeyValuePair<object, object> pair in copies) {
				if (pair.Key is Component) {
					foreach (FieldInfo field in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object value = field.GetValue (pair.Key);
						// Only public instance fields are copied, unlike Unity, which also copies
						// private fields marked SerializeField.
						field.SetValue (pair.Value, value != null && copies.ContainsKey (value) ? copies [value] : value);
					}
				}
			}
			clone.name = original.name + "(Clone)";
			// The rotation argument is ignored here; Unity applies it to the clone.
			clone.transform.position = position;
			foreach (object copy in copies.Values) {
				if (copy is MonoBehaviour) {
					// Awake goes to every copied behaviour, even on an inactive object; Unity
					// calls Awake only once the object is active.
					Engine.Send ((MonoBehaviour)copy, "Awake");
				}
			}
			return clone;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.SetParent (parent);
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				Component added = (Component)Activator.CreateInstance (component.GetType ());
				added.gameObject = copy;
				copy.components.Add (added);
				copies [component] = added;
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.destroys.Add (new KeyValuePair<float, GameObject> (Engine.time + t, (GameObject)obj));
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject obj in Engine.Objects) {
				T component = obj.GetComponent<T> ();
				if (component != null && obj.activeInHierarchy) {
					found.Add (component);
				}
			}
			return found.ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		/// <summary>A new GameObject is in the scene, as in Unity.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// No OnEnable or OnDisable is sent here, unlike Unity.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public static GameObject Find (string name)
		{
			return Engine.Objects.Find (obj => obj.name == name && obj.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Objects.Find (obj => obj.tag == tag && obj.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>Calls the method after that much game time, even if the object was deactivated meanwhile.</summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new KeyValuePair<float, Action> (Engine.time + time, () => Engine.Send (this, methodName)));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent)
		{
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}
	}
}
