/*
 * Two surrender states, 0 for not surrendered and 1 for surrendered.
 */
namespace lorsaRen
{
    public enum SurrenderState
    {
        NOT_SURRENDERED = 0,
        SURRENDERED = 1
    }
}
