namespace lorsaRen
{
    /// <summary>
    /// From VR-Link 3.6.4 q
    /// </summary>
    public enum FrozenStatus {
        /// <summary>
        /// NOT_FROZEN at 0 is the default for an unset status field.
        /// </summary>
        NOT_FROZEN = 0,
        FROZEN = 1
    }
}
