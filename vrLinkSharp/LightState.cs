/*
 * Light state codes, with zero for off and one for on.
 */
namespace lorsaRen {
    public enum LightState    {
        OFF     =   0,
        // '0' Off,
        ON      =   1
        // '1' On
    }
}
