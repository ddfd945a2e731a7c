namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 w. This code is indicates if forces are less able to be seen as they move under cover
    /// versus bounding in the open.
    /// </summary>
    public enum ConcealedMovement {
        /// <summary>
        /// The default value 0 means open movement, not rushing between cover.
        /// </summary>
        OPEN_MOVEMENT = 0,
        RUSH_BETWEEN_COVER = 1
    }
}
