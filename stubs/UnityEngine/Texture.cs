// Stand-in for UnityEngine.Texture, Texture2D, TextureFormat and Sprite: pixels held in memory, no renderer.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		Color32[] pixels;

		/// <summary>
		/// mipChain is ignored and no mip levels are made, unlike Unity, which builds them when it
		/// is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
			this.width = width;
			this.height = height;
			format = textureFormat;
			pixels = new Color32[width * height];
		}

		public TextureFormat format { get; }

		// Out of range coordinates repeat, as the default wrap mode does
		int Index(int x, int y) => ((y % height + height) % height) * width + (x % width + width) % width;

		public Color GetPixel(int x, int y) => pixels[Index(x, y)];

		public void SetPixel(int x, int y, Color color) {
			Color32 c = color;
			if (format == TextureFormat.RGB24) c.a = 255;
			pixels[Index(x, y)] = c;
		}

		public Color[] GetPixels() => Array.ConvertAll(pixels, c => (Color)c);

		public void SetPixels(Color[] colors) {
			for (int i = 0; i < colors.Length; i++) SetPixel(i % width, i / width, colors[i]);
		}

		// Nothing is drawn, so the screen reads as black
		public void ReadPixels(Rect source, int destX, int destY) {
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
		}

		/// <summary>
		/// Apply does nothing here; in Unity it uploads the pixels to the GPU.
		/// </summary>
		public void Apply() { }

		// RGBA, 8 bits a channel; rows go top down (texture row 0 is the bottom)
		public byte[] EncodeToPNG() {
			byte[] raw = new byte[(width * 4 + 1) * height];
			int o = 0;
			for (int y = height - 1; y >= 0; y--) {
				raw[o++] = 0;
				for (int x = 0; x < width; x++) {
					Color32 c = pixels[y * width + x];
					raw[o++] = c.r; raw[o++] = c.g; raw[o++] = c.b; raw[o++] = c.a;
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw);

			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 6;

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", packed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteChunk(Stream s, string type, byte[] data) {
			byte[] chunk = new byte[data.Length + 12];
			BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
			data.CopyTo(chunk, 8);
			BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(data.Length + 8), Crc32(chunk.AsSpan(4, data.Length + 4)));
			s.Write(chunk);
		}

		static uint Crc32(ReadOnlySpan<byte> bytes) {
			uint c = 0xFFFFFFFF;
			foreach (byte b in bytes) {
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return ~c;
		}
	}

	// A blank placeholder: no art is loaded
	public class Sprite : Object {
	}
}
