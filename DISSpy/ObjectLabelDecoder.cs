/*
 * Registers a visualizer for attribute record type 252203 that shows the record decoded as a
 * string from offset zero.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class ObjectLabelDecoder
    {
        public static void initialize() {VisualizerFactory.addAttRecordVisualizer(252203, visualize);}

        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Object Label");
            ImGui.TextWrapped(string.Format("Value: {0}", DecoderFactory.decode<string>(bytes, 0, 0)));
        }
    }
}
