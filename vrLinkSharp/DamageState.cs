namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 y
    /// </summary>
    public enum DamageState {
        /// <summary>
        /// Ordered by severity, so NONE &lt; SLIGHT &lt; MODERATE &lt; DESTROYED holds in numeric
        /// comparisons.
        /// </summary>
        NONE = 0,
        SLIGHT = 1,
        MODERATE = 2,
        DESTROYED = 3
    }
}
