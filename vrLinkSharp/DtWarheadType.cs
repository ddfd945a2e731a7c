/*
 * Warhead codes in the same thousands layout: the multiple of 1000 gives the family and a variant
 * adds hundreds. High explosive 1000 thus covers plastic 1100 through shaped charge 1600.
 */
namespace lorsaRen
{
    /// <summary>
    /// Sec 7.4.8 SISO-REF-010-2019.
    /// </summary>
    public enum DtWarheadType {
        Other                           =   0,
        HighExplosive                   =   1000,
        HighExplosivePlastic            =   1100,
        HighExplosiveIncendiary         =   1200,
        HighExplosiveFragmentation      =   1300,
        HighExplosiveAntiTank           =   1400,
        HighExplosiveBomblets           =   1500,
        HighExplosiveShapedCharge       =   1600,
        Smoke                           =   2000,
        Illumination                    =   3000,
        Practice                        =   4000,
        Kinetic                         =   5000,
        Unused                          =   6000,
        Nuclear                         =   7000,
        /// <summary>
        /// Chemical 8000 has agent variants at 8100, 8200 and 8300. Integer division by 1000
        /// recovers the family, for example 8200 / 1000 = 8.
        /// </summary>
        ChemicalGeneral                 =   8000,
        ChemicalBlisterAgent            =   8100,
        ChemicalBloodAgent              =   8200,
        ChemicalNerveAgent              =   8300,
        BiologicalGeneral               =   9000
    }
}
