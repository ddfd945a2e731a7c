/*
 * Registers key 252221 to display a Sensor Killed flag, reading only the first byte: zero prints
 * false, nonzero prints true.
 */
using System;
using ImGuiNET;

namespace DISSpy
{
    public static class SensorKilledDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252221u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Sensor Killed");
            ImGui.TextWrapped($"Value: {(bytes[0] == 0 ? "false" : "true")}");
        }
    }
}
