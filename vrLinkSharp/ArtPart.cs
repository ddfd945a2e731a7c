/*
 * Holds a part's id, an attachment index that starts at -1, and a list of typed float parameters.
 * setParameter overwrites the first entry whose type matches, or else appends a new one.
 */
using System.Collections.Generic;

namespace lorsaRen
{
    public class ArtPart
    {
        public int myId;

        public void setParameter(ParameterTypes type, float val)
        {
            foreach (Parameter p in myParameters)
            {
                if (p.myParameter == type)
                {
                    p.myValue = val;
                    return;
                }
            }
            // Reached only when no existing entry has this type.
            Parameter newp = new Parameter();
            newp.myParameter = type;
            newp.myValue = val;
            myParameters.Add(newp);
        }
        public int myAttachedTo = -1;
        public List<Parameter> myParameters = new List<Parameter>();
    }
}
