/*
 * Decodes UTF-8 text at pos, either up to a zero byte or over a fixed length with trailing zero
 * characters trimmed.
 */
using System;

namespace DIS
{
    public class StringDecoder : Decoder
    {
        public StringDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
           String ret = null;
           // With len zero, the scan needs a terminating zero byte inside the span; otherwise
           // indexing past the end throws.
           if (len == 0)
           {
                int sslen = 0;
                while(d[pos+sslen] != 0)
                { sslen++; }
                ret = System.Text.Encoding.UTF8.GetString(d.ToArray(), pos, sslen);
           }
           else
           {
                ret = System.Text.Encoding.UTF8.GetString(d.ToArray(), pos, len).TrimEnd('\0');
           }
                return ret;
        }
    }
}
