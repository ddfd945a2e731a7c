/*
 * Registers a visualizer for attribute record type 252206 that shows the first byte as false when
 * it is zero and true otherwise.
 */
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class VrfSimulatedDecoder
    {
        public static void initialize() {VisualizerFactory.addAttRecordVisualizer(252206, visualize);}

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: VRF Simulated");
            ImGui.TextWrapped(string.Format("Value: {0}", bytes[0] == 0 ? "false" : "true"));
        }
    }
}
