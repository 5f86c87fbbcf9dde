// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with just the members that the scripts, the host and the tests call,
// working as Unity documents them. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null);
		}

		/// <summary>
		/// Copies a GameObject and its components, with their field values, into the loaded scene
		/// under the name original.name + "(Clone)".
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Skip (1)) {
				copy.Attach ((Component)component.MemberwiseClone ());
			}
			return copy;
		}

		/// <summary>
		/// The components of that type on the loaded scene's active objects, in an array of that
		/// element type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.scene.Where (go => go.activeInHierarchy)
				.SelectMany (go => go.components).Where (type.IsInstanceOfType).ToArray ();
			Object[] typed = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return typed;
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();

		/// <summary>
		/// A new object belongs to the loaded scene and goes with it.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			Attach (new Transform ());
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active {
			get { return activeSelf; }
			set { SetActive (value); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		/// <summary>
		/// Adds the components that [RequireComponent] names and the object lacks before the asked one.
		/// An object holds one MeshFilter and one MeshRenderer at most: adding another gives null.
		/// </summary>
		public Component AddComponent (Type componentType) {
			if ((componentType == typeof(MeshFilter) || componentType == typeof(MeshRenderer)) && components.Any (componentType.IsInstanceOfType)) {
				Debug.Log ("Can't add a second " + componentType.Name + " to " + name);
				return null;
			}
			foreach (RequireComponent required in componentType.GetCustomAttributes<RequireComponent> (true)) {
				if (!components.Any (required.type.IsInstanceOfType)) {
					AddComponent (required.type);
				}
			}
			return Attach ((Component)Activator.CreateInstance (componentType));
		}

		internal Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Finds only active objects of the loaded scene.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// The components of that type on this object and its active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			return Tree (gameObject).Where (go => go.activeInHierarchy)
				.SelectMany (go => go.GetComponents<T> ()).ToArray ();
		}

		static IEnumerable<GameObject> Tree (GameObject root) {
			return new[] { root }.Concat (root.transform.children.SelectMany (child => Tree (child.gameObject)));
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine to its first yield at once; the engine steps it after each frame's Updates.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Engine.Message (GetType (), methodName).Invoke (this, null));
		}
	}

	/// <summary>
	/// Keeps the world position and rotation; the scale is local and multiplies down from the parents.
	/// </summary>
	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		public Matrix4x4 localToWorldMatrix {
			get { return Matrix4x4.TRS (position, rotation, lossyScale); }
		}

		public Matrix4x4 worldToLocalMatrix {
			get { return localToWorldMatrix.inverse; }
		}

		Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		/// <summary>
		/// Turns by the given degrees about the object's own axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}
}
