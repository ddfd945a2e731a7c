namespace lorsaRen {
    /// <summary>
    /// Vol 2 Table 3.6.4 u
    /// </summary>
    public enum Concealed {
        /// <summary>
        /// Uses the same 0/1 layout as ConcealedStationary, but is a distinct enum type.
        /// </summary>
        NOT_CONCEALED = 0,
        CONCEALED = 1
    }
}
