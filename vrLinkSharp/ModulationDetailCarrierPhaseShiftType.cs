/*
 * Carrier phase shift detail enum with only zero, for other.
 */
namespace lorsaRen {
    public enum ModulationDetailCarrierPhaseShiftType
    {
        OTHER = 0
    }
}
