/*
 * The same thousands-based fuze codes as the detonator fuze enum, with upper-case names, running
 * from 0 to 7000.
 */
namespace lorsaRen {
    /// <summary>
    /// Vol 2 Table 3.6.4 aa
    /// </summary>
    public enum FuzeType {
        OTHER = 0,
        CONTACT = 1000,
        CONTACTINSTANT = 1100,
        CONTACTDELAYED = 1200,
        TIMED = 2000,
        PROXIMITY = 3000,
        COMMAND = 4000,
        ALTITUDE = 5000,
        DEPTH = 6000,
        ACOUSTIC = 7000
    }
}
