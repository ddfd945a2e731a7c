/*
 * Secondary terminal modes coded 0 to 3, with NONE as 0.
 */
namespace lorsaRen
{
    public enum TransmitTerminalSecondaryMode
    {
        NONE = 0,
        NET_POSITION_REFERENCE = 1,
        PRIMARY_NAVIGATION_CONTROLLER = 2,
        SECONDARY_NAVIGATION_CONTROLLER = 3
    }
}
