/*
 * Angle modulation details: other, FM, FSK and PM, numbered 0 to 3.
 */
namespace lorsaRen
{
    public enum ModulationDetailAngleType {
        OTHER = 0,
        FM = 1,
        FSK = 2,
        PM = 3
    }
}
