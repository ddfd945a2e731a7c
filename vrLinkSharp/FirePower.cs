namespace lorsaRen
{
    /// <summary>
    /// Vol 2, Table 3.6.4 aa
    /// </summary>
    public enum FirePower {
        /// <summary>
        /// The default 0 means no firepower kill. Only 1 marks a kill.
        /// </summary>
        NO_FIREPOWER_KILL = 0,
        FIREPOWER_KILL = 1
    }
}
