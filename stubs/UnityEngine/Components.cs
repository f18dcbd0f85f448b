// Stand-in for the engine's built-in components and services that the scripts call: colliders,
// renderers, sound, particles, the camera, input, the application, the debug log and waits.
// Sounds and particles do nothing but write to the engine's event log.

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D
	{
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Engine.Log (name + ": AudioSource.Play");
		}

		public void Stop ()
		{
			isPlaying = false;
			Engine.Log (name + ": AudioSource.Stop");
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			if (!isPlaying) {
				isPlaying = true;
				Engine.Log (name + ": ParticleSystem.Play");
			}
		}

		public void Stop ()
		{
			isPlaying = false;
			Engine.Log (name + ": ParticleSystem.Stop");
		}
	}

	/// <summary>
	/// An orthographic camera at the origin over a 1280 x 720 screen, 100 pixels a world unit.
	/// </summary>
	public class Camera
	{
		public static readonly Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 ((position.x - 640) / 100, (position.y - 360) / 100, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return new Vector3 (position.x * 100 + 640, position.y * 100 + 360, position.z);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The level is built at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Engine.Log ("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Log ("Debug.Log " + message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
