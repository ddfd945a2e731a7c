namespace lorsaRen {
    /// <summary>
    /// Generic types of antenna patterns.
    /// Values from section  7.2.3 table 74
    /// </summary>
    public enum AntennaPatternType {
        /// <summary>
        /// ISO's unique id 7.2.3 b 1
        /// </summary>
        OMNIDIRECTIONAL = 0,
        /// <summary>
        /// The polarization gain matrix, which defines the complex antenna gain by azimuth and elevation, is calculated using a beam antenna pattern record (see 7.32). 7.2.3 b 2
        /// </summary>
        BEAM = 1,

        /// <summary>
        /// The polarization gain matrix, which defines the complex antenna gain by azimuth and elevation, is calculated using a spherical harmonic series. 7.2.3 b 3.
        /// </summary>
        SPHERICALHARMONIC = 2,
    }
}
