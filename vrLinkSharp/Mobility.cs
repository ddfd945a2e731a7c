namespace lorsaRen {
    /// <summary>
    /// VR-Link 3.6.4 aa
    /// </summary>
    public enum Mobility {
        /// <summary>
        /// The default 0 means no mobility kill. Only 1 marks one.
        /// </summary>
        NO_MOBILITY_KILL = 0,
        MOBILITY_KILL = 1
    }
}
