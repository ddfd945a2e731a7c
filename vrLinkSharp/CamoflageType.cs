/*
 * Three camouflage codes, desert, winter and forest, numbered from zero.
 */
namespace lorsaRen {
    public enum CamoflageType {
        DESERT = 0,
        WINTER = 1,
        FOREST = 2
    }
}   
