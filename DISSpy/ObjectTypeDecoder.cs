/*
 * Registers a visualizer for attribute record type 252208 that reads eight ushorts at byte offsets
 * 0, 2, up to 14 and shows them joined by colons, so it needs the first 16 bytes.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class ObjectTypeDecoder
    {
        public static void initialize() {VisualizerFactory.addAttRecordVisualizer(252208, visualize);}

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Object Type");
            string s = "";
            for (int i = 0; i < 8; ++i)
            {
                s += DecoderFactory.decode<ushort>(bytes, i*2, 0).ToString();
                if (i < 7) s += ":";
            }

            ImGui.TextWrapped(string.Format("Value: {0}", s));
        }
    }
}
