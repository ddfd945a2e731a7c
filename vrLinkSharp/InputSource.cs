/*
 * Input source codes 0 to 9, naming the crew role or device that supplies input.
 */
namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 b
    /// </summary>
    public enum InputSource {
        OTHER = 0,
        PILOT = 1,
        COPILOT = 2,
        FIRST_OFFICER = 3,
        DRIVER = 4,
        LOADER = 5,
        GUNNER = 6,
        COMMANDER = 7,
        DIGITAL_DATA_DEVICE = 8,
        INTERCOM = 9
    }
}
