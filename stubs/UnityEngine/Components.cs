// Stand-in for the Unity engine's camera, rendering, audio and animation components (UnityEngine).
// Nothing is drawn or heard: each keeps its state for the scripts and for the Player's printed
// screen. Not Unity's code.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(); } }

		/// <summary>Orthographic: (0, 0) is the bottom left of the view, (1, 1) its top right.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			return transform.position + new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal new Material Copy() { return (Material)base.Copy(); }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
		/// <summary>A sprite one unit wide, scaled by the transform.</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer { }

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { return isPlaying = true; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, mute, loop;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		/// <summary>The global volume of every sound.</summary>
		public static float volume = 1;
	}
}
