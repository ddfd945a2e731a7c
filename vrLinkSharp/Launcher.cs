namespace lorsaRen
{
    /// <summary>
    /// From VR-Link 3.6.4 q
    /// </summary>
    public enum Launcher {
        /// <summary>
        /// OFF at 0 is the state of an unset field.
        /// </summary>
        OFF = 0,
        ON = 1
    }
}
