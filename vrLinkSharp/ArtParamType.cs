namespace lorsaRen {
    /// <summary>
    /// Table 7.1
    /// </summary>
    public enum ArtParamType {
        /// <summary>
        /// Position and PositionType +1. (Such multi-value per ArtType values are vendor-extensions, not part of the formal DIS standard.)
        /// </summary>
        Position = 1,

        /// <summary>
        /// The rate of change of the position.
        /// </summary>
        PositionRate = 2,

        /// <summary>
        /// Angle formed by an entity that can open or close. An example of an extension angle is the “sweep” angle of the wings on a variable wing geometry aircraft. 7.6.2
        /// </summary>
        Extension = 3,

        /// <summary>
        /// Change in extension angle per unit time.
        /// </summary>
        ExtensionRate = 4,

        /// <summary>
        /// Every odd value is a quantity and the even value after it is that quantity's rate, as
        /// with X at 5 and XRate at 6.
        /// </summary>
        X = 5,

        XRate = 6,

        Y = 7,

        YRate = 8,

        /// <summary>
        /// Z and ZRate close the linear pairs at 10. The angular pairs run from Azimuth at 11 to
        /// RotationRate at 16.
        /// </summary>
        Z = 9,

        ZRate = 10,

        /// <summary>
        /// Azimuth angle, one of three orientation angles used to orient an entity in three dimensions. 7.6.3
        /// </summary>
        Azimuth = 11,

        /// <summary>
        /// Change in azimuth per unit time.
        /// </summary>
        AzimuthRate = 12,

        /// <summary>
        /// Part orientation elevation angle. 7.6.3
        /// </summary>
        Elevation = 13,

        /// <summary>
        /// Change in elevation per unit time.
        /// </summary>
        ElevationRate = 14,

        /// <summary>
        /// Part orientation rotation angle. 7.6.3
        /// </summary>
        Rotation = 15,

        /// <summary>
        /// Change in rotation angle per unit time.
        /// </summary>
        RotationRate = 16 //0x10
    }
}
