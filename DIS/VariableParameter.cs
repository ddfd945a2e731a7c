/*
 * Decodes a 16-byte variable parameter generically: byte 0 is the record type, and the next
 * fifteen bytes are copied raw for subclasses such as ArticulatedPart to interpret.
 */
using System;
using Util;

namespace DIS
{
    public class VariableParameter
    {
        public VariableParameter(Span<byte> d)
        {
            recordType = d[0];
            int pos = 1;
            recordSpecificFields = new byte[15];
            for (int i = 0; i < recordSpecificFields.Length; i++)
            {
                recordSpecificFields[i] = d[pos];
                pos++;
            }
        }

        public byte recordType { get; set; }
        public byte[] recordSpecificFields { get; set; }
    }
}
