/*
 * Maps a civilian car and a utility vehicle to the codes 0 and 1.
 */
namespace lorsaRen
{
    public enum PlatformLandUSSmallWheeledUtilityVehicle
    {
        USCivilianCar = 0,
        HMMWV = 1
    }
}
