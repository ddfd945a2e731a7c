/*
 * Registers a visualizer for attribute record type 252209 that shows the first byte as false when
 * it is zero and true otherwise.
 */
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class IsSubordinateOfForceDecoder
    {
        public static void initialize() {VisualizerFactory.addAttRecordVisualizer(252209, visualize);}

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Is Subordinate Of Force");
            ImGui.TextWrapped(string.Format("Value: {0}", bytes[0] == 0 ? "false" : "true"));
        }
    }
}
