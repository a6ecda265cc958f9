// A plain stand-in for the Unity engine: drawing, which draws nothing, and sound, which the
// console stands in for. No sound or art files are shipped.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color(0, 0, 0, 1);
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>Each copy gets its own material.</summary>
		internal override Component Copiar()
		{
			Renderer copia = (Renderer)base.Copiar();
			copia.material = new Material { color = material.color };
			return copia;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object
	{
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => valores[name] = value;

		public bool GetBool(string name) => valores.TryGetValue(name, out bool valor) && valor;
	}

	/// <summary>A blank placeholder: no sound files are shipped.</summary>
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public static class Resources
	{
		public static Object Load(string path) => new AudioClip { name = path };
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Plays on the console, the stand-in's loudspeaker.</summary>
	public class AudioSource : Component
	{
		float hasta = float.MinValue;

		public bool isPlaying => Time.time < hasta;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine(gameObject.name + " " + clip.name + " " + volumeScale);
			hasta = Time.time + clip.length;
		}

		public void Stop() => hasta = float.MinValue;
	}
}

namespace UnityEngine.UI
{
	public class Image
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public Image image = new Image();
	}
}
