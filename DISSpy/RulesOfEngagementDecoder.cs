/*
 * Registers key 252215 to show the record as Rules Of Engagement text, decoding the bytes as a
 * string starting at offset zero.
 */
using System;
using DIS;
using ImGuiNET;

namespace DISSpy
{
    public static class RulesOfEngagementDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252215u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Rules Of Engagement");
            ImGui.TextWrapped($"Value: {DecoderFactory.decode<string>(bytes, 0, 0)}");
        }
    }
}
