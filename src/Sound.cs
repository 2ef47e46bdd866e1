using UnityEngine;

/// <summary>
/// Sound manager.
/// </summary>
public class Sound : MonoBehaviour {
    public static Sound Instance { get; private set; }

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Plays the sound effect at path.
    /// </summary>
    public void PlaySE(string path, Vector3 position) {
        AudioClip clip = Resources.Load(path) as AudioClip;
        AudioSource.PlayClipAtPoint(clip, position);
    }
}
