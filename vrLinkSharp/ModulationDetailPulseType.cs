/*
 * Pulse modulation details: other, pulse, X band and Y band.
 */
namespace lorsaRen
{
    public enum ModulationDetailPulseType {
        OTHER = 0,
        PULSE = 1,
        X_BAND = 2,
        Y_BAND = 3
    }
}
