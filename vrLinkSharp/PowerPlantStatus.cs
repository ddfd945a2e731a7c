/*
 * Two power plant states, OFF as 0 and therefore the default value.
 */
namespace lorsaRen
{
    public enum PowerPlantStatus
    {
        OFF = 0,
        ON = 1,
    }
}
