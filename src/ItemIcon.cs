using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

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
	/// Yields one frame and finishes without raising OnTextureLoaded, so subscribers are never
	/// called.
	/// </summary>
	private IEnumerator StartLoadIcon(string iconName, bool useCache)
	{
		yield return null;
	}
}
