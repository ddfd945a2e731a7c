/*
 * Two activation states, with ACTIVE as 0 and thus the default value.
 */
namespace lorsaRen
{
    public enum State
    {
        ACTIVE = 0,
        DEACTIVATED = 1
    }
}
