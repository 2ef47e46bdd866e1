using UnityEngine;

/// <summary>
/// Destroys its object after a time.
/// </summary>
public class DestroyMyself : MonoBehaviour {
    public void Set(float seconds) {
        Destroy(gameObject, seconds);
    }
}
