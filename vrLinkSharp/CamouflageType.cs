namespace lorsaRen
{
    /// <summary>
    /// Vol 2 3.6.4 b
    /// </summary>
    public enum CamouflageType {
        /// <summary>
        /// A two-state flag, so any value other than 0 or 1 is unnamed.
        /// </summary>
        OFF = 0,
        ON = 1
    }
}
