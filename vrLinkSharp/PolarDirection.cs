namespace lorsaRen
{
    /// <summary>
    /// cardinal points can be used for direction of movement, or location with respect
    /// to a central point
    /// </summary>
    public enum PolarDirection
    {
        /// <summary>
        /// The order is not clockwise; code must compare by name, not by numeric adjacency.
        /// </summary>
        East = 0,
        West = 1,
        North = 2,
        South = 3  
    }
}
