/*
 * Posture and motion states for a life form, 0 to 13, with zero for not applicable.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2012 Sec 6.2.93
    /// </summary>
    public enum LifeformState    {
        NA          =   0,
        // '0'=>'Not-Applicable',
        STANDING    =   1,
        // '1'=>'Standing',
        WALKING     =   2,
        // '2'=>'Walking',
        RUNNING     =   3,
        // '3'=>'Running',
        KNEELING    =   4,
        // '4'=>'Kneeling',
        PRONE       =   5,
        // '5'=>'Prone',
        CRAWLING    =   6,
        // '6'=>'Crawling',
        SWIMMING    =   7,
        // '7'=>'Swimming',
        PARACHUTING =   8,
        // '8'=>'Parachuting'
        JUMPING     =   9,
        /// <summary>
        /// Codes 10 to 13 continue after jumping with static or low postures and wading, keeping
        /// the sequence free of gaps.
        /// </summary>
        SITTING     =   10,
        SQUATTING   =   11,
        CROUCHING   =   12,
        WADING      =   13
    }
}
