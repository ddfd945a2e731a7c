/*
 * Reads a four-byte jamming technique (kind, category, subcategory, specific, one byte each) at
 * offset pos of the caller's buffer; EEBeam passes 48.
 */
using System;
using Util;

namespace DIS
{
    //jamming technique field
    public class JammingTechnique
    {
        public byte kind { get; set; }
        public byte category { get; set; }
        public byte subcategory { get; set; }
        public byte specific { get; set; }

        public JammingTechnique(Span<byte> d, int pos)
        {
            kind = d[pos + 0];
            category = d[pos + 1];
            subcategory = d[pos + 2];
            specific = d[pos + 3];
        }
    }
}
