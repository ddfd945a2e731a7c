/*
 * Registers a visualizer for attribute record type 252201 that shows the record decoded as an int
 * from offset zero.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class VrfPropertyDataVersionDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252201, visualize);
        }

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: VRF Property Data Version");
            ImGui.TextWrapped(string.Format("Value: {0}", DecoderFactory.decode<int>(bytes, 0, 0)));
        }
    }
}
