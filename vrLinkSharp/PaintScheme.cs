namespace lorsaRen
{
    /// <summary>
    /// Vol 2 3.6.4 c
    /// </summary>
    public enum PaintScheme {
        /// <summary>
        /// UNIFORM_COLOR at 0 is the default for an unset scheme.
        /// </summary>
        UNIFORM_COLOR = 0,
        CAMOUFLAGE = 1
    }
}
