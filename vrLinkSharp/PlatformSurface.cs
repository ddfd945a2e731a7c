/*
 * Maps surface ship kinds to integer codes in two counted runs.
 */
namespace lorsaRen
{
    public enum PlatformSurface
    {
        Carrier = 1,
        /// <summary>
        /// Members without a value count up by one, so CommandShip is 2 and LandingCraft is 11.
        /// </summary>
        CommandShip,
        GuidedMissleCruiser,
        GuidedMissleDestroyer,
        Destroyer,
        GuidedMissleFrigate,
        PatrolCraft,
        MineCounterMeasureShip,
        DockLandingShip,
        TankLandingShip,
        LandingCraft,
        /// <summary>
        /// The count restarts here, so Battleship is 51 and CombatStoresShip is 58.
        /// </summary>
        Frigate = 50,
        Battleship,
        HeavyCruiser,
        DestroyerTender,
        AmphibiousAssaultShip,
        AmphibiousCargoShip,
        AmphibiousTransportDock,
        AmmunitionShip,
        CombatStoresShip
    }
}
