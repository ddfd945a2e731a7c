/*
 * Holds one float value tagged by its ParameterTypes kind, as ArtPart stores them.
 */
namespace lorsaRen
{
    public class Parameter
    {
        public float myValue;
        public ParameterTypes myParameter;
    }
}
