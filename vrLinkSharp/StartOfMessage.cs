/*
 * Marks whether a message part is the start, 1, or not, 0.
 */
namespace lorsaRen
{
    public enum StartOfMessage
    {
        NOT_START = 0,
        START = 1
    }
}
