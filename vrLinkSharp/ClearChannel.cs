namespace lorsaRen
{
    /// <summary>
    /// Vol 2 table 3.6.4 ee
    /// </summary>
    public enum ClearChannel {
        /// <summary>
        /// NOT_CLEAR is 0, so a default ClearChannel reads as not clear.
        /// </summary>
        NOT_CLEAR = 0,
        CLEAR = 1
    }
}
