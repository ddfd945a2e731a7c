/*
 * Registers a visualizer for attribute record type 252200 that shows only the record's first byte
 * as a number.
 */
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class VrfObjectDataVersionDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252200, visualize);
        }

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: VRF Object Data Version");
            ImGuiExt.Text("Value: {0}", bytes[0]);
        }
    }
}
