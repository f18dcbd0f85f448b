// Stand-in for the engine's player loop, headless and in simulated time: fixed 0.02 s frames,
// the scene's objects, coroutines, Invoke, triggers, the pointer, level loads and one event log.
// This is what the host in play/ drives; it is not part of the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float deltaTime = 0.02f;
		const double early = 1e-4;

		public readonly struct Entry
		{
			public readonly double time;
			public readonly string text;

			public Entry (double time, string text)
			{
				this.time = time;
				this.text = text;
			}

			public override string ToString () { return time.ToString ("0.00").PadLeft (6) + "  " + text; }
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double due;
		}

		static int frame;
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Routine> invokes = new List<Routine> ();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static readonly Queue<(Vector3 position, bool down)> pointer = new Queue<(Vector3, bool)> ();
		static bool held;
		static GameObject pressed;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static int? pendingLevel;

		/// <summary>Builds the scene of a level; the host sets it.</summary>
		public static Action<int> sceneBuilder;
		/// <summary>Told of each event as it happens; the host sets it.</summary>
		public static Action<Entry> logged;
		public static readonly List<Entry> log = new List<Entry> ();

		public static double time { get { return frame * (double)deltaTime; } }

		public static void Log (string text)
		{
			var entry = new Entry (time, text);
			log.Add (entry);
			if (logged != null) {
				logged (entry);
			}
		}

		/// <summary>Starts a new run: the clock at 0, an empty log and level's scene built.</summary>
		public static void Start (int level)
		{
			frame = 0;
			log.Clear ();
			held = false;
			pointer.Clear ();
			Load (level);
		}

		static void Load (int level)
		{
			foreach (var root in roots.ToList ()) {
				Destroy (root);
			}
			routines.Clear ();
			invokes.Clear ();
			touching.Clear ();
			pressed = null;
			Application.loadedLevel = level;
			Log ("load level " + level);
			sceneBuilder (level);
			foreach (var source in Objects ().SelectMany (o => o.GetComponents<AudioSource> ())) {
				if (source.playOnAwake && source.enabled) {
					source.Play ();
				}
			}
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / deltaTime); i > 0; i--) {
				Step ();
			}
		}

		/// <summary>Queues a pointer state, at a world position; each frame takes one.</summary>
		public static void Pointer (Vector3 world, bool down)
		{
			pointer.Enqueue ((world, down));
		}

		/// <summary>Keeps an object out of the scene, as a prefab to be copied.</summary>
		public static void Prefab (GameObject original)
		{
			roots.Remove (original);
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return roots.ToList ().SelectMany (Tree);
		}

		internal static IEnumerable<GameObject> Tree (GameObject top)
		{
			yield return top;
			foreach (var child in top.transform.children.ToList ()) {
				foreach (var below in Tree (child.gameObject)) {
					yield return below;
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Objects ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		/// <summary>
		/// Runs each phase as its own pass over the scene: Start for newly enabled scripts,
		/// repeated until none is left, then the pointer, triggers, Update, Invoke and coroutines.
		/// Unlike Unity, there is no FixedUpdate or LateUpdate pass.
		/// </summary>
		static void Step ()
		{
			bool startedAny = true;
			while (startedAny) {
				startedAny = false;
				foreach (var behaviour in Behaviours ()) {
					if (behaviour.enabled && !behaviour.started && !behaviour.destroyed) {
						behaviour.started = startedAny = true;
						Call (behaviour, "Start");
					}
				}
			}
			Press ();
			Triggers ();
			foreach (var behaviour in Behaviours ()) {
				if (behaviour.enabled && behaviour.started && !behaviour.destroyed) {
					Call (behaviour, "Update");
				}
			}
			foreach (var due in invokes.Where (Due).ToList ()) {
				invokes.Remove (due);
				Call (due.owner, due.method);
			}
			foreach (var due in routines.Where (Due).ToList ()) {
				Resume (due);
			}
			frame++;
			if (pendingLevel != null) {
				int level = pendingLevel.Value;
				pendingLevel = null;
				Load (level);
			}
		}

		static bool Due (Routine routine)
		{
			return routine.due <= time + early;
		}

		static bool Alive (Component component)
		{
			return !component.destroyed && !component.gameObject.destroyed;
		}

		internal static MethodInfo Method (Type type, string name)
		{
			MethodInfo method;
			if (!methods.TryGetValue ((type, name), out method)) {
				method = methods [(type, name)] = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return method;
		}

		/// <summary>
		/// Calls a script's method if it has one; as in the engine, an exception is logged as an
		/// error and the frame goes on.
		/// </summary>
		static void Call (MonoBehaviour behaviour, string name, params object[] arguments)
		{
			MethodInfo method = Method (behaviour.GetType (), name);
			if (method == null || !Alive (behaviour)) {
				return;
			}
			try {
				method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				Error (e.InnerException, behaviour.GetType ().Name + "." + name);
			}
		}

		static void Error (Exception e, string where)
		{
			while (e is TargetInvocationException) {
				e = e.InnerException;
			}
			Log ("error in " + where + ": " + e.GetType ().Name + ": " + e.Message);
		}

		static void Send (GameObject target, string name, params object[] arguments)
		{
			foreach (var behaviour in target.GetComponents<MonoBehaviour> ()) {
				Call (behaviour, name, arguments);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Resume (new Routine { owner = owner, steps = steps });
		}

		static void Resume (Routine routine)
		{
			routines.Remove (routine);
			if (!Alive (routine.owner)) {
				return;
			}
			try {
				if (!routine.steps.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Error (e, routine.owner.GetType ().Name + " coroutine");
				return;
			}
			var wait = routine.steps.Current as WaitForSeconds;
			routine.due = time + (wait == null ? deltaTime : wait.seconds);
			routines.Add (routine);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float seconds)
		{
			invokes.Add (new Routine { owner = owner, method = method, due = time + seconds });
		}

		/// <summary>
		/// Destroys at once, unlike Unity, which only removes destroyed objects after the current
		/// frame's updates. Here a destroyed component disappears from GetComponent in the same
		/// frame.
		/// </summary>
		internal static void Destroy (Object target)
		{
			var component = target as Component;
			if (component is Transform) {
				return;
			}
			if (component != null) {
				component.destroyed = true;
				component.gameObject.components.Remove (component);
				return;
			}
			var gameObject = (GameObject)target;
			Transform parent = gameObject.transform.parent;
			if (parent != null) {
				parent.children.Remove (gameObject.transform);
			} else {
				roots.Remove (gameObject);
			}
			foreach (var inside in Tree (gameObject).ToList ()) {
				inside.destroyed = true;
				inside.components.ForEach (c => c.destroyed = true);
			}
		}

		internal static GameObject Copy (GameObject original, Transform parent)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.angle = original.transform.angle;
			copy.transform.localScale = original.transform.localScale;
			foreach (var component in original.components.Where (c => !(c is Transform))) {
				copy.components.Add (component.Clone (copy));
			}
			foreach (var child in original.transform.children.ToList ()) {
				Copy (child.gameObject, copy.transform).name = child.name;
			}
			return copy;
		}

		/// <summary>
		/// The world box of an enabled BoxCollider2D or BoxCollider: position plus offset, and
		/// size, both scaled. False for any other component, or a box of no size.
		/// </summary>
		public static bool Box (Component collider, out Vector3 center, out Vector2 half)
		{
			Vector3 scale = collider.transform.lossyScale;
			Vector2 size = new Vector2 (0, 0), offset = new Vector2 (0, 0);
			var flat = collider as BoxCollider2D;
			var box = collider as BoxCollider;
			if (flat != null && flat.enabled) {
				size = flat.size;
				offset = flat.offset;
			} else if (box != null && box.enabled) {
				size = box.size;
			}
			// The box stays axis-aligned and the offset is not turned by the object's rotation,
			// unlike Unity, where a box collider rotates with its transform.
			center = collider.transform.position + new Vector3 (offset.x * scale.x, offset.y * scale.y, 0);
			half = new Vector2 (Math.Abs (size.x * scale.x) / 2, Math.Abs (size.y * scale.y) / 2);
			return half.x > 0 && half.y > 0;
		}

		static bool Overlap (Component a, Component b)
		{
			Vector3 centerA, centerB;
			Vector2 halfA, halfB;
			return Alive (a) && Alive (b) && Box (a, out centerA, out halfA) && Box (b, out centerB, out halfB)
				&& Math.Abs (centerA.x - centerB.x) < halfA.x + halfB.x && Math.Abs (centerA.y - centerB.y) < halfA.y + halfB.y;
		}

		/// <summary>
		/// Every overlapping pair of enabled BoxCollider2D components gets trigger messages. Unlike
		/// Unity, no isTrigger flag or Rigidbody2D is needed; Unity sends 2D trigger messages only
		/// when one collider is a trigger and one has a Rigidbody2D.
		/// </summary>
		static void Triggers ()
		{
			var colliders = Objects ().SelectMany (o => o.GetComponents<BoxCollider2D> ()).Where (c => c.enabled).OrderBy (c => c.id).ToList ();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					var pair = (colliders [i], colliders [j]);
					if (Overlap (pair.Item1, pair.Item2)) {
						now.Add (pair);
						Trigger (pair, touching.Contains (pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					}
				}
			}
			foreach (var pair in touching.Where (p => !now.Contains (p)).ToList ()) {
				if (Alive (pair.Item1) && Alive (pair.Item2) && pair.Item1.enabled && pair.Item2.enabled) {
					Trigger (pair, "OnTriggerExit2D");
				}
			}
			touching = now;
		}

		static void Trigger ((BoxCollider2D, BoxCollider2D) pair, string message)
		{
			if (!pair.Item1.gameObject.destroyed) {
				Send (pair.Item1.gameObject, message, pair.Item2);
			}
			if (!pair.Item2.gameObject.destroyed) {
				Send (pair.Item2.gameObject, message, pair.Item1);
			}
		}

		/// <summary>
		/// Takes the next queued pointer state: a press goes to the frontmost collider under the
		/// pointer, a release to the object that was pressed; while held, that object is dragged.
		/// </summary>
		static void Press ()
		{
			if (pointer.Count == 0) {
				if (held && pressed != null && !pressed.destroyed) {
					Send (pressed, "OnMouseDrag");
				}
				return;
			}
			var state = pointer.Dequeue ();
			Input.mousePosition = Camera.main.WorldToScreenPoint (state.position);
			if (state.down && !held) {
				held = true;
				pressed = Frontmost (state.position);
				if (pressed != null) {
					Send (pressed, "OnMouseDown");
				}
			} else if (!state.down && held) {
				held = false;
				if (pressed != null && !pressed.destroyed) {
					Send (pressed, "OnMouseUp");
				}
				pressed = null;
			} else if (held && pressed != null && !pressed.destroyed) {
				Send (pressed, "OnMouseDrag");
			}
		}

		static GameObject Frontmost (Vector3 point)
		{
			return Objects ().Where (o => o.components.Any (c => Contains (c, point)))
				.OrderByDescending (o => o.GetComponent<Renderer> () == null ? 0 : o.GetComponent<Renderer> ().sortingOrder)
				.ThenBy (o => o.transform.position.z).FirstOrDefault ();
		}

		static bool Contains (Component collider, Vector3 point)
		{
			Vector3 center;
			Vector2 half;
			return Box (collider, out center, out half) && Math.Abs (point.x - center.x) <= half.x && Math.Abs (point.y - center.y) <= half.y;
		}
	}
}
