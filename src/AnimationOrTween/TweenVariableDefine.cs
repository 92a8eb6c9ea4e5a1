using UnityEngine;


namespace AnimationOrTween
{
    /// <summary>
    /// 动画方向
    /// </summary>
    [DoNotObfuscateNGUI]
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are -1 and 1, so a direction can serve as a sign.
        /// </summary>
        Reverse = -1, //反向
        Toggle = 0, // 由当前方向调整
        Forward = 1, //正向
    }

    /// <summary>
    /// 使能的条件
    /// </summary>
    [DoNotObfuscateNGUI]
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState //忽略禁用状态
    };

    /// <summary>
    /// 此项关闭时的条件
    /// </summary>
    [DoNotObfuscateNGUI]
    public enum DisableCondition
    {
        /// <summary>
        /// Values match Direction: -1 after Reverse, 1 after Forward.
        /// </summary>
        DisableAfterReverse = -1,  //在反向之后禁用
        DoNotDisable = 0, //不可关闭
        DisableAfterForward = 1, //在正向之后
    };

}
