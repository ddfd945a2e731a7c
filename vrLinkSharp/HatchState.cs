/*
 * Hatch codes 0 to 5: not applicable, closed, then popped and open, each followed by a variant
 * with a person visible.
 */
namespace lorsaRen {
    public enum HatchState    {
        NA                  =   0,
        // '0' Not-Applicable,
        CLOSED              =   1,
        // '1' Closed,
        POPPED              =   2,
        // '2' Popped,
        POPPEDANDPERSON     =   3,
        // '3' Popped-and-Person-Visible,
        OPEN                =   4,
        // '4' Open,
        OPENANDPERSON       =   5
        // '5' Open-and-Person-Visible
    }
}
