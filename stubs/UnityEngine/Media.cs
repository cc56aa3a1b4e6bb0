// Stand-in for the Unity engine, which can't be had here: no renderer and no sound output. Sound,
// animation and text components only keep what they were told, and GUI records what each frame drew
// for the host to print.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float pitch = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// The clip that the last CrossFade turned to.
		/// </summary>
		public string playing;

		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class LensFlare : Behaviour
	{
		public float brightness;
	}

	public enum ScaleMode
	{
		ScaleToFit
	}

	public class GUISkin
	{
		public Font font;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		/// <summary>
		/// Records the texture's name, and the colour's alpha where it is under 1.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image)
		{
			Scene.drawn.Add(color.a < 1 ? image.name + "@" + color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Scene.drawn.Add(text);
		}

		/// <summary>
		/// True when the host clicks this caption in this frame.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return text == Scene.click;
		}
	}
}
