/*
 * Tests NGUITextureLoader, Download and Url against a local TestServer or a raw TcpListener, while
 * Engine.RunUntil steps frames. Load sets a downloaded PNG on a UITexture, and the loader removes
 * itself whether or not the download worked. LoadIcon fetches through the item_icon URL and writes
 * a cache file under temporaryCachePath only when asked, reading that file on the next cached
 * call. Download retries until a file appears and times out a request that gets no answer. The Url
 * helpers build paths from product ids, platform and language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Cyberix.Utils;
using UnityEngine;
using Xunit;

public class TextureTests
{
	/// <summary>
	/// Encoded once; its 3×2 size is how the tests recognise a loaded image.
	/// </summary>
	private static readonly byte[] Png = new Texture2D(3, 2).EncodeToPNG();

	[Fact]
	public void LoadSetsDownloadedPngAndRemovesLoaderAlsoOnFailure()
	{
		using (var server = new TestServer())
		{
			server.Write("face.png", Png);
			TestEnv.Fresh();
			var go = new GameObject();
			UITexture texture = go.AddComponent<UITexture>();
			go.AddComponent<NGUITextureLoader>().Load(texture, server.Url + "/face.png");
			// RunUntil is true once the loader component has removed itself.
			Assert.True(Engine.RunUntil(() => go.GetComponent<NGUITextureLoader>() == null));
			Assert.Equal(new[] { 3, 2 }, new[] { texture.mainTexture.width, texture.mainTexture.height });

			Texture before = texture.mainTexture;
			go.AddComponent<NGUITextureLoader>().Load(texture, server.Url + "/missing.png");
			Assert.True(Engine.RunUntil(() => go.GetComponent<NGUITextureLoader>() == null));
			// There is exactly one request for the missing file, so a failed Load is not retried.
			// The texture keeps the image it had.
			Assert.Equal(1, server.Count("GET /missing.png"));
			Assert.Same(before, texture.mainTexture);
		}
	}

	[Fact]
	public void LoadIconDownloadsThroughItemIconAndReadsTheCacheWhenAsked()
	{
		IWebProxy saved = HttpClient.DefaultProxy;
		using (var server = new TestServer())
		{
			server.Write("item_icon/huka_01/huka_01_1.png", Png);
			TestEnv.Fresh();
			// The icon URL names a remote host, so requests are routed to the test server through
			// the default proxy. The finally block puts the saved proxy back.
			HttpClient.DefaultProxy = new WebProxy(server.Url);
			try
			{
				// The cache file is named by the lowercase hex MD5 of the UTF-8 id.
				string cache = Path.Combine(Application.temporaryCachePath, Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes("huka_01_1"))));
				Assert.Equal(3, LoadIcon(false).width);
				Assert.False(File.Exists(cache));
				Assert.Equal(3, LoadIcon(true).width);
				Assert.Equal(Png, File.ReadAllBytes(cache));
				Assert.Equal(3, LoadIcon(true).width);
				// The uncached load and the first cached load each fetch, and the third is read
				// from the cache, which gives two requests.
				Assert.Equal(2, server.Count("GET /item_icon/huka_01/huka_01_1.png"));
			}
			finally
			{
				HttpClient.DefaultProxy = saved;
			}
		}
	}

	/// <summary>Loads the icon into a new UITexture and waits until the ItemIcon and the loader are gone.</summary>
	private static Texture LoadIcon(bool useCache)
	{
		var go = new GameObject();
		UITexture texture = go.AddComponent<UITexture>();
		go.AddComponent<NGUITextureLoader>().LoadIcon(texture, "huka_01_1", useCache);
		Assert.True(Engine.RunUntil(() => go.GetComponent<NGUITextureLoader>() == null && go.GetComponent<ItemIcon>() == null));
		return texture.mainTexture;
	}

	[Fact]
	public void DownloadRetriesUntilTheFileIsThereAndTimesOutAStalledRequest()
	{
		using (var server = new TestServer())
		{
			TestEnv.Fresh();
			// The 0.5 passed with the URL bounds how long one attempt waits, as the stalled case
			// below shows.
			var download = new Download(server.Url + "/late.bin", 0.5f);
			new GameObject().AddComponent<MonoBehaviour>().StartCoroutine(download.Execute());
			// Two requests for the absent file show a retry, with Bytes still null.
			Assert.True(Engine.RunUntil(() => server.Count("GET /late.bin") >= 2));
			Assert.Null(download.Bytes);
			server.Write("late.bin", new byte[] { 7, 8, 9 });
			Assert.True(Engine.RunUntil(() => download.Bytes != null));
			Assert.Equal(new byte[] { 7, 8, 9 }, download.Bytes);
		}

		// A server that takes the connection and never answers: the attempt times out and another starts.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var stalled = new List<TcpClient>();
		// Accepted connections are held open without a reply. Stop makes AcceptTcpClient throw a
		// SocketException, which ends the loop.
		Task.Run(() => { try { while (true) { var c = listener.AcceptTcpClient(); lock (stalled) stalled.Add(c); } } catch (SocketException) { } });
		try
		{
			TestEnv.Fresh();
			var download = new Download("http://" + listener.LocalEndpoint + "/stalled.bin", 0.5f);
			new GameObject().AddComponent<MonoBehaviour>().StartCoroutine(download.Execute());
			// A second connection can only come after the first attempt has given up.
			Assert.True(Engine.RunUntil(() => { lock (stalled) return stalled.Count >= 2; }));
			Assert.True(download.Timeout);
			Assert.Null(download.Bytes);
		}
		finally
		{
			listener.Stop();
			// Closes every held connection once the listener has stopped.
			lock (stalled) stalled.ForEach(c => c.Close());
		}
	}

	[Fact]
	public void UrlsCutProductIdsSplitFaceIdsAndFollowPlatformAndLanguage()
	{
		const string assets = "http://assets.game-backend.example/";
		const string id = "huka_01_02_2a2b_1";
		try
		{
			// The folder is the product id without its last underscore part: huka_01_02_2a2b_1
			// gives huka_01_02_2a2b.
			Assert.Equal(assets + "item_raw/huka_01_02_2a2b/" + id, Url.ItemRaw(id));
			Assert.Equal(assets + "item_icon/huka_01_02_2a2b/" + id + ".png", Url.ItemIcon(id));
			// The face id's first eight characters become four two-letter folders ahead of the
			// full id, followed by a v= query.
			Assert.StartsWith(assets + "app/user_face_image/ab/cd/ef/gh/abcdefgh-1234?v=", Url.FaceImage("abcdefgh-1234"));
			Assert.Equal(assets + "relative_icon/com.example.app.png", Url.RelativeIcon("com.example.app"));
			Assert.Equal(assets + "item_bundle/5.6/iPhone/huka_01_02_2a2b/" + id + ".unity3d", Url.ItemBundle(id, "5.6", false));
			// With true, ItemBundle points at the bundle inside the app: here a file URL under
			// streamingAssetsPath, on Android a jar URL into dataPath.
			Assert.Equal("file://" + Application.streamingAssetsPath + "/Bundles/iPhone/" + id + ".unity3d", Url.ItemBundle(id, "5.6", true));
			Assert.Equal("https://api.game-backend.example/in_app/help?lang=en", Url.helpUrl);

			// Android changes the platform folder, and Japanese changes the lang query to jp. The
			// finally block sets both back to LinuxPlayer and English for later tests.
			Application.platform = RuntimePlatform.Android;
			Application.systemLanguage = SystemLanguage.Japanese;
			Assert.Equal(assets + "item_bundle/5.6/Android/huka_01_02_2a2b/" + id + ".unity3d", Url.ItemBundle(id, "5.6", false));
			Assert.Equal("jar:file://" + Application.dataPath + "!/assets/Bundles/Android/" + id + ".unity3d", Url.ItemBundle(id, "5.6", true));
			Assert.Equal("https://api.game-backend.example/users/password/new?lang=jp", Url.passwordResetUrl);
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.systemLanguage = SystemLanguage.English;
		}
	}
}
