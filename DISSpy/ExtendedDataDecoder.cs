/*
 * Registers key 252217 to show a 4-byte count followed by that many zero-terminated key/value
 * string pairs, one wrapped line per pair.
 */
using System;
using DIS;
using ImGuiNET;

namespace DISSpy
{
    public static class ExtendedDataDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252217u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Extended Data");
            if (bytes.Length < 4) return;
            uint count = DecoderFactory.decode<uint>(bytes, 0, 0);
            ImGuiExt.Text("Count: {0}", count);
            int off = 4;
            for (int i = 0; i < count; i++)
            {
                int sz = 0;
                while (off + sz < bytes.Length && bytes[off + sz] != 0) sz++;
                // With no terminator before the end, the pair is truncated, so drawing stops
                // rather than reading past the array.
                if (off + sz >= bytes.Length) break;
                string key = DecoderFactory.decode<string>(bytes, off, sz);
                // Also step over the terminator: with "a\0b\0" after the count, off moves from 4
                // to 6 and then to 8.
                sz++;
                off += sz;
                sz = 0;
                while (off + sz < bytes.Length && bytes[off + sz] != 0) sz++;
                if (off + sz >= bytes.Length) break;
                string val = DecoderFactory.decode<string>(bytes, off, sz);
                sz++;
                off += sz;
                ImGui.TextWrapped($"{key} = {val}");
            }
        }
    }
}
