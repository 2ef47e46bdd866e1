using UnityEngine;

/// <summary>
/// The player's unit.
/// </summary>
public class MyUnit : MonoBehaviour {
}
