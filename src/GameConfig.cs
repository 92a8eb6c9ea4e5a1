/*
 * Holds the game's tuning values as public static fields covering hand-card layout, scaling,
 * timing, screen positions, card background colors, resource path templates and map scrolling.
 * None are const or readonly, so any code can change them at runtime and every reader sees the
 * change. The values only take effect where other code reads them.
 */
using UnityEngine;

public class GameConfig
{
    public static string version = "1.0.0";

    /// <summary>
    /// Nine nondecreasing values from 0 to 5, with 3 repeated twice and 5 three times.
    /// </summary>
    public static int[] fixDepthArr =
    {
        0,
        1,
        2,
        3,
        3,
        4,
        5,
        5,
        5,
    };

    public static float hand2BigTime = 0.2f;
    public static int handCardDepthCd = 10;
    public static int cardHighDepth = 100000;
    public static int cardMiddleDepth = 100000;
    public static float handCardMaxRotate = 20f;
    public static float handCardYFactor = 1250;
    public static float handCardMoveSpeed = 800f;
    public static float handCardPosY = 345f;
    public static float bag2HandMaxCd = 0.1f;

    public static Vector2 handCardScale = new Vector2(0.6f, 0.6f);
    public static Vector2 selectBigCardScale = new Vector2(0.95f, 0.95f);
    public static int handMaxWidth = 450;

    public static int handMaxSpace = 170;

    public static Vector2 cardCopyPos = new Vector2(0f, 0f);
    public static Vector2 cardDeathPos = new Vector2(400f, 100f);
    public static Vector2 cardOtherPos = new Vector2(240f, 200);
    public static Vector2 cardUsedPos = new Vector2(-400f, 100f);
    public static float selectBigCardPosY = -30f;

    // 其他玩家出一张牌，非指令消耗发牌，牌从超过左边后继续向左出去的cd
    public static float otherPlayCardCd = 1.5f;

    // 其他玩家turn开始时间
    public static float otherTurnStartCd = 1f;

    /// <summary>
    /// Colors are stored as #RRGGBB hex text and must be parsed into a Color before use.
    /// </summary>
    public static string cardBgColorRed = "#FF9473";
    public static string cardBgColorYellow = "#74FF74";
    public static string cardBgColorBlue = "#75D0FF";

    /// <summary>
    /// Each template holds a {0} slot, so string.Format(modelSpinePath, "a") yields
    /// Prefab/SpinePrefab/Person/a.prefab.
    /// </summary>
    public static string modelSpinePath = "Prefab/SpinePrefab/Person/{0}.prefab";
    public static string effectSpinePath = "Prefab/SpinePrefab/Effect/{0}.prefab";
    public static string effectParticlePath = "Prefab/Particle/{0}.prefab";

    /// <summary>
    /// Ends with a slash, so appending mapFirstName gives Texture/Map/bg_0.
    /// </summary>
    public static string mapPath = "Texture/Map/";
    public static string mapFirstName = "bg_0";
    public static float mapMoveSpeed = 150f;
    public static float screenFactor = 1f;
}
