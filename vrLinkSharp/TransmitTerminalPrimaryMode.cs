/*
 * Two primary terminal modes, coded 0 and 1.
 */
namespace lorsaRen
{
    public enum TransmitTerminalPrimaryMode
    {
        NTR = 0,
        JTIDS = 1
    }
}
