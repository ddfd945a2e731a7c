/*
 * Supply category codes from 0 to 6, with 0 covering any other supply.
 */
namespace lorsaRen
{
    public enum SupplyCategories
    {
        SupplyOther = 0,
        SupplyFuels = 1,
        SupplyOils = 2,
        SupplyLubricants = 3,
        SupplyFood = 4,
        SupplySpareParts = 5,
        SupplyPersonnel = 6
    }
}
