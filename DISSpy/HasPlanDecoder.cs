/*
 * Shows the record for key 252212 as a Has Plan flag, printing false when the first byte is zero
 * and true otherwise.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class HasPlanDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252212u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Has Plan");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
