/*
 * Registers a visualizer under key 252213 that prints the first record byte as a flag: zero shows
 * false, any other value true.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class ExecutingPlanDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252213u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Executing Plan");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
