/*
 * Compliance codes from 0 to 14. They run from detained and surrender through fists, graded verbal
 * abuse and passive resistance to six levels of non-lethal weapon use.
 */
namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 z
    /// </summary>
    public enum Compliance {
        DETAINED = 0,
        SURRENDER = 1,
        USING_FISTS = 2,
        VERBAL_ABUSE_1 = 3,
        VERBAL_ABUSE_2 = 4,
        VERBAL_ABUSE_3 = 5,
        PASSIVE_RESISTANCE_1 = 6,
        PASSIVE_RESISTANCE_2 = 7,
        PASSIVE_RESISTANCE_3 = 8,
        USING_NONLETHAL_WEAPON_1 = 9,
        USING_NONLETHAL_WEAPON_2 = 10,
        USING_NONLETHAL_WEAPON_3 = 11,
        USING_NONLETHAL_WEAPON_4 = 12,
        USING_NONLETHAL_WEAPON_5 = 13,
        USING_NONLETHAL_WEAPON_6 = 14
    }
}
