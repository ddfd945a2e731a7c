/*
 * Registers key 252220 to label the record a UUID and print it as text decoded from the bytes at
 * offset zero.
 */
using System;
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class UuidDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252220u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: UUID");
            ImGuiExt.Text("Value: {0}", DecoderFactory.decode<string>(bytes, 0, 0));
        }
    }
}
