/*
 * Collects every DataPdu into a single stream named "data" and draws it in a three-column ImGui
 * window while visible. The left column lists received PDUs newest first, and clicking one sets
 * activePdu. The middle column shows that PDU's header, ids, counts and its fixed and variable
 * datums. The right column shows a hex dump of its raw datagram, 16 bytes per row. clear drops the
 * streams and the selection.
 */
using DIS;
using ImGuiNET;
using System;
using System.Collections.Generic;
using System.Numerics;
using Util;

namespace DISSpy {
    /// <summary>
    /// Class to track Data PDUs
    /// </summary>
    public class DataView : View
    {
        /// <summary>
        /// The PDU picked in the list; it is matched by reference to highlight its entry and fills
        /// the detail and raw columns.
        /// </summary>
        DataPdu activePdu;

        public DataView(DISSpy spy) : base(spy)
        {
            myName = "Data";
            // The result is discarded; the call is made only to set up the "data" stream before
            // any PDU arrives.
            getStream("data");
        }


        public override void newPdu(Pdu inPdu)
        {
            DataPdu pdu = inPdu as DataPdu;
            if(pdu != null)
            {
                getStream("data").addPdu(pdu);
            }
        }

        public override void clear()
        {
            myStreams.Clear();
            activePdu = null;

        }

        /// <summary>
        /// The base tick runs even while hidden; the window is drawn only when visible.
        /// </summary>
        public override void tick(double dt, bool visible)
        {
            base.tick(dt, visible);

            if (visible)
            {
                doUi(dt);
            }
        }

        public void doUi(double dt)
        {
            // Same pinned layout as the other views: 20 pixels from the top and 45 pixels shorter
            // than the display.
            ImGui.SetNextWindowPos(new Vector2(0, 20), ImGuiCond.Always);
            var windowSize = ImGui.GetIO().DisplaySize;
            windowSize.Y -= 45;
            ImGui.SetNextWindowSize(windowSize, ImGuiCond.Always);

            if (ImGui.Begin("Data View", ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoMove | ImGuiWindowFlags.NoCollapse))
            {

                ImGui.Columns(3);
                ImGui.SetColumnWidth(0, 250);
                ImGui.SetColumnWidth(1, 500);

                Stream stream = getStream("data");
                // With no PDUs yet the window is closed right away; End is called here because the
                // method returns before the End at its bottom.
                if (stream.pdus.Count == 0)
                {
                    ImGui.End();
                    return;
                }

                if (ImGui.BeginChild("Data List"))
                {
                    // Walks the stream backwards so the newest PDU is listed first, labelled by
                    // originating id and timestamp.
                    for (int i = stream.pdus.Count - 1; i >= 0; --i)
                    {
                        DataPdu dpdu = stream.pdus[i] as DataPdu;
                        if (dpdu != null && ImGui.Selectable(String.Format("{0}-{1}", dpdu.originatingId, dpdu.timestamp), dpdu == activePdu))
                        {
                            activePdu = dpdu;
                        }
                    }
                }
                ImGui.EndChild();

                ImGui.NextColumn();
                if (activePdu != null)
                {
                    // draw stream stats
                    ImGuiExt.Text("PDU Type: {0}", EnumDictionary.getString(DISEnumType.PduType, activePdu.pduType));
                    ImGuiExt.Text("PDU Size: {0, -15}  PDU Verision: {1}", activePdu.length, activePdu.protocolVersion);
                    Visualizer.display("timestamp", activePdu.timestamp);
                    Visualizer.display("pduStatus", activePdu);

                    if (ImGui.BeginChild(activePdu.originatingId.ToString(), new Vector2(0, 150), true))
                    {
                        ImGuiExt.Text("Originating ID: {0}", activePdu.originatingId);
                        ImGuiExt.Text("Receiving ID: {0}", activePdu.receivingId);
                        ImGuiExt.Text("Request ID: {0}", activePdu.requestId);
                        ImGuiExt.Text("Fixed Datum Count: {0}", activePdu.fixedDatumCount);
                        ImGuiExt.Text("Variable Datum Count: {0}", activePdu.variableDatumCount);
                    }
                    ImGui.EndChild();

                    //* We hack together flexivle tables using child windows */
                    ImGui.Text("Fixed Datum");
                    // Height left below the cursor minus 40 is split evenly between the fixed and
                    // variable datum tables.
                    float tableHeight = (ImGui.GetWindowHeight() - ImGui.GetCursorPosY() - 40) / 2;
                    if (ImGui.BeginChild("Fixed Datum", new Vector2(0, tableHeight), true))
                    {
                        // Each fixed datum is drawn by the visualizer that VisualizerFactory picks
                        // for its id.
                        foreach (var fd in activePdu.fixedDatum)
                        {
                            VisualizerFactory.visualizeFixedDatum(fd.id, fd.data);
                        }
                    }
                    ImGui.EndChild();

                    ImGui.Text("Variable Datum");
                    if (ImGui.BeginChild("Variable Datum", new Vector2(0, tableHeight), true))
                    {
                        foreach (var vd in activePdu.variableDatum)
                        {
                            ImGuiExt.Text("Id: {0, -10} Length: {1, -10}", vd.id, vd.length);
                            ImGui.Indent();
                            VisualizerFactory.visualizeVarDatum(vd.id, vd.data);
                            ImGui.Unindent();
                        }
                    }
                    ImGui.EndChild();

                    ImGui.NextColumn();
                    ImGui.Text("Raw Packet View");
                    tableHeight = (ImGui.GetWindowHeight() - ImGui.GetCursorPosY());
                    

                    if (ImGui.BeginChild("Memory", new Vector2(0, tableHeight - 10), true))
                    {

                        // Rows go by the datagram's reported length, and the last row takes only
                        // the leftover bytes: length 40 gives rows at 0, 16 and 32 with 16, 16 and
                        // 8 bytes.
                        for (int i = 0; i < activePdu.datagram.length; i += 16)
                        {
                            int count = 16;
                            if (i + 16 > activePdu.datagram.length)
                            {
                                count = activePdu.datagram.length - i;
                            }
                            ImGui.Text(Formater.byteArrayToHexString(activePdu.datagram.bytes.AsSpan().Slice(i, count)));
                        }
                    }
                    ImGui.EndChild();
                }
            }
            ImGui.End();
        }
    }
}
