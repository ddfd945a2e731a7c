/*
 * Unmodulated detail codes: zero for other, one for CONTINOUS_WAVE.
 */
namespace lorsaRen
{
    public enum ModulationDetailUnmodulatedType {
        OTHER = 0,
        CONTINOUS_WAVE = 1
    }
}
