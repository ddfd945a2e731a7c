/*
 * Major modulation codes 0 to 7; each nonzero code has a detail enum with a matching name.
 */
namespace lorsaRen
{
    public enum ModulationMajorType {
        OTHER = 0,
        AMPLITUDE = 1,
        AMPLITUDE_ANGLE = 2,
        ANGLE = 3,
        COMBINATION = 4,
        PULSE = 5,
        UNMODULATED = 6,
        CARRIER_PHASE_SHIFT = 7
    }
}
