// Stand-in for the Unity engine (UnityEngine): placeholder art and sound, AudioSource, Animation, Animator, renderers and particles.
using System;

namespace UnityEngine
{
	/// <summary>A blank placeholder: a name and nothing else.</summary>
	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class Texture : Object
	{
		public Texture ()
		{
		}

		public Texture (string name)
		{
			this.name = name;
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
		}

		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}

		/// <summary>A few blank bytes (the PNG signature).</summary>
		public byte[] EncodeToPNG ()
		{
			return new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds a non-looping play lasts (placeholders have no sound).</summary>
		public float length = 1f;

		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	/// <summary>A play lasts the clip's length (unscaled) unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		bool paused;
		float startedAt;

		/// <summary>How many clips PlayClipAtPoint played.</summary>
		public static int clipsAtPointCount;

		public bool isPlaying {
			get {
				if (!playing || paused || clip == null) {
					return false;
				}
				return loop || Time.realtimeSinceStartup - startedAt < clip.length;
			}
		}

		public void Play ()
		{
			if (clip == null) {
				return;
			}
			if (paused && playing) {
				paused = false;
				return;
			}
			playing = true;
			paused = false;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop ()
		{
			playing = false;
			paused = false;
		}

		public void Pause ()
		{
			if (playing) {
				paused = true;
			}
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (clip != null) {
				clipsAtPointCount++;
			}
		}
	}

	/// <summary>Legacy animation: records the last clip it was told to play.</summary>
	public class Animation : Behaviour
	{
		/// <summary>"" for the default clip, else the name given.</summary>
		public string lastPlayed;
		public int playCount;

		public bool Play ()
		{
			return Play ("");
		}

		public bool Play (string animation)
		{
			lastPlayed = animation;
			playCount++;
			return true;
		}
	}

	/// <summary>Records the last state it was told to play.</summary>
	public class Animator : Behaviour
	{
		public string lastPlayed;
		public int playCount;

		public void Play (string stateName)
		{
			Play (stateName, -1, 0f);
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			lastPlayed = stateName;
			playCount++;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TrailRenderer : Renderer
	{
	}

	/// <summary>Nothing is drawn, so Simulate does nothing.</summary>
	public class ParticleSystem : Component
	{
		public void Simulate (float t, bool withChildren, bool restart)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}
}

// imported by two scripts, nothing in it is used
namespace UnityEngine.SceneManagement
{
}
