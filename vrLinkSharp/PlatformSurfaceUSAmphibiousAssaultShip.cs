/*
 * Gives the single US amphibious assault ship class the integer code 1.
 */
namespace lorsaRen
{
    public enum PlatformSurfaceUSAmphibiousAssaultShip
    {
        TarawaClass = 1
    }
}
