/*
 * Canopy codes: zero for not applicable, then closed and open.
 */
namespace lorsaRen {
    public enum Canopy {
        NA = 0,
        CLOSED = 1,
        OPEN = 2
    }
}
