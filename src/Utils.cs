using UnityEngine;

/// <summary>
/// Utilities.
/// </summary>
public class Utils {
    /// <summary>
    /// Instantiates original under parent at local position zero and scale one.
    /// </summary>
    public static GameObject Instantiate(Object original, Transform parent) {
        GameObject go = Object.Instantiate(original) as GameObject;
        Transform tr = go.transform;
        tr.parent = parent;
        tr.localPosition = Vector3.zero;
        tr.localScale = Vector3.one;
        return go;
    }
}
