/*
 * Shows a named state property record laid out as a 2-byte name length, a 2-byte value length, the
 * name in UTF-8, and then the value. The value is printed by a decoder that a static table picks
 * by property name, or as hex when the name has no entry, and a right-click menu on the value
 * rewrites that entry. Because the table is static, a choice made for one name applies to every
 * later record with that name for the rest of the run.
 */
using DIS;
using ImGuiNET;
using Util;
using System.Text;
using System.Runtime.CompilerServices;

namespace DISSpy
{
    public static class VrfStatePropertyDecoder
    {
        #region static_decoder
        /// <summary>
        /// Decoders get the whole record plus the offset and length of the value, not a slice.
        /// </summary>
        private delegate void Printer(byte[] bytes, int offset, int size);
        static Dictionary<string, Printer> theFieldDecoders = new Dictionary<string, Printer>();
        #endregion
        
        /// <summary>
        /// Seeds decoders for known property names; Add throws on a repeated key, so each name may
        /// appear only once here.
        /// </summary>
        static VrfStatePropertyDecoder()
        {
            theFieldDecoders.Add("VrfMessageVersionSupported", print<int>);
            theFieldDecoders.Add("UUID", print<string>);
            theFieldDecoders.Add("OverlayParent", print<string>);
            theFieldDecoders.Add("RulesOfEngagement", print<string>);
            theFieldDecoders.Add("BoundingVolumeOffset", print<Vector3>);
            theFieldDecoders.Add("BoundingVolume", print<Vector3>);
            theFieldDecoders.Add("Invulnerable", printBool);
            theFieldDecoders.Add("AIEnabled", printBool);
            theFieldDecoders.Add("FreezeMovement", printBool);
            theFieldDecoders.Add("AimingMode", print<string>);
        }

        public static void initialize()
        {
            VisualizerFactory.addAttRecordVisualizer(252000, visualize);
        }

        public static void visualize(byte[] bytes)
        {
            ushort strLen = DecoderFactory.decode<ushort>(bytes, 0, 0);
            ushort fieldLen = DecoderFactory.decode<ushort>(bytes, 2, 0);
            // With strLen 4 and fieldLen 12, the name sits at bytes 4 to 7 and the value at bytes
            // 8 to 19.
            var str = Encoding.UTF8.GetString(bytes, 4, strLen);

            ImGuiExt.Text("VRF State Property: {0}", str);
            var fieldBytes = bytes.AsSpan(4+strLen, fieldLen);

            Printer decoder = null;
            if(theFieldDecoders.TryGetValue(str, out decoder)){
                decoder(bytes, 4+strLen, fieldLen);
            }else{
                ImGui.TextWrapped(string.Format("Value (Raw bytes): {0}", Formater.byteArrayToHexString(fieldBytes)));
            }
            
            // Refers to the last item drawn, either by the decoder or by the hex fallback.
            if(ImGui.IsItemHovered())
            {
                ImGui.SetTooltip(string.Format("Right click to change decoding"));
            }

            
            // Scoping the ID by property name keeps each property's context menu separate when
            // several are drawn in one window.
            ImGui.PushID(str);
            // The popup attaches to the last drawn item, which is the value line, and opens on
            // right click.
            if(ImGui.BeginPopupContextItem("Decoder as:", ImGuiPopupFlags.MouseButtonRight))
            {
                if(ImGui.MenuItem("Raw")){
                    // Removing the entry sends this name to the hex fallback on the next frame.
                    theFieldDecoders.Remove(str);
                }
                if(ImGui.MenuItem("bool")){
                    theFieldDecoders[str] = printBool;
                }
                if(ImGui.MenuItem("UInt8")){
                    theFieldDecoders[str] = print<byte>;
                }
                if(ImGui.MenuItem("Int8")){
                    theFieldDecoders[str] = print<sbyte>;
                }
                if(ImGui.MenuItem("UInt16")){
                    theFieldDecoders[str] = print<ushort>;
                }
                if(ImGui.MenuItem("Int16")){
                    theFieldDecoders[str] = print<short>;
                }
                if(ImGui.MenuItem("UInt32")){
                    theFieldDecoders[str] = print<uint>;
                }
                if(ImGui.MenuItem("Int32")){
                    theFieldDecoders[str] = print<int>;
                }
                if(ImGui.MenuItem("String")){
                    theFieldDecoders[str] = print<string>;
                }
                if(ImGui.MenuItem("Single")){
                    theFieldDecoders[str] = print<float>;
                }
                if(ImGui.MenuItem("Double")){
                    theFieldDecoders[str] = print<double>;
                }
                if(ImGui.MenuItem("Vector3")){
                    theFieldDecoders[str] = print<Vector3>;
                }
                if(ImGui.MenuItem("Vector3d")){
                    theFieldDecoders[str] = print<Vector3d>;
                }

                ImGui.EndPopup();
            }
            ImGui.PopID();
        }

        private static void print<T>(byte[] bytes, int offset, int size = 0)
        {
            ImGuiExt.Text("Value ({0}): {1}", typeof(T).Name, DecoderFactory.decode<T>(bytes, offset, size).ToString());
        }

        /// <summary>
        /// Any nonzero first byte shows as true.
        /// </summary>
        private static void printBool(byte[] bytes, int offset, int size = 0)
        {
            ImGuiExt.Text("Value (Bool): {0}", DecoderFactory.decode<byte>(bytes, offset, size) == 0 ? "false" : "true");
        }
    }
}
