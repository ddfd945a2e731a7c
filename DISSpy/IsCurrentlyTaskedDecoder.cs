/*
 * Under key 252214, draws the first record byte as an Is Currently Tasked flag: zero is false,
 * every other byte value is true.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class IsCurrentlyTaskedDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252214u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Is Currently Tasked");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
