/*
 * Obstacle subtype codes from 0 to 25, numbered without gaps. The codes mix barriers such as
 * ditches, wire, fences and roadblocks with minefields, prestocked supplies, debris and a target.
 * Several names carry sizes or counts, such as tank ditches of 100, 200 and 300 by 400 metres, a
 * three-roll concertina fence, an eight-tree abatis and a 55-gallon fuel drum. These figures exist
 * only in the names and are not stored as values.
 */
using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2012 Table 21, Sec 4.5.3.1.5
    /// </summary>
    public enum LandCulturalFeatureObstacle {
        /// <summary>
        /// Zero is other. Codes 1 to 4 are ditches, and tank ditches 2 to 4 grow by 100 metres in
        /// the first dimension. Codes 10 to 12 are minefields: hasty up to 300 metres, prepared up
        /// to 500 metres and scatterable oval. Codes 16 to 18 are roadblocks and 19 to 23 are
        /// debris and containers. A number above 25 cast to this enum keeps its value, but ToString
        /// returns only the digits.
        /// </summary>
        LandCulturalFeatureObstacleOther                        =   0,
        // '0'  Land-Cultural-Feature-Obstacle-Other,
        LandCulturalFeatureObstacleDitch                        =   1,
        // '1' Land-Cultural-Feature-Obstacle-Ditch,
        LandCulturalFeatureObstacleTankDitch100x400M            =   2,
        // '2' Land-Cultural-Feature-Obstacle-Tank-Ditch-100x400M,
        LandCulturalFeatureObstacleTankDitch200x400M            =   3,
        // '3' Land-Cultural-Feature-Obstacle-Tank-Ditch-200x400M,
        LandCulturalFeatureObstacleTankDitch300x400M            =   4,
        // '4' Land-Cultural-Feature-Obstacle-Tank-Ditch-300x400M,
        LandCulturalFeatureObstacleAbatis8Tree                  =   5,
        // '5' Land-Cultural-Feature-Obstacle-Abatis-8-Tree,
        LandCulturalFeatureObstacleConcertinaFence3Roll         =   6,
        // '6' Land-Cultural-Feature-Obstacle-Concertina-Fence-3-Roll,
        LandCulturalFeatureObstacleLogCribRectangular           =   7,
        // '7' Land-Cultural-Feature-Obstacle-Log-Crib-Rectangular,
        LandCulturalFeatureObstacleAmmoPrestock                 =   8,
        // '8' Land-Cultural-Feature-Obstacle-Ammo-Prestock,
        LandCulturalFeatureObstacleFuelPrestock                 =   9,
        // '9' Land-Cultural-Feature-Obstacle-Fuel-Prestock,
        LandCulturalFeatureObstacleMinefieldHasty0to300M        =   10,
        // '10' Land-Cultural-Feature-Obstacle-Minefield-Hasty-0to300M,
        LandCulturalFeatureObstacleMinefieldPrepared0to500M     =   11,
        // '11' Land-Cultural-Feature-Obstacle-Minefield-Prepared-0to500M,
        LandCulturalFeatureObstacleMinefieldScatterableOval     =   12,
        // '12' Land-Cultural-Feature-Obstacle-Minefield-Scatterable-Oval,
        LandCulturalFeatureObstacleBarbedWire                   =   13,
        // '13' Land-Cultural-Feature-Obstacle-Barbed-Wire,
        LandCulturalFeatureObstacleDragonsTeeth                 =   14,
        // '14' Land-Cultural-Feature-Obstacle-Dragons-Teeth,
        LandCulturalFeatureObstacleJerseyBarrier                =   15,
        // '15' Land-Cultural-Feature-Obstacle-Jersey-Barrier,
        LandCulturalFeatureObstacleRoadblockImproved            =   16,
        // '16' Land-Cultural-Feature-Obstacle-Roadblock-Improved,
        LandCulturalFeatureObstacleRoadblockMajor               =   17,
        // '17' Land-Cultural-Feature-Obstacle-Roadblock-Major,
        LandCulturalFeatureObstacleRoadblockTires               =   18,
        // '18' Land-Cultural-Feature-Obstacle-Roadblock-Tires,
        LandCulturalFeatureObstacleTrashCans                    =   19,
        // '19' Land-Cultural-Feature-Obstacle-Trash-Cans,
        LandCulturalFeatureObstacleRubble                       =   20,
        // '20' Land-Cultural-Feature-Obstacle-Rubble,
        LandCulturalFeatureObstacleCardboardBoxes               =   21,
        // '21' Land-Cultural-Feature-Obstacle-Cardboard-Boxes,
        LandCulturalFeatureObstacleTrashBags                    =   22,
        // '22' Land-Cultural-Feature-Obstacle-Trash-Bags,
        LandCulturalFeatureObstacleFuelDrum55Gal                =   23,
        // '23' Land-Cultural-Feature-Obstacle-Fuel-Drum-55-Gal,
        LandCulturalFeatureObstacleWeaponsStack20CountAK_RPK_RPG=   24,
        // '24' Land-Cultural-Feature-Obstacle-Weapons-Stack-20-Count-AK_RPK_RPG,
        LandCulturalFeatureObstacleTarget                       =   25
        // '25' Land-Cultural-Feature-Obstacle-Target
    }
}
