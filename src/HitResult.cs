/*
 * Bundles a hit object, its item type string, and distance.
 */
using UnityEngine;

public struct HitResult
{
	public GameObject go;
	public string itemType;
	public float distance;
}
