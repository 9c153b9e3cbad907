// Stand-in of Unity's assets and built-in components (rendering, audio, colliders, camera, text and UI):
// they hold the values the scripts set; nothing is drawn or played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>Takes the size from a PNG header; false for other data.</summary>
		public bool LoadImage(byte[] data)
		{
			byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
			// Unity's LoadImage also decodes JPG and replaces the pixels; here JPG data gives
			// false and only the PNG size is read.
			if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(signature)) return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Material : Object
	{
		public int renderQueue;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } }
		/// <summary>
		/// Unity's material gives the renderer its own copy of the first material; this stub
		/// returns the shared one, so a change reaches every user.
		/// </summary>
		public Material material { get { return sharedMaterial; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip started, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void PlayOneShot(AudioClip oneShot) { isPlaying = true; played.Add(oneShot); }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component { }

	public class Collider2D : Component { }

	public class Camera : Component
	{
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public class TextMesh : Component
	{
		public string text;
		public int fontSize;
		public float characterSize = 1;
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;
		public Rect GetScreenRect() { return pixelInset; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public int fontSize;
	}

	public class Image : Component
	{
		public Sprite overrideSprite;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}
}
