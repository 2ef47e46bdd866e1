using UnityEngine;

/// <summary>
/// Base of the scene scripts that need the Game object.
/// </summary>
public class GameBehaviour : MonoBehaviour {
    /// <summary>
    /// Makes the Game from its prefab when there is none yet.
    /// </summary>
    protected void BaseAwake() {
        if (Game.Instance == null) {
            Instantiate(Resources.Load(ResPath.Game));
        }
    }
}
