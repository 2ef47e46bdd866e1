/*
 * Sets an NGUI texture either straight from a URL or through an ItemIcon component, then removes
 * itself. Each loader serves one load.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

/// <summary>
/// NGUITextureのLoader
/// </summary>
public class NGUITextureLoader : MonoBehaviour
{
	/// <summary>
	/// The target is stored for the pending callback, so a second Load before the first completes
	/// redirects the result.
	/// </summary>
	private UITexture mTexture;

	/// <summary>
	/// とりあえず動作を確認するための暫定WebLoad
	/// </summary>
	public void Load(UITexture texture ,string url)
	{
		mTexture = texture;

		StartCoroutine(LoadFromWeb(url));
	}

	/// <summary>
	/// IconのLoad
	/// </summary>
	public void LoadIcon(UITexture texture ,string iconName, bool useCache)
	{
		mTexture = texture;

		// The ItemIcon is added to this GameObject so that OnTextureLoaded can find it again with
		// GetComponent.
		ItemIcon itemIcon = gameObject.AddComponent<ItemIcon>();

		itemIcon.OnTextureLoaded += OnTextureLoaded;

		itemIcon.LoadIcon(iconName, useCache);
	}

	/// <summary>
	/// (NGUI)Textureのロード完了
	/// </summary>
	void OnTextureLoaded(Texture2D texture)
	{
		mTexture.mainTexture = texture;

		// The handler is removed before the icon component is destroyed, then this loader destroys
		// itself.
		ItemIcon itemIcon = GetComponent<ItemIcon>();

		itemIcon.OnTextureLoaded -= OnTextureLoaded;

		Destroy(itemIcon);
		Destroy(GetComponent<NGUITextureLoader>());
	}

	private IEnumerator LoadFromWeb(string url)
	{
		var www = new WWW(url);

		yield return www;

		// On an error the texture stays unchanged, yet the loader is still destroyed below.
		if(www.isDone && www.error == null)
		{
			mTexture.mainTexture = www.texture;
		}
		www.Dispose();

		Destroy(GetComponent<NGUITextureLoader>());
	}
}
