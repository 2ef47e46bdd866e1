using UnityEngine;

/// <summary>
/// UI root of the scene.
/// </summary>
public class UI : MonoBehaviour {
    public static UI Instance { get; private set; }

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Instantiates the prefab at path under the UI root.
    /// </summary>
    public GameObject Create(string path) {
        return Utils.Instantiate(Resources.Load(path), transform);
    }
}
