/*
 * Registers key 252210 to draw an Independently Tasked flag taken from the first byte, where only
 * zero reads as false.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class IndependentlyTaskedDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252210u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Independently Tasked");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
