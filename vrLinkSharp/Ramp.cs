/*
 * Two ramp positions, with UP as 0, so an unset value reads UP.
 */
namespace lorsaRen
{
    public enum Ramp
    {
        UP = 0,
        DOWN = 1
    }
}
