/*
 * Weapon states ranked from no weapon at 0 to firing position at 3.
 */
namespace lorsaRen
{
    public enum WeaponState
    {
        NOWEAPON = 0,
        STOWED = 1,
        DEPLOYED = 2,
        FIREPOSITION = 3
    }
}
