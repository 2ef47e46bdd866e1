/*
 * Each frame sizes a found BoxCollider to the renderer's world bounds, undoing the parent's yaw so
 * it stays axis-aligned.
 */
using UnityEngine;

public class CharaAdjustCollider : MonoBehaviour {
	
	private BoxCollider box;
	
	
	void Start () {
		box = GetComponentInChildren<BoxCollider>();
	}
	
	void Update () {
		var parentYaw = transform.parent.transform.rotation.eulerAngles.y;
		box.transform.localRotation = Quaternion.AngleAxis(-parentYaw, Vector3.up);
		box.center = renderer.bounds.center - transform.position;
		box.size = renderer.bounds.size;
	}
}
