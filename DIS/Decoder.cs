/*
 * Common shape for DecoderFactory's decoders, which return boxed values that the caller casts.
 */
using System;

namespace DIS
{
    public abstract class Decoder
    {
        public abstract object decode(Span<byte> d, int pos, int len = 0);
    }
}
