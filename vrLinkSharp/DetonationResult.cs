/*
 * Detonation result codes 0 to 25. They tell where or how a munition burst ended: on or near an
 * entity, on or near the ground, in water or air, or as an effect of a given size.
 */
namespace lorsaRen
{
    /// <summary>
    /// Sec 7.4.7 SISO-REF-010-2019.
    /// </summary>
    public enum DetonationResult {
        Other                           =   0,
        EntityImpact                    =   1,
        EntityProximate                 =   2,
        GroundImpact                    =   3,
        GroundProximate                 =   4,
        Detonation                      =   5,
        None                            =   6,
        /// <summary>
        /// Values 7 to 20 split several effects into small, medium and large sizes, each size with
        /// its own consecutive code.
        /// </summary>
        HE_HitSmall                     =   7,
        HE_HitMedium                    =   8,
        HE_HitLarge                     =   9,
        ArmorPiercingHit                =   10,
        DirtBlastSmall                  =   11,
        DirtBlastMedium                 =   12,
        DirtBlastLarge                  =   13,
        WaterBlastSmall                 =   14,
        WaterBlastMedium                =   15,
        WaterBlastLarge                 =   16,
        AirHit                          =   17,
        BuildingHitSmall                =   18,
        BuildingHitMedium               =   19,
        BuildingHitLarge                =   20,
        MineClearingLineCharge          =   21,
        /// <summary>
        /// Codes 22 and 23 mirror the entity impact and entity proximate pair, but for environment
        /// objects.
        /// </summary>
        EnvironmentObjectImpact         =   22,
        EnvironmentObjectProximate      =   23,
        WaterImpact                     =   24,
        AirBurst                        =   25
        // '25' Air-Burst
    }
}
