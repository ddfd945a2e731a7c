/*
 * Registers a visualizer under attribute record key 252218 that labels the record a bounding
 * volume and shows its bytes decoded as one Vector3 from offset zero.
 */
using System;
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class BoundingVolumeDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252218u, visualize);
        }
        public static void visualize(byte[] bytes)
        {
            ImGui.Text("Type: Bounding Volume");
            ImGuiExt.Text("Value: {0}", DecoderFactory.decode<Vector3>(bytes, 0, 0));
        }
    }
}
