namespace BELVINO
{
    /// <summary>
    /// Explicit, non-sequential values; an unset field is 0, which is Default. New members need
    /// explicit values.
    /// </summary>
    public enum PaySDKChanelEnum
    {
        /// <summary>
        /// 使用默认值
        /// </summary>
        Default = 0,
        /// <summary>
        /// ios使用WX android使用AliPay
        /// </summary>
        DiffByPlat = 1,
        /// <summary>
        /// 支付宝随机微信
        /// </summary>
        AliPayAndWeChat = 999,
        /// <summary>
        /// 阿里支付
        /// </summary>
        AliPay = 6,
        /// <summary>
        /// 微信支付
        /// </summary>
        WeChat = 7,
    }
}
