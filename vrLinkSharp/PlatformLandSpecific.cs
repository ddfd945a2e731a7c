namespace lorsaRen {
    public enum PlatformLandAnySmallWheeledUtilityVehicle    {
        /// <summary>
        /// CivilianCar is 0, the default, so an unset field reads as a civilian car.
        /// </summary>
        CivilianCar     =   0
        // '0' Civilian-Car
    }
    /// <summary>
    /// Currently only one kind of country 
    /// </summary>
    public enum PlatformLandUKTank    {
        ChallengerMBT   =   2
        // '2' Challenger-MBT
    }
    public enum PlatformLandUSArmoredFightingVehicle    {
        /// <summary>
        /// M2 and M3 share 1 and cannot be told apart once cast from a number. ToString may yield
        /// either name.
        /// </summary>
        M2      =   1,
        // '1' M-2,
        M3      =   1,
        // '1' M-3,
        M113    =   3
        // '3' M-113
    }
    public enum PlatformLandUSArmoredUtilityVehicle    {
        M88         =   1,
        // '1' M-88,
        M577    =   11
        // '11' M-577
    }
    public enum PlatformLandUSSRArmoredFightingVehicle    {
        BMP1    =   1,
        // '1' BMP-1,
        BMP2    =   2,
        // '2' BMP-2,
        BRDM1   =   3,
        // '3' BRDM-1,
        MTLB    =   7
        // '7' MT-LB
    }
    public enum PlatformLandUSSRLargeWheeledUtilityVehicle    {
        ZIL157  =   6,
        // '6' ZIL-157,
        GAZ66   =   8,
        // '8' GAZ-66,
        Ural375 =   9
        // '9' URAL-375
    }
}
