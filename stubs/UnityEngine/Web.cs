// Stand-in for the game engine (UnityEngine): textures kept as PNG bytes (nothing is drawn) and WWW /
// WWWForm doing real HTTP through HttpClient (its usual proxy variables apply) and file:// reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		private byte[] png;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>Takes PNG bytes; the size is read from the image header.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			png = data;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}

		/// <summary>Copies the screen; the stand-in renders nothing, so the texture stays blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		/// <summary>The loaded PNG, or a blank (black) PNG of this size.</summary>
		public byte[] EncodeToPNG()
		{
			if (png != null) return png;
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 });
			Chunk(ms, "IHDR", header.ToArray());
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		private static void WriteInt(Stream s, int v)
		{
			s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
		}

		private static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			s.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, (int)~crc);
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			files.Add(Tuple.Create(fieldName, contents, fileName, mimeType));
		}
	}

	/// <summary>
	/// A request started at once: GET, or POST of a form (multipart when a file is attached); file:// is read from disk.
	/// error is null on success, else the failed status or the connection's message.
	/// </summary>
	public class WWW : IDisposable
	{
		private Task task;
		private Texture2D tex;

		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (tex == null)
				{
					tex = new Texture2D(0, 0) { name = url };
					tex.LoadImage(bytes);
				}
				return tex;
			}
		}

		public WWW(string url, WWWForm form = null)
		{
			this.url = url;
			task = Task.Run(() => Fetch(form));
		}

		private async Task Fetch(WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
					return;
				}
				using (var client = new HttpClient())
				{
					HttpResponseMessage res;
					if (form == null)
					{
						res = await client.GetAsync(url);
					}
					else if (form.files.Count == 0)
					{
						res = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					}
					else
					{
						var content = new MultipartFormDataContent();
						foreach (var f in form.fields) content.Add(new StringContent(f.Value), f.Key);
						foreach (var f in form.files)
						{
							var file = new ByteArrayContent(f.Item2);
							file.Headers.ContentType = MediaTypeHeaderValue.Parse(f.Item4);
							content.Add(file, f.Item1, f.Item3);
						}
						res = await client.PostAsync(url, content);
					}
					bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public void Dispose()
		{
		}
	}
}
