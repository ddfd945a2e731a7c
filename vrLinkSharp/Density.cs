namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 dd
    /// </summary>
    public enum Density {
        /// <summary>
        /// Ordered from CLEAR to OPAQUE, so a larger value means denser.
        /// </summary>
        CLEAR = 0,
        HAZY = 1,
        DENSE = 2,
        VERY_DENSE = 3,
        OPAQUE = 4
    }
}
