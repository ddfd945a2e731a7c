/*
 * Pairs an integer station id with its own EntityType instance.
 */
namespace lorsaRen
{
    public class AttPart
    {
        public int myStationId;
        public EntityType myType = new EntityType();
    }
}
