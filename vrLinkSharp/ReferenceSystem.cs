/*
 * Two coordinate reference choices coded 1 and 2, so 0 matches no member.
 */
namespace lorsaRen
{
    public enum ReferenceSystem
    {
        WORLDCOORD = 1,
        ENTITYCOORD = 2
    }
}
