// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. The frames themselves run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ids;
		internal int id = NextId ();
		internal bool destroyed;

		internal static int NextId ()
		{
			return ++ids;
		}

		public static void Destroy (Object obj)
		{
			if (obj != null) {
				Engine.Destroy (obj);
			}
		}

		/// <summary>
		/// Copies the object with copies of its components and children into the scene.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)Engine.Copy ((GameObject)(Object)original, null);
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Engine.Objects ().SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	public sealed class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				if (GetComponent (required.type) == null) {
					AddComponent (required.type);
				}
			}
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every behaviour of the object that has it;
		/// as in the engine, a message that nobody receives is an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (var behaviour in GetComponents<MonoBehaviour> ()) {
				MethodInfo method = Engine.Method (behaviour.GetType (), methodName);
				if (method != null && !behaviour.destroyed) {
					received = true;
					method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
				}
			}
			if (!received) {
				throw new InvalidOperationException ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		/// <summary>
		/// An object of the scene by exact name, children included.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.Objects ().FirstOrDefault (o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone (GameObject owner)
		{
			var copy = (Component)MemberwiseClone ();
			copy.id = NextId ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour) {
				behaviour.started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the rest runs in later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}
	}

	/// <summary>
	/// Position, z rotation and scale, each local to the parent; the world values follow the
	/// parent chain.
	/// </summary>
	public class Transform : Component
	{
		Vector3 local;
		internal float angle;
		Vector3 scale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Quaternion localRotation { get { return Quaternion.Euler (0, 0, angle); } set { angle = value.eulerAngles.z; } }

		/// <summary>The world rotation; about z only, in a 2D game.</summary>
		public Vector3 eulerAngles { get { return new Vector3 (0, 0, worldAngle); } }

		internal float worldAngle {
			get { return angle + (parentTransform == null ? 0 : parentTransform.worldAngle); }
			set { angle = value - (parentTransform == null ? 0 : parentTransform.worldAngle); }
		}

		public Vector3 lossyScale {
			get {
				if (parentTransform == null) {
					return scale;
				}
				Vector3 above = parentTransform.lossyScale;
				return new Vector3 (scale.x * above.x, scale.y * above.y, scale.z);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.TransformPoint (local); }
			set { local = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }

		/// <summary>
		/// Keeps the world position, rotation and scale, as the engine does.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			Vector3 worldPosition = position;
			float turned = worldAngle;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			} else {
				Engine.roots.Remove (gameObject);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
				Vector3 above = newParent.lossyScale;
				scale = new Vector3 (worldScale.x / above.x, worldScale.y / above.y, scale.z);
			} else {
				Engine.roots.Add (gameObject);
				scale = worldScale;
			}
			worldAngle = turned;
			position = worldPosition;
		}

		public void Rotate (Vector3 eulers)
		{
			angle += eulers.z;
		}

		Vector3 TransformPoint (Vector3 point)
		{
			Vector3 turned = Turn (new Vector3 (point.x * scale.x, point.y * scale.y, point.z), angle) + local;
			return parentTransform == null ? turned : parentTransform.TransformPoint (turned);
		}

		Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint (point);
			Vector3 turned = Turn (inParent - local, -angle);
			return new Vector3 (turned.x / scale.x, turned.y / scale.y, turned.z);
		}

		static Vector3 Turn (Vector3 v, float degrees)
		{
			double radians = degrees * Math.PI / 180;
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			return new Vector3 (v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}

		/// <summary>
		/// This object's and all its children's components of type T, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return Engine.Tree (gameObject).SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}
	}
}
