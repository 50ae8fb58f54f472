// Stand-in for Unity's textures (pixels kept, PNG out), sprites, audio source, colliders and animator.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	// Pixels in memory, bottom row first like Unity
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			Resize(width, height);
		}

		void Resize(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
		}

		// The screen is blank: the read pixels are black
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color black = new Color(0f, 0f, 0f, 1f);
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < width && destY + y < height) pixels[(destY + y) * width + destX + x] = black;
		}

		/// <summary>
		/// Does nothing in this stub, while Unity's Apply uploads the changed pixels to the
		/// graphics card; GetPixels and EncodeToPNG read the array directly either way.
		/// </summary>
		public void Apply() { }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
		}

		// Takes the size of a PNG; its pixels are not decoded (blank)
		public bool LoadImage(byte[] data)
		{
			// Only a PNG header is accepted; Unity's LoadImage also reads JPG data and fills in
			// the pixels.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			Resize(BigEndian(data, 16), BigEndian(data, 20));
			return true;
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		// An RGBA PNG of the pixels
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color c = pixels[y * width + x];
						z.Write(new[] { Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a) }, 0, 4);
					}
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Put(header, 0, width);
			Put(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f); }

		static void Put(byte[] b, int i, int v)
		{
			b[i] = (byte)(v >> 24);
			b[i + 1] = (byte)(v >> 16);
			b[i + 2] = (byte)(v >> 8);
			b[i + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			byte[] n = new byte[4];
			Put(n, 0, data.Length);
			s.Write(n, 0, 4);
			s.Write(body, 0, body.Length);
			Put(n, 0, (int)Crc(body));
			s.Write(n, 0, 4);
		}

		static uint Crc(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return ~crc;
		}
	}

	public class Sprite : Object { }

	// No sound headless
	public class AudioSource : Behaviour { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Plays nothing and keeps no state, unlike Unity's Animator.
		/// </summary>
		public void Play(string stateName) { }
	}
}
