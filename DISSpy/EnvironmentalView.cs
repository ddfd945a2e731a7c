/*
 * Sorts incoming Environmental Process PDUs into one stream per process id and draws them as a
 * three-column window each frame while the view is active. When a status bit says another PDU
 * follows in the same datagram, newPdu decodes it as an Attribute PDU and files it under an
 * "attribute" child stream. The left column builds a sorted list, rebuilt about once a second, and
 * sets activeStream and activeSubStream from clicks. The middle and right columns read that
 * selection later in the same frame, so the list column has to be drawn first for a click to show
 * up at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Reflection;
using DIS;
using ImGuiNET;
using OpenTK.Graphics;

namespace DISSpy {
    public class EnvironmentalView : View {
        // GUI Sorting
        private Stream activeStream = null;

        /// <summary>
        /// Child stream of activeStream picked in the list; it is set back to null whenever a
        /// different process node becomes the active one.
        /// </summary>
        private Stream activeSubStream = null;
        /// <summary>
        /// Index into sortNames in drawEnvironmentalList: 0 sorts by process id, 1 by packets per
        /// second.
        /// </summary>
        private int currentSort = 0;
        /// <summary>
        /// TimeSource time of the last rebuild of myEnvironmentals; setting it to 0 forces a
        /// rebuild on the next list draw.
        /// </summary>
        private double lastSorted = 0;
        /// <summary>
        /// Cached latest Environmental PDU of each stream, in display order; it is refilled only
        /// when drawEnvironmentalList rebuilds, so it can be up to about a second old.
        /// </summary>
        private List<EnvironmentalProcessPdu> myEnvironmentals = [];

        /// <summary>
        /// Main constructor for view classes
        /// </summary>
        /// <param name="disSpy"></param>
        public EnvironmentalView(DISSpy disSpy) : base(disSpy) {
            myName = "Environmental";
        }

        /// <summary>
        /// After the base setup, writes a discovery line into the stream's own log, which the log
        /// panel in doUi shows.
        /// </summary>
        protected override void initializeStream(Stream stream) {
            base.initializeStream(stream);
            stream.log("Environmental Discovered");
        }

        /// <summary>
        /// What to do when we recieve a new pdu
        /// </summary>
        /// <param name="inPdu"></param>
        public override void newPdu(Pdu inPdu) {
            var environmental = inPdu as EnvironmentalProcessPdu;
            if (environmental != null) {
                // The stream key is the process id's string form; drawEnvironmentalList looks
                // streams up in myStreams with the same string, so both places must build the key
                // the same way.
                var eStream = getStream(environmental.environmentalProcessId.ToString());
                eStream.addPdu(environmental);
                // Bit 0x08 of status is taken to mean that a second PDU is packed right after this
                // one in the same datagram.
                if ((environmental.status & 0x08) != 0) {
                    // The byte two past this PDU's reported length is the PDU-type byte of the
                    // following PDU's DIS header (version, exercise, type). For example, with
                    // length 100 the code reads byte 102.
                    int endIndex = environmental.length + 2;
                    // Checks the index against both the datagram's reported length and the real
                    // buffer size, so a bad length field gives a warning instead of an
                    // out-of-range read.
                    if (endIndex < 0 || endIndex >= environmental.datagram.length || endIndex >= environmental.datagram.bytes.Length) {
                        Util.Warn.print("Aggregate state PDU length exceeds datagram size: {0}", environmental.length);
                    } else {
                        int endOfPacketValue = environmental.datagram.bytes[endIndex];
                        // Only a type byte of 72 is decoded, and only as an AttributePdu; any
                        // other trailing PDU type is just warned about.
                        if (endOfPacketValue == 72) {
                            // The AttributePdu is parsed from the same datagram, starting at this
                            // PDU's length as its offset. The child stream it lands in then
                            // appears as a selectable entry under the process in the list.
                            eStream.getChild("attribute").addPdu(new AttributePdu(environmental.datagram, environmental.length));
                        } else {
                            Util.Warn.print("Non-Attribute PDU coupled with aggregate state PDU: {0}", endOfPacketValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When we are asked to clear, do that
        /// </summary>
        public override void clear() {
            // Drops every stream, the cached sorted list and the selected process; the list fills
            // again as new PDUs create streams.
            myStreams.Clear();
            myEnvironmentals.Clear();
            activeStream = null;
        }

        /// <summary>
        /// Per-frame update, draws the UI when this view is active
        /// </summary>
        /// <param name="dt"></param>
        public override void tick(double dt, bool activeView) {
            base.tick(dt, activeView);
            if (activeView) {
                doUi(dt);
            }
        }

        /// <summary>
        /// What to update our UI like
        /// </summary>
        /// <param name="dt"></param>
        public void doUi(double dt) {
            // The window is forced every frame to sit at y 20 and span the display minus 45 pixels
            // of height. The flags below also block collapsing, resizing and moving.
            ImGui.SetNextWindowPos(new Vector2(0, 20), ImGuiCond.Always);
            var size = ImGui.GetIO().DisplaySize;
            size.Y -= 45;
            ImGui.SetNextWindowSize(size, ImGuiCond.Always);
            if (ImGui.Begin("Environmental Process View",
                    ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoMove)) {
                //
                // Environmental processes
                //
                ImGui.Columns(3);
                // Only the first two columns get fixed widths; the third takes whatever width is
                // left.
                ImGui.SetColumnWidth(0, 250);
                ImGui.SetColumnWidth(1, 600);
                if (ImGui.BeginChild("Environmental List")) {
                    drawEnvironmentalList();
                }
                ImGui.EndChild();

                ImGui.NextColumn();
                if (activeStream != null) {
                    // Only the stream's latest PDU is shown. If it is not an Environmental PDU,
                    // the whole detail area, including the third column, is skipped this frame.
                    var enviro = activeStream.lastPdu() as EnvironmentalProcessPdu;
                    if (enviro != null) {
                        ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}", activeStream.packets.totalCount, activeStream.packets.perSecAvg);
                        ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}", Util.Formater.bytesHumanReadable(activeStream.bytes.totalCount),
                            Util.Formater.bytesHumanReadable((uint)activeStream.bytes.perSecAvg));
                        ImGuiExt.Text("Last PDU Size (reported): {0,-15}", enviro.length);
                        ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary.getString(DISEnumType.ProtocolVersion, enviro.protocolVersion), enviro.protocolVersion);
                        Visualizer.display("timestamp", enviro.timestamp);
                        Visualizer.display("pduStatus", enviro);

                        //
                        // Tabbed panels
                        //
                        ImGui.BeginTabBar("EnvironmentalPanels");
                        // Height left below the header lines; both tab children use this minus 10
                        // so they fit inside the window.
                        var panelHeight = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
                        if (ImGui.BeginTabItem("Environmental Attributes")) {
                            if (ImGui.BeginChild("Environmental Attributes", new Vector2(0, panelHeight - 10))) {
                                ImGuiExt.Text("Environmental ID: {0}", enviro.environmentalProcessId);
                                Visualizer.display("environmentalType", enviro.environmentType, "Environmental Type");
                                ImGuiExt.Text("Model Type: {0}", EnumDictionary.getString(DISEnumType.EnvironmentalProcessModelType, enviro.modelType));
                                ImGuiExt.Text("Environmental Status: {0}", EnumDictionary.getString(DISBitfieldType.Environmental_Process_Environment_Status, enviro.environmentStatus));
                                ImGuiExt.Text("Number of Environmental Records: {0}", enviro.numberOfEnvironmentalRecords);
                                ImGuiExt.Text("Sequence Number: {0}", enviro.sequenceNumber);
                            }
                            ImGui.EndChild();

                            ImGui.EndTabItem();
                        }

                        // The short-circuit means BeginTabItem is never called when there are no
                        // records, so the tab does not exist at all instead of showing empty.
                        if (enviro.numberOfEnvironmentalRecords > 0 && ImGui.BeginTabItem("Environmental Records")) {
                            if (ImGui.BeginChild("Environmental Records", new Vector2(0, panelHeight - 10))) {
                                foreach (var record in enviro.environmentRecords) {
                                    ImGuiExt.Text("Index: {0}  Type: {1} ({2})", record.index, EnumDictionary.getString(DISEnumType.EnvironmentTypeRecordType, record.type), record.type);
                                    ImGuiExt.Text("Length: {0}", record.length);
                                    ImGui.Indent();
                                    // Hex dump in rows of 16 bytes, with a shorter last row. For
                                    // example, a 40-byte record prints rows of 16, 16 and 8 bytes.
                                    for (var i = 0; i < record.record.Length; i += 16) {
                                        var len = 16;
                                        if (i + 16 > record.record.Length) {
                                            len = record.record.Length - i;
                                        }

                                        ImGui.Text(Util.Formater.byteArrayToHexString(record.record.AsSpan().Slice(i, len)));
                                    }

                                    ImGui.Unindent();
                                }
                            }
                            ImGui.EndChild();
                            ImGui.EndTabItem();
                        }

                        ImGui.EndTabBar();

                        ImGui.NextColumn();
                        // The third column reuses panelHeight as a third of the window height: the
                        // substream panel gets two thirds minus 25 and the log one third minus 25.
                        panelHeight = ImGui.GetWindowHeight() / 3;

                        if (ImGui.BeginChild("SubStream", new Vector2(0, panelHeight * 2 - 25))) {
                            if (activeSubStream != null) {
                                ImGui.Text("Substream: " + activeSubStream.name);
                                drawSubStream(activeSubStream);
                            }
                        }
                        ImGui.EndChild();

                        if (ImGui.BeginChild("Log", new Vector2(0, panelHeight - 25))) {
                            ImGui.Separator();
                            ImGui.Text("Environmental Log");
                            ImGui.NewLine();
                            // Walks the log backwards so the newest entry is drawn at the top.
                            for (var i = activeStream.myLog.Count - 1; i >= 0; i--) {
                                ImGui.TextWrapped(activeStream.myLog[i]);
                            }
                        }
                        ImGui.EndChild();
                    }
                }
            }
            // ImGui requires End to be called even when Begin returns false, so it sits outside
            // the if; the same rule applies to each EndChild call.
            ImGui.End();
        }

        /// <summary>
        /// Draw our list of environmental processes, also sort them
        /// </summary>
        private void drawEnvironmentalList() {
            string[] sortNames = ["Environmental Id", "Update Rate"];
            ImGui.PushItemWidth(125);
            ImGui.Text("Sort By: ");
            ImGui.SameLine();
            if (ImGui.BeginCombo("", sortNames[currentSort])) {
                for (var i = 0; i < sortNames.Length; i++) {
                    var isSelected = currentSort == i;
                    if (ImGui.Selectable(sortNames[i], isSelected)) {
                        currentSort = i;
                        // Zeroing lastSorted makes the check below rebuild in this same draw, so a
                        // new sort choice takes effect at once.
                        lastSorted = 0;
                    }

                    if (currentSort == i) {
                        ImGui.SetItemDefaultFocus();
                    }
                }

                ImGui.EndCombo();
            }

            ImGui.PopItemWidth();

            // Rebuilds and re-sorts at most about once per second of TimeSource time, so the row
            // order stays fixed between rebuilds. New streams show up in the list only at the next
            // rebuild.
            if (Util.TimeSource.now() - lastSorted > 1) {
                myEnvironmentals.Clear();
                foreach (var eStream in myStreams.Values) {
                    var enviro = eStream.lastPdu() as EnvironmentalProcessPdu;
                    if (enviro != null) {
                        myEnvironmentals.Add(enviro);
                    }
                }

                switch (currentSort) {
                    case 0:
                        // Ascending by process id.
                        myEnvironmentals.Sort(delegate(EnvironmentalProcessPdu a, EnvironmentalProcessPdu b) { return a.environmentalProcessId.CompareTo(b.environmentalProcessId); });
                        break;
                    case 1:
                        // Descending by the stream's instant packets-per-second rate: b is
                        // compared with a. This is a different value from the averaged perSecAvg
                        // shown in the detail column.
                        myEnvironmentals.Sort(delegate (EnvironmentalProcessPdu a, EnvironmentalProcessPdu b) { return myStreams[b.environmentalProcessId.ToString()].packets.perSec.CompareTo(myStreams[a.environmentalProcessId.ToString()].packets.perSec); });
                        break;
                }

                lastSorted = Util.TimeSource.now();
            }

            foreach (var enviro in myEnvironmentals) {
                ImGui.PushID(enviro.environmentalProcessId.ToString());
                // The stream is looked up fresh each frame, so stats and selection stay current
                // even when the cached PDU list is stale.
                var stream = myStreams[enviro.environmentalProcessId.ToString()];
                // Freshness bar: the seconds since the stream's last datagram are divided by 5 and
                // clamped, then inverted. For example, 0 s gives a full bar, 2 s gives 0.6, and 5
                // s or more gives an empty bar.
                var delta = Util.TimeSource.now() - stream.lastPdu().datagram.timeStamp;
                ImGui.ProgressBar(1 - Util.MathExt.clamp((float)delta / 5f, 0f, 1f), new Vector2(10, 20), "");
                ImGui.SameLine();
                var treeLabel = string.Format("{0}", enviro.environmentalProcessId);
                var flags = ImGuiTreeNodeFlags.None;
                if (activeStream == stream) {
                    flags |= ImGuiTreeNodeFlags.Selected;
                } else {
                    // Nodes other than the active one are forced closed every frame, so at most
                    // one process stays expanded; opening another node switches activeStream to
                    // it.
                    ImGui.SetNextItemOpen(false);
                }

                if (ImGui.TreeNodeEx(treeLabel, flags)) {
                    // The substream selection is reset only when switching processes; reopening
                    // the same node keeps it.
                    if (activeStream != stream) {
                        activeStream = stream;
                        activeSubStream = null;
                    }

                    // Child stream names are copied and sorted alphabetically so the entries keep
                    // a stable order from frame to frame.
                    var keys = new List<string>();
                    foreach (string key in stream.childStreams.Keys) {
                        keys.Add(key);
                    }

                    keys.Sort();
                    foreach (string key in keys) {
                        ImGui.Indent();
                        // Highlighting compares stream references, so the entry whose child object
                        // is activeSubStream is shown as selected.
                        if (ImGui.Selectable(key, activeSubStream == stream.getChild(key))) {
                            activeSubStream = stream.getChild(key);
                        }

                        ImGui.Unindent();
                    }

                    ImGui.TreePop();
                }

                if (stream.hasError) {
                    // Puts a red warning icon about 35 pixels from the right edge. The context
                    // popup attaches to that icon, so right-clicking it offers to clear the
                    // stream's rule errors.
                    ImGui.SameLine(ImGui.GetWindowWidth() - 35);
                    ImGui.TextColored(Util.ColorExt.toVec4(Color4.Red), Icons.EXCLAMATION_TRIANGLE);
                    if (ImGui.BeginPopupContextItem("Stream Menu", ImGuiPopupFlags.MouseButtonRight)) {
                        if (ImGui.MenuItem("Clear Errors")) {
                            stream.clearRuleErrors();
                        }

                        ImGui.EndPopup();
                    }
                }

                ImGui.PopID();
            }
        }

        /// <summary>
        /// Shows the same count, rate and header lines as the middle column, but for a child
        /// stream. It then uses the attribute layout for AttributePdu and a reflection dump for any
        /// other PDU type.
        /// </summary>
        private void drawSubStream(Stream aStream) {
            var aPdu = aStream.lastPdu();

            ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}", aStream.packets.totalCount, aStream.packets.perSecAvg);
            ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}", Util.Formater.bytesHumanReadable(aStream.bytes.totalCount),
                Util.Formater.bytesHumanReadable((uint)aStream.bytes.perSecAvg));
            ImGuiExt.Text("Last PDU Size (reported): {0,-15}", aPdu.length);
            ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary.getString(DISEnumType.ProtocolVersion, aPdu.protocolVersion), aPdu.protocolVersion);
            Visualizer.display("timestamp", aPdu.timestamp);
            Visualizer.display("pduStatus", aPdu);
            ImGui.NewLine();

            var att = aPdu as AttributePdu;
            if (att != null) {
                displayAttribute(att);
            } else {
                drawGenericPdu(aPdu);
            }
        }

        /// <summary>
        /// Lists every public property by name and ToString value. If any getter or ToString
        /// throws, including on a null value, the loop stops and only a warning with the PDU type
        /// name is logged; lines already drawn stay on screen.
        /// </summary>
        private void drawGenericPdu(Pdu aPdu) {
            try {
                foreach (var field in aPdu.GetType().GetProperties()) {
                    ImGuiExt.Text("{0}: {1}", field.Name, field.GetValue(aPdu).ToString());
                }
            } catch {
                var pduTypeString = EnumDictionary.getString(DISEnumType.PduType, aPdu.pduType);
                Util.Warn.print("Bad decoder for PDU type {0}", pduTypeString);
            }
        }

        /// <summary>
        /// Walks each record set and each record inside it, drawing the data of each record with
        /// the visualizer picked by its record type.
        /// </summary>
        private void displayAttribute(AttributePdu aPdu) {
            ImGuiExt.Text("Attribute Sender: {0}", aPdu.originatingAddress);
            ImGuiExt.Text("Attribute Record PDU Type: {0}", aPdu.attributeRecordPduType);
            ImGuiExt.Text("Attribute Protocol Version {0}", aPdu.attributeRecordProtocolVersion);
            ImGuiExt.Text("Attribute Record Set Count: {0}", aPdu.attributeRecordSetCount);
            foreach (var set in aPdu.attributeRecordSets) {
                ImGuiExt.Text("Object ID: {0}", set.objectId);
                ImGuiExt.Text("Record Count: {0}", set.attributeRecordCount);
                ImGui.Separator();
                foreach (var record in set.attributeRecords) {
                    ImGuiExt.Text("Record Type: {0, -10} Record Length {1}", record.recordType, record.recordLength);
                    ImGuiExt.Text("Record Data:");
                    ImGui.Indent();
                    // For example, type 252150 is drawn with the 252000 visualizer, while 252200
                    // and above are drawn with their own type.
                    if (record.recordType >= 252000 && record.recordType < 252200) {
                        // datum range is from 250,000 - 251,000 or so, 
                        // but 250,000 - 252,000 is custom application territory
                        // so we use a range
                        VisualizerFactory.visualizeAttRecord(252000, record.data);
                    } else {
                        VisualizerFactory.visualizeAttRecord(record.recordType, record.data);
                    }

                    ImGui.Unindent();
                    ImGui.Separator();
                }
            }
        }
    }
}
