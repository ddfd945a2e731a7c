namespace lorsaRen {
    /// <summary>
    /// Values from Table 7.1
    /// </summary>
    public enum ParameterTypes {
        /// <summary>
        /// Has the same numbers as ArtParamType, but is a separate type, so converting between them
        /// needs an explicit cast.
        /// </summary>
        POSITION = 1,
        POSITIONRATE = 2,
        /// <summary>
        /// Section 7.6.2 of SISO-REF-010-2019, example: sweep angle of a variable wing 
        /// </summary>
        EXTENSION = 3,
        EXTENSIONRATE = 4,
        X = 5,
        XRATE = 6,
        Y = 7,
        YRATE = 8,
        Z = 9,
        ZRATE = 10,
        /// <summary>
        /// Section 7.6.3, side-to-side movement.
        /// </summary>
        AZIMUTH = 11,
        AZIMUTHRATE = 12,
        ELEVATION = 13,
        ELEVATIONRATE = 14,
        ROTATION = 15,
        ROTATIONRATE = 16
    }
}
