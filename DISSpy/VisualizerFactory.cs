/*
 * Keeps static tables that map a numeric type id to a drawing callback for attribute records,
 * variable datums and fixed datums. Decoder classes register through the add methods, and display
 * code calls the visualize methods, which look up the id and fall back to plain text or a hex dump
 * when the callback throws or, for most kinds, when no entry exists. Registering an id that is
 * already present replaces the earlier callback and prints a warning, so the last registration
 * wins.
 */
using System;
using System.Collections.Generic;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public static class VisualizerFactory
    {
        private static Dictionary<uint, DisplayVarFunc> myAttRecordVisualizers;
        private static Dictionary<uint, DisplayVarFunc> myVarDatumVisualizers;
        private static Dictionary<uint, DisplayFixedFunc> myFixedDatumVisualizers;

        static VisualizerFactory(){
            myAttRecordVisualizers = new Dictionary<uint, DisplayVarFunc>();
            myVarDatumVisualizers = new Dictionary<uint, DisplayVarFunc>();
            myFixedDatumVisualizers = new Dictionary<uint, DisplayFixedFunc>();
        }

        public static void addAttRecordVisualizer(uint attType, DisplayVarFunc decodeFunction)
        {
            if (!myAttRecordVisualizers.ContainsKey(attType))
            {
                myAttRecordVisualizers.Add(attType, decodeFunction);
            }
            else
            {
                Warn.print("Replacing Attribute Visualizer {0}", attType);
                myAttRecordVisualizers[attType] = decodeFunction;
            }
        }

        public static void addVarDatumVisualizer(uint varDatumType, DisplayVarFunc decodeFunction)
        {
            if (!myVarDatumVisualizers.ContainsKey(varDatumType))
            {
                myVarDatumVisualizers.Add(varDatumType, decodeFunction);
            }
            else
            {
                Warn.print("Replacing Variable Datum Visualizer {0}", varDatumType);
                myVarDatumVisualizers[varDatumType] = decodeFunction;
            }
        }

        public static void visualizeAttRecord(uint attRecordType, byte[] predecodedBytes)
        {
            DisplayVarFunc decodeFunction = null;
            if (myAttRecordVisualizers.TryGetValue(attRecordType, out decodeFunction))
            {
                // Any exception from the callback, such as reading past the end of a short array,
                // is caught here, so a bad record shows as an error line plus its raw bytes
                // instead of escaping to the caller.
                try{
                    decodeFunction.Invoke(predecodedBytes);
                }catch{
                    ImGuiExt.Text("Error decoding attribute type {0}", attRecordType);
                    visualizeRawBytes(predecodedBytes);
                }
            }
            else
            {
                ImGuiExt.Text("No Decoder for attribute type {0}", attRecordType);
                visualizeRawBytes(predecodedBytes);
            }
        }

        public static void visualizeFixedDatum(uint datumType, uint datumValue)
        {
            // Without a registered callback, or when the callback throws, the id and value are
            // printed as plain numbers.
            DisplayFixedFunc decodeFunction = null;
            if (myFixedDatumVisualizers.TryGetValue(datumType, out decodeFunction))
            {
                try{
                    decodeFunction.Invoke(datumValue);
                }catch
                {
                    ImGuiExt.Text("Error decoding fixed datum type {0}", datumType);
                    ImGuiExt.Text("Id: {0, -10} Value: {1, -10}", datumType, datumValue);
                }
            }
            else
            {
                ImGuiExt.Text("Id: {0, -10} Value: {1, -10}", datumType, datumValue);
            }
        }

        public static void visualizeVarDatum(uint datumType, byte[] predecodedBytes)
        {
            DisplayVarFunc decodeFunction = null;
            // Unlike attribute records, a variable datum type with no registered callback draws
            // nothing at all.
            if (myVarDatumVisualizers.TryGetValue(datumType, out decodeFunction))
            {
                try{
                    decodeFunction.Invoke(predecodedBytes);
                }catch
                {
                    ImGuiExt.Text("Error decoding variable datum type {0}", datumType);
                    visualizeRawBytes(predecodedBytes);
                }
            }
        }

        /// <summary>
        /// Prints the bytes as hex in rows of 16 with the remainder in the last row, so 37 bytes
        /// give rows of 16, 16 and 5, and an empty array prints nothing.
        /// </summary>
        public static void visualizeRawBytes(byte[] bytes)
        {
            var span = bytes.AsSpan();
            for (int i = 0; i < span.Length; i += 16)
            {
                int numBytes = 16;
                if (i + 16 > span.Length)
                {
                    numBytes = span.Length - i;
                }

                ImGui.Text(Formater.byteArrayToHexString(span.Slice(i, numBytes)));
            }
        }
    }
}
