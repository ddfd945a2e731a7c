/*
 * Its only member is 0, so an unset field of this type reads as TiconderogaClass.
 */
namespace lorsaRen
{
    public enum PlatformSurfaceUSGuidedMissleCruiser
    {
        TiconderogaClass = 0
    }
}
