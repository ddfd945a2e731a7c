/*
 * Registers key 252216 to list range items from a record that starts with two 4-byte ints, an item
 * count and a collection count. Each item holds a 24-byte position, a float range, an int type,
 * four RGBA bytes, a wedge count with that many floats, and a zero-terminated name. Each item is
 * drawn as an indented block under its name. Reading stops at the first item that would run past
 * the end of the array.
 */
using System;
using System.Collections.Generic;
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class RangeItemsDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252216u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Range Items");
            if (bytes.Length < 8) return;
            int off = 0;
            int rangeItemCount = DecoderFactory.decode<int>(bytes, off, 0); off += 4;
            int rangeCollectionCount = DecoderFactory.decode<int>(bytes, off, 0); off += 4;
            for (int i = 0; i < rangeItemCount; i++)
            {
                // 40 is the fixed part of an item before the wedges: 24 + 4 + 4 + 4 + 4 bytes.
                if (bytes.Length - off < 40) break;
                Vector3d pos = DecoderFactory.decode<Vector3d>(bytes, off, 0); off += 24;
                float range = DecoderFactory.decode<float>(bytes, off, 0); off += 4;
                int rangeType = DecoderFactory.decode<int>(bytes, off, 0); off += 4;
                byte[] color = DecoderFactory.decode<byte[]>(bytes, off, 4); off += 4;
                uint wedgeCount = DecoderFactory.decode<uint>(bytes, off, 0); off += 4;
                // Caps the wedge count by the bytes left: with 10 bytes remaining, at most 2
                // wedges fit.
                if (wedgeCount > (uint)((bytes.Length - off) / 4)) break;
                List<float> wedges = new();
                for (int j = 0; j < wedgeCount; j++)
                {
                    wedges.Add(DecoderFactory.decode<float>(bytes, off, 0)); off += 4;
                }
                if (off >= bytes.Length) break;
                // Advance past the name and its terminator.
                string name = DecoderFactory.decode<string>(bytes, off, 0); off += name.Length + 1;
                ImGuiExt.Text("Name: {0}", name);
                ImGui.Indent();
                ImGuiExt.Text("Offset Position: {0}", pos);
                ImGuiExt.Text("Range: {0}", range);
                ImGuiExt.Text("Type: {0} ({1})", EnumDictionary.getString((DISEnumType)252216, rangeType, false), rangeType);
                ImGuiExt.Text("Color: R: {0} G: {1} B:{2} A:{3}", color[0], color[1], color[2], color[3]);
                ImGuiExt.Text("Wedge Count: {0}", wedgeCount);
                ImGui.Indent();
                for (int j = 0; j < wedgeCount; j++)
                {
                    ImGuiExt.Text("Wedge {0}: {1}", j, wedges[j]);
                }
                ImGui.Unindent();
                ImGui.Unindent();
            }
        }
    }
}
