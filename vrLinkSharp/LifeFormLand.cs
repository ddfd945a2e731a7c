/*
 * Land life form kinds 0 to 5: infantry, visible or not, unarmed or armed civilians, and animals.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2012 Sec 4.5.3.1.3
    /// </summary>
    public enum LifeFormLand    {
        /// <summary>
        /// Zero is other.
        /// </summary>
        LifeformOther           =   0,
        // '0'  Lifeform-Other,
        DismountedInfantry      =   1,
        // '1' Dismounted-Infantry,
        DismountedInfantryNonVisible    =   2,
        // '2' Dismounted-Infantry-Non-Visible,
        CivilianUnarmed         =   3,
        // '3' Civilian-Unarmed,
        CivilianWithWeapons     =   4,
        // '4' Civilian-With-Weapons,
        LifeFormAnimal          =   5
        // '5' Life-Form-Animal
    }
}
