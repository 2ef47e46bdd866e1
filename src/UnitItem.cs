/*
 * Holds an item's type, face textures and optional sphere collider, all given by Set. ChangeFace,
 * for Face items only, swaps the main texture of the skinned mesh Awake found; Raycast tests the
 * collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitItem : MonoBehaviour
{
	private SkinnedMeshRenderer smr;
	private SphereCollider sc;
	private Dictionary<string, Texture2D> subTextures;
	private string itemType;
	
	public string Type { get { return this.itemType; } }
	public bool HasCollider { get { return this.sc != null; } }
	
	void Awake()
	{
		this.smr = GetComponentInChildren<SkinnedMeshRenderer>();
	}
	
	public void Set(string itemType, Dictionary<string, Texture2D> subTextures, SphereCollider sphereCollider)
	{
		this.itemType = itemType;
		this.subTextures = subTextures;
		this.sc = sphereCollider;
	}
	
	public void ChangeFace(string faceType)
	{
		if (this.itemType != ItemType.Face)
			return;
		
		if (faceType == null)
		{
			Debug.LogWarning("faceType is null.");
			faceType = string.Empty;
		}
		
		// Face keys are suffixes; a missing map or key leaves the texture unchanged.
		if (this.subTextures == null || !this.subTextures.ContainsKey(faceType))
			return;
		
		this.smr.material.mainTexture = this.subTextures[faceType];
	}
	
	public void Raycast(Ray ray, out RaycastHit hitInfo, float distance)
	{
		// Without a collider hitInfo is a default hit, with no collider.
		if (this.sc == null)
		{
			hitInfo = new RaycastHit();
			return;
		}
		this.sc.Raycast(ray, out hitInfo, distance);
	}
}
