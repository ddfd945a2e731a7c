/*
 * Smoke states, where 3 is the sum of plume at 1 and engine smoke at 2.
 */
namespace lorsaRen
{
    public enum Smoke
    {
        NOT_SMOKING = 0,
        PLUME = 1,
        ENGINGE_SMOKE = 2,
        PLUME_AND_ENGINE_SMOKE = 3
    }
}
