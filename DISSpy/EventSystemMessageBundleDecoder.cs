/*
 * Registers a visualizer for variable datum type 2000000 that walks a packed run of messages, each
 * a 32-byte header followed by a payload, and prints each message's header fields and its payload
 * as hex.
 */
using ImGuiNET;
using Util;
using System.Runtime.CompilerServices;

namespace DISSpy
{
    public static class EventSystemMessageBundleDecoder
    {
        public static void initialize()
        {
            VisualizerFactory.addVarDatumVisualizer(2000000, visualize);
        }

        public static void visualize(byte[] b)
        {
            ImGui.Text("Datum Type: VR-Engage Event System Message Bundle");

            var reader = new BinaryReader(new MemoryStream(b));
            var index = 0;
            // The header is 4+4+8+8+8 = 32 bytes and size counts the header, so a message with
            // size 40 carries an 8-byte payload and moves index forward by 40.
            var headerSize = 32;

            while (index < b.Length)
            {
                // BinaryReader reads little-endian; a size below 32 or a message running past the
                // end throws, and the registry's catch then shows raw bytes.
                var size = reader.ReadInt32(); index += 4;
                var messageID = reader.ReadInt32(); index += 4;
                var appID = reader.ReadUInt64(); index += 8;
                var version = reader.ReadUInt64(); index += 8;
                var delay = reader.ReadDouble(); index += 8;

                var message = reader.ReadBytes(size - headerSize); index += (size - headerSize);

                ImGuiExt.Text("Message Id: {0,-10}, Length: {1,-10}", messageID, size);
                ImGuiExt.Text("From App: {0,-10} Version: {1,-10} Delay: {2,-10:0.0}", appID, version, delay);
                ImGui.Text("Message Bytes: ");
                ImGui.Text(Formater.byteArrayToHexString(message));
            }
        }
    }
}
