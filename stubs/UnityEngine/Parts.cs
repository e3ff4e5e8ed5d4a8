// A stand-in for the Unity engine, which no registry serves: the components, assets and services
// that the scripts call. What the player would see keeps its value for the host to show; a sound
// heard is printed on standard output, and the log goes to standard error.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.clock;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool[] down = new bool[3], up = new bool[3];
		internal static float mouseX, mouseY;

		public static bool GetMouseButtonDown (int button) => down [button];
		public static bool GetMouseButtonUp (int button) => up [button];

		public static float GetAxis (string axisName)
		{
			return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
	}

	public static class RenderSettings
	{
		public static float ambientIntensity = 1;
	}

	public class Camera : Component
	{
		// The active camera tagged MainCamera.
		public static Camera main {
			get { return Array.Find (FindObjectsOfType<Camera> (), c => c.CompareTag ("MainCamera")); }
		}

		// The screen is not drawn here, so a point maps to the spot at its depth on the camera's axis.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + transform.rotation * new Vector3 (0, 0, position.z);
		}
	}

	// A box around its object, turned with it.
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		Vector3 Reach ()
		{
			Quaternion r = transform.rotation;
			Vector3 a = r * new Vector3 (size.x / 2, 0, 0), b = r * new Vector3 (0, size.y / 2, 0), c = r * new Vector3 (0, 0, size.z / 2);
			return new Vector3 (Math.Abs (a.x) + Math.Abs (b.x) + Math.Abs (c.x), Math.Abs (a.y) + Math.Abs (b.y) + Math.Abs (c.y), Math.Abs (a.z) + Math.Abs (b.z) + Math.Abs (c.z));
		}

		// A car's own parts never touch it.
		internal bool Overlaps (Collider other)
		{
			if (Within (transform, other.transform) || Within (other.transform, transform))
				return false;
			Vector3 gap = transform.position - other.transform.position, reach = Reach () + other.Reach ();
			return Math.Abs (gap.x) < reach.x && Math.Abs (gap.y) < reach.y && Math.Abs (gap.z) < reach.z;
		}

		static bool Within (Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
				if (t == root)
					return true;
			return false;
		}
	}

	public class Light : Component
	{
		public Color color;
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
	}

	public class Animator : Component
	{
		System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool v) && v;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Canvas : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// At the end of the frame every object not kept goes, and the host builds the scene.
		public static void LoadScene (string sceneName)
		{
			Engine.loading = sceneName;
		}

		// Its progress climbs over a few frames, then the scene loads.
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			return Engine.async = new AsyncOperation { scene = sceneName };
		}
	}
}
