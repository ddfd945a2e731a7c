/*
 * Force codes: zero for other, then friendly, opposing and neutral.
 */
namespace lorsaRen {
    public enum ForceType {
        OTHER = 0,
        FRIENDLY = 1,
        OPPOSING = 2,
        NEUTRAL = 3
    }
}
