/*
 * Beam function codes from 0 to 17, so that a received number can be cast to a named purpose such
 * as search, tracking, jamming or identification.
 */
namespace lorsaRen
{
    /// <summary>
    /// 7.2.51 but actually 7.2.2
    /// </summary>
    public enum BeamFunc {
        Other = 0, //0
        Search = 1, //RD/ESM/EW
        HeightFinder = 2,
        Acquisition = 3,
        Tracking = 4,
        AcquisitionAnracking = 5,
        CommandGuidance = 6,
        Illumination = 7,
        RangeOnlyRadar = 8,
        MissileBeacon = 9,
        MissileFuze = 10,
        ActiveRadarMissileSeeker = 11,
        Jammer = 12,
        IFF = 13,
        NavWeather = 14,
        Meteorological = 15,
        DataTransmission = 16,
        NavDirectionalBeacon = 17
    }
}
