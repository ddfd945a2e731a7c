/*
 * Maps key 252211 to a visualizer showing an Under Fire flag from the first record byte, false for
 * zero and true for anything else.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class UnderFireDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252211u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Under Fire");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
