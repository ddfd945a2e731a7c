/*
 * Amplitude modulation details 0 to 10, from AFSK and AM through the sideband variants to VSB.
 */
namespace lorsaRen
{
    /// <summary>
    /// VR-Link, see 'enum'
    /// </summary>
    public enum ModulationDetailAplitudeType {
        OTHER = 0,
        AFSK = 1,
        AM = 2,
        CW = 3,
        DSB = 4,
        ISB = 5,
        LSB = 6,
        SSB_FULL = 7,
        SSB_REDUC = 8,
        USB = 9,
        VSB = 10
    }
}
