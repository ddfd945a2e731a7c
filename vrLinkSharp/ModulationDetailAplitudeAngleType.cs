namespace lorsaRen
{
    /// <summary>
    /// Table 3.6.1 j
    /// </summary>
    public enum ModulationDetailAplitudeAngleType {
        /// <summary>
        /// Only OTHER at 0 and APLITUDE_ANGLE at 1 are named.
        /// </summary>
        OTHER = 0,
        APLITUDE_ANGLE = 1
    }
}
