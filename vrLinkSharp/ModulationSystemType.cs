/*
 * Radio modulation system codes 0 to 8, with zero meaning other and one generic.
 */
namespace lorsaRen
{
    public enum ModulationSystemType {
        OTHER = 0,
        GENERIC = 1,
        HQ = 2,
        HQII = 3,
        HQIIA = 4,
        SINCGARS = 5,
        CCTT_SINCGARS = 6,
        EPLRS = 7,
        JTIDS = 8
    }
}
