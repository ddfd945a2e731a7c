/*
 * Registers a visualizer for attribute record type 252204 that shows the record decoded as a
 * string from offset zero.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class EchelonIdDecoder
    {
        public static void initialize() {VisualizerFactory.addAttRecordVisualizer(252204, visualize);}

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Echelon Id");
            ImGui.TextWrapped(string.Format("Value: {0}", DecoderFactory.decode<string>(bytes, 0, 0)));
        }
    }
}
