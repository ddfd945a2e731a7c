namespace lorsaRen {
    /// <summary>
    /// Vol 2 Table 3.6.4 x
    /// </summary>
    public enum MaskedCloaked {
        /// <summary>
        /// NOT_MASKED at 0 is the value of an unset field.
        /// </summary>
        NOT_MASKED = 0,
        MASKED = 1
    }
}
