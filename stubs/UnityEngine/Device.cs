// Stand-in for Unity's device, audio, texture and attribute types: kept as state, no screen, sound or movie player.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		float _alpha = 1;
		public bool interactable = true;

		// Kept within 0..1.
		public float alpha
		{
			get { return _alpha; }
			set { _alpha = Mathf.Clamp(value, 0, 1); }
		}
	}

	public class GUITexture : Behaviour
	{
	}

	public class AudioClip : Object
	{
		// Not Unity's: lets the host make a clip.
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	// No sound device: after Play, isPlaying stays true (clips have no length here); every clip played is kept in played.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool isPlaying { get; private set; }
		// Not Unity's: the clips played (Play and PlayOneShot), oldest first.
		public List<AudioClip> played = new List<AudioClip>();
		public AudioClip lastPlayed { get { return played.Count > 0 ? played[played.Count - 1] : null; } }

		public void Play()
		{
			if (clip == null)
			{
				return;
			}
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
			{
				played.Add(clip);
			}
		}
	}

	public static class SystemInfo
	{
		// This machine's memory in MB.
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static bool supportsShadows { get { return true; } }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		protected int _width, _height;
		public int width { get { return _width; } }
		public int height { get { return _height; } }
	}

	// Pixels are kept as RGBA bytes, row 0 at the bottom as in Unity.
	public class Texture2D : Texture
	{
		readonly TextureFormat _format;
		byte[] _pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			_format = format;
			Resize(width, height);
		}

		// Reads from the screen, which is black here.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			int w = (int)source.width, h = (int)source.height;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int tx = destX + x, ty = destY + y;
					int sx = (int)source.x + x, sy = (int)source.y + y;
					if (tx < 0 || ty < 0 || tx >= _width || ty >= _height || sx < 0 || sy < 0 || sx >= Screen.width || sy >= Screen.height)
					{
						continue;
					}
					int i = (ty * _width + tx) * 4;
					_pixels[i] = 0;
					_pixels[i + 1] = 0;
					_pixels[i + 2] = 0;
					_pixels[i + 3] = 255;
				}
			}
		}

		public void Apply()
		{
		}

		// As in Unity, the pixels are undefined afterwards (here: transparent black).
		public bool Resize(int width, int height)
		{
			_width = width;
			_height = height;
			_pixels = new byte[width * height * 4];
			return true;
		}

		// A PNG of the pixels: RGB for RGB24, else RGBA.
		public byte[] EncodeToPNG()
		{
			int channels = _format == TextureFormat.RGB24 ? 3 : 4;
			MemoryStream raw = new MemoryStream();
			for (int y = _height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < _width; x++)
				{
					raw.Write(_pixels, (y * _width + x) * 4, channels);
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
			{
				raw.WriteTo(z);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			PutInt(ihdr, 0, _width);
			PutInt(ihdr, 4, _height);
			ihdr[8] = 8;
			ihdr[9] = (byte)(channels == 3 ? 2 : 6);
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", packed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			PutInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				head[4 + i] = (byte)type[i];
			}
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			byte[] tail = new byte[4];
			// The CRC covers the chunk type and data.
			PutInt(tail, 0, Mathf.Crc32(head.Skip(4).Concat(data)));
			s.Write(tail, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		// As in Unity, the rect must lie inside the texture.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
			{
				throw new ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
			}
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0
	}

	public enum FullScreenMovieScalingMode
	{
		Fill = 3
	}

	// No movie player: the file is only logged.
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("PlayFullScreenMovie: " + path);
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	// The core adds m_Type0 before the component that carries this.
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}

namespace UnityEngine.EventSystems
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class EventSystemsPlaceholder
	{
	}
}

namespace UnityEngine.Networking
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class NetworkingPlaceholder
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class SocialPlatformsPlaceholder
	{
	}
}
