/*
 * Combination detail codes: zero for other, one for amplitude, angle and pulse together.
 */
namespace lorsaRen
{
    public enum ModulationDetailCombinationType {
        OTHER = 0,
        AMPLITUDE_ANGLE_PULSE = 1
    }
}
