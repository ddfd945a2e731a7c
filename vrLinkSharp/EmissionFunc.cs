/*
 * Emitter function codes. Values 0 to 16 cover sensing and support roles such as surveillance,
 * fire control, navigation and identification, and the numbering then jumps.
 */
namespace lorsaRen {
    /// <summary>
    /// Vol 1 / Table 2.1 c
    /// </summary>
    public enum EmissionFunc {
        Other                           =   0,
        MultiFunction                   =   1,
        EarlyWarningSurveillance        =   2,
        HeightFinding                   =   3,
        FireControl                     =   4,
        AcquisitionDetection            =   5,
        Tracking                        =   6,
        GuidanceIllumination            =   7,
        FiringPointLaunchPointLocation  =   8,
        Ranging                         =   9,
        RadarAltimeter                  =   10,
        Imaging                         =   11,
        MotionDetection                 =   12,
        Navigation                      =   13,
        Weather                         =   14,
        Instrumentation                 =   15,
        //changed names to avoid repeated error.
        IdentificationClassification    =   16,
        /// <summary>
        /// Jamming and decoy codes start at 64 and weapon codes at 96. This leaves gaps after 16
        /// and 66, so casting an unlisted number such as 20 yields a value with no name.
        /// </summary>
        JammingNoise                    =   64,
        JammingDeception                =   65,
        Decoy                           =   66,
        WeaponNonLethal                 =   96,
        WeaponLethal                    =   97
    }
}
