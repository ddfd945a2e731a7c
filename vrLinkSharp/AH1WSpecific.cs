/*
 * Enumeration with one member, SpecificAH1W, whose value is 10.
 */
namespace lorsaRen;

public enum AH1WSpecific
{
    SpecificAH1W = 10
};
