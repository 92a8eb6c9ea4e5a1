namespace BELVINO
{
    /// <summary>
    /// Implicit values: Success 0, Filed 1, NeedCheckSesson 2, in declaration order.
    /// </summary>
    public enum LoginStat
    {
        /// <summary>
        /// The success
        /// </summary>
        Success,
        /// <summary>
        /// The failed
        /// </summary>
        Filed,
        /// <summary>
        /// On iOS, the user has a Facebook Account, but not setup on the device and no Game Center session.
        /// </summary>
        NeedCheckSesson,
    }
}
