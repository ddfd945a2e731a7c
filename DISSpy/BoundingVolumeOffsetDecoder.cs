/*
 * Under key 252219, the record is labelled a bounding volume offset and its bytes are shown as a
 * Vector3 read from offset zero.
 */
using System;
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class BoundingVolumeOffsetDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252219u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Bounding Volume Offset");
            ImGuiExt.Text("Value: {0}", DecoderFactory.decode<Vector3>(bytes, 0, 0));
        }
    }
}
