namespace lorsaRen
{
    /// <summary>
    /// 3.6.4 h
    /// </summary>
    public enum InternalHeatStatus {
        /// <summary>
        /// A two-state flag, with OFF at 0 as the unset default.
        /// </summary>
        OFF = 0,
        ON = 1
    }
}
