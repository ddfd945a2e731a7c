/*
 * Enumeration of five named members with consecutive values 1 through 5.
 */
namespace lorsaRen;

public enum AegisCruiserSpecific
{
    Ticonderoga = 1,
    Yorktown = 2,
    Vincennes = 3,
    ValleyForge = 4,
    ThomasSGates = 5
};
