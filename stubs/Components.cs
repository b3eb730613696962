// Stand-in for the Unity engine (UnityEngine): assets, renderers, sound, particles and GUI elements as plain values.
// Nothing is drawn or played: the host prints what the game set.

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		// screenPosition in pixels from the bottom left
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	// The device's activity indicator: there is no device, so nothing shows
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}
}
