using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using Cyberix.Utils;

public class ItemIcon : MonoBehaviour 
{
	public delegate void TextureEventHandler(Texture2D texture);

	private Texture2D texture;
	public TextureEventHandler OnTextureLoaded;
	
	public void LoadIcon(string iconName, bool useCache)
	{
		StartCoroutine(StartLoadIcon(iconName, useCache));
	}

	/// <summary>
	/// Loads the icon (from the cache file when useCache and there is one, else by download,
	/// kept in the cache when useCache) and raises OnTextureLoaded.
	/// </summary>
	private IEnumerator StartLoadIcon(string iconName, bool useCache)
	{
		string cachePath = Path.Combine(Application.temporaryCachePath, Crypto.Md5(iconName));
		byte[] bytes;
		if (useCache && File.Exists(cachePath))
		{
			bytes = File.ReadAllBytes(cachePath);
		}
		else
		{
			Download download = new Download(Url.ItemIcon(iconName), 1.0f);
			yield return StartCoroutine(download.Execute());
			bytes = download.Bytes;
			if (useCache)
			{
				Directory.CreateDirectory(Application.temporaryCachePath);
				File.WriteAllBytes(cachePath, bytes);
			}
		}

		texture = new Texture2D(2, 2);
		texture.LoadImage(bytes);
		OnTextureLoaded(texture);
	}
}
