namespace lorsaRen {
    /// <summary>
    /// Vol 2 Table 3.6.4 v
    /// </summary>
    public enum ConcealedStationary {
        /// <summary>
        /// Mirrors Concealed, but converting between the two needs an explicit cast.
        /// </summary>
        NOT_CONCEALED = 0,
        CONCEALED = 1
    }
}
