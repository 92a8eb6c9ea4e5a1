namespace BELVINO
{
    /// <summary>
    /// No member has an explicit number, so inserting or reordering members renumbers every later
    /// one, Max included.
    /// </summary>
    public enum SDKLanguageEnum
    {
        /// <summary>
        /// SystemDefault is 0, so an unset language field defaults to it.
        /// </summary>
        SystemDefault,
        /// <summary>
        /// 中文简体
        /// </summary>
        ChineseSimplified,
        /// <summary>
        /// 英文
        /// </summary>
        English,
        /// <summary>
        /// 中文繁体
        /// </summary>
        ChineseTraditional,
        /// <summary>
        /// 日语
        /// </summary>
        Japanese,
        /// <summary>
        /// 韩国
        /// </summary>
        Korean,
        /// <summary>
        /// 越南
        /// </summary>
        Vietnam,
        /// <summary>
        /// 法国
        /// </summary>
        French,
        /// <summary>
        /// 德语
        /// </summary>
        German,
        /// <summary>
        /// 西班牙
        /// </summary>
        Spanish,
        /// <summary>
        /// 意大利
        /// </summary>
        Italian,
        /// <summary>
        /// 荷兰
        /// </summary>
        Dutch,
        /// <summary>
        /// 挪威
        /// </summary>
        Norwegian,
        /// <summary>
        /// 葡萄牙
        /// </summary>
        Portuguese,
        /// <summary>
        /// 土耳其
        /// </summary>
        Turkish,
        /// <summary>
        /// 芬兰语
        /// </summary>
        Finnish,
        /// <summary>
        /// 俄语
        /// </summary>
        Russian,
        /// <summary>
        /// 阿拉伯语
        /// </summary>
        Arabic,
        /// <summary>
        /// 波斯语
        /// </summary>
        Farsi,
        /// <summary>
        /// 印度尼西亚语
        /// </summary>
        Indonesian,
        /// <summary>
        /// 马来西亚语
        /// </summary>
        Malay,
        /// <summary>
        /// 泰语
        /// </summary>
        Thai,
        /// <summary>
        /// Max is 22, one past Thai at 21 and equal to the number of members above it; new
        /// languages go before it.
        /// </summary>
        Max,



    }
}
