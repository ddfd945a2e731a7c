namespace lorsaRen {
    /// <summary>
    /// 3.6.4 m
    /// </summary>
    public enum Flaming {
        /// <summary>
        /// A two-state flag with OFF as the zero default.
        /// </summary>
        OFF = 0,
        ON = 1
    }
}
