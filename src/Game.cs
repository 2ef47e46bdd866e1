using UnityEngine;

/// <summary>
/// ゲーム全体の管理. Game prefab; kept across scenes.
/// </summary>
public class Game : MonoBehaviour {
    /// <summary>
    /// Platform IDs of each social key (key, Google Play ID, Game Center ID). They belong to the
    /// platform consoles; these placeholder values must be replaced before reports can arrive.
    /// </summary>
    private static readonly string[,] SOCIAL_IDS = {
        { C.SOCIAL_LB_SCORE, "YOUR_GOOGLE_LB_SCORE", "YOUR_APPLE_LB_SCORE" },
        { C.SOCIAL_AC_SHOPLV2, "YOUR_GOOGLE_AC_SHOPLV2", "YOUR_APPLE_AC_SHOPLV2" },
        { C.SOCIAL_AC_SHOPLV3, "YOUR_GOOGLE_AC_SHOPLV3", "YOUR_APPLE_AC_SHOPLV3" },
        { C.SOCIAL_AC_SHOPLV4, "YOUR_GOOGLE_AC_SHOPLV4", "YOUR_APPLE_AC_SHOPLV4" },
        { C.SOCIAL_AC_SHOPLV5, "YOUR_GOOGLE_AC_SHOPLV5", "YOUR_APPLE_AC_SHOPLV5" },
        { C.SOCIAL_AC_SHOPLV6, "YOUR_GOOGLE_AC_SHOPLV6", "YOUR_APPLE_AC_SHOPLV6" },
        { C.SOCIAL_AC_SHOPLV7, "YOUR_GOOGLE_AC_SHOPLV7", "YOUR_APPLE_AC_SHOPLV7" },
        { C.SOCIAL_AC_SHOPLV8, "YOUR_GOOGLE_AC_SHOPLV8", "YOUR_APPLE_AC_SHOPLV8" },
        { C.SOCIAL_AC_SHOPLV9, "YOUR_GOOGLE_AC_SHOPLV9", "YOUR_APPLE_AC_SHOPLV9" },
        { C.SOCIAL_AC_SHOPLVMAX, "YOUR_GOOGLE_AC_SHOPLVMAX", "YOUR_APPLE_AC_SHOPLVMAX" },
    };

    public static Game Instance { get; private set; }

    public GameModel Model { get; private set; }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        Instance = this;
        Model = new GameModel();
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start() {
        for (int i = 0; i < SOCIAL_IDS.GetLength(0); i++) {
            SocialMng.Instance.AddMappingID(SOCIAL_IDS[i, 0], SOCIAL_IDS[i, 1], SOCIAL_IDS[i, 2]);
        }
    }

    /// <summary>
    /// シーン切替
    /// </summary>
    public void ChangeScene(SceneType type) {
        Application.LoadLevel((int)type);
    }
}
