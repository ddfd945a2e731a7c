/*
 * Keeps one stream per aggregate, keyed by the aggregate id string, and draws them in a
 * three-column ImGui window. newPdu sends each AggregateStatePdu to its aggregate's stream. When
 * status bit 3 is set, it also decodes an attribute PDU packed behind it in the same datagram into
 * an "attribute" child stream. Relative location PDUs join a "relative" child only of aggregates
 * already known. tick draws only while visible: the left column picks activeStream and
 * activeSubStream, the middle shows the selected aggregate's latest state PDU, and the right shows
 * the chosen substream and the stream log.
 */
using ImGuiNET;
using OpenTK.Graphics;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;
using Util;
using DIS;

namespace DISSpy
{
    public class AggregateView : View
    {
        /// <summary>
        /// Snapshot of the latest AggregateStatePdu of each stream, rebuilt and sorted by
        /// drawAggregateList and then drawn in that order.
        /// </summary>
        List<AggregateStatePdu> myAggregates = new List<AggregateStatePdu>();

        /// <summary>
        /// activeStream is the aggregate chosen in the list and feeds the middle column;
        /// activeSubStream is one of its child streams and feeds the right column; null means
        /// nothing is chosen.
        /// </summary>
        Stream activeStream, activeSubStream;
        /// <summary>
        /// Index into the sort names in drawAggregateList: 0 sorts by marking text, 1 by aggregate
        /// id, 2 by update rate.
        /// </summary>
        int currentSort = 0;
        /// <summary>
        /// TimeSource.now() value of the last rebuild of myAggregates; resetting it to 0 forces a
        /// rebuild on the next draw.
        /// </summary>
        double lastSorted = 0;
        public AggregateView(DISSpy spy) : base(spy)
        {
            myName = "Aggregate";
        }

        /// <summary>
        /// Adds a discovery line to the stream log after the base setup; the middle column shows
        /// that log newest first.
        /// </summary>
        protected override void initializeStream(Stream aStream)
        {
            base.initializeStream(aStream);
            aStream.log("Aggregate Discovered");
        }

        public override void newPdu(Pdu inPdu)
        {
            AggregateStatePdu aggPdu = inPdu as AggregateStatePdu;
            if (aggPdu != null)
            {
                Stream entityStream = getStream(aggPdu.aggregateId.ToString());
                entityStream.addPdu(aggPdu);

                // Bit 3 of status (mask 8) makes the code look for a second PDU packed behind this
                // one in the same datagram; the aggregate PDU is already stored whatever that
                // check finds.
                if ((aggPdu.status & (1 << 3)) != 0)
                {
                    // The byte at length + 2 is the third header byte of the trailing PDU, its PDU
                    // type; for length 152 the index is 154. An index outside the reported
                    // datagram length or the byte buffer logs a warning and skips the attribute
                    // part.
                    int extraIndex = aggPdu.length + 2;
                    if (extraIndex < 0 || extraIndex >= aggPdu.datagram.length || extraIndex >= aggPdu.datagram.bytes.Length)
                    {
                        Warn.print("Aggregate state PDU length {0} exceeds datagram size {1}", aggPdu.length, aggPdu.datagram.length);
                        return;
                    }

                    int extraType = aggPdu.datagram.bytes[extraIndex];
                    // 0x48 (72) is the DIS PDU type of an attribute PDU; the AttributePdu is
                    // decoded from the shared datagram starting at offset aggPdu.length.
                    if (0x48 == extraType)
                    {
                        entityStream.getChild("attribute").addPdu(new AttributePdu(aggPdu.datagram, aggPdu.length));
                    }
                    else
                    {
                        Warn.print("Non-Attribute PDU coupled with aggregate state PDU: {0}", extraType);
                    }
                }
            }
            else
            {
                RelativeLocationPdu rPdu = inPdu as RelativeLocationPdu;
                if(rPdu != null)
                {
                    string id = rPdu.entityId.ToString();
                    // Relative location PDUs for an entity id with no aggregate stream yet are
                    // dropped rather than starting a new stream.
                    if (myStreams.ContainsKey(id))
                    {
                        getStream(id).getChild("relative").addPdu(rPdu);
                    }

                }
            }
        }

        /// <summary>
        /// Empties the streams and the sorted snapshot and drops the aggregate selection.
        /// </summary>
        public override void clear()
        {
            myStreams.Clear();
            myAggregates.Clear();
            activeStream = null;
        }

        public override void tick(double dt, bool visible)
        {
            // The base tick runs even while hidden; only the drawing waits for visibility.
            base.tick(dt, visible);

            if (visible)
            {
                doUi(dt);
            }
        }

        public void doUi(double dt)
        {
            // The window is pinned 20 pixels from the top and made 45 pixels shorter than the
            // display, so it fills the space between those margins.
            ImGui.SetNextWindowPos(new Vector2(0, 20), ImGuiCond.Always);
            var windowSize = ImGui.GetIO().DisplaySize;
            windowSize.Y -= 45;
            ImGui.SetNextWindowSize(windowSize, ImGuiCond.Always);

            // ImGui.End is called after this block whether or not Begin returned true, as ImGui
            // requires.
            if (ImGui.Begin("Aggregate View", ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoMove | ImGuiWindowFlags.NoCollapse))
            {
                // The list takes 250 pixels and the details 600; the substream and log column gets
                // what is left.
                ImGui.Columns(3);
                ImGui.SetColumnWidth(0, 250);
                ImGui.SetColumnWidth(1, 600);

                if (ImGui.BeginChild("Aggregate List"))
                {
                    drawAggregateList();
                }
                // EndChild sits outside the if because ImGui needs it even when BeginChild returns
                // false.
                ImGui.EndChild();

                ImGui.NextColumn();
                if (activeStream != null)
                {
                    // Nothing past the list is drawn unless the selected stream's latest PDU is an
                    // AggregateStatePdu.
                    AggregateStatePdu aggs = activeStream.lastPdu() as AggregateStatePdu;
                    if (aggs != null)
                    {
                        // print shared stream info
                        ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}", activeStream.packets.totalCount, activeStream.packets.perSecAvg);
                        // The average byte rate is cast to uint for the formatter, so fractions of
                        // a byte are dropped.
                        ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}", Formater.bytesHumanReadable(activeStream.bytes.totalCount), Formater.bytesHumanReadable((uint)activeStream.bytes.perSecAvg));
                        ImGuiExt.Text("Last PDU Size (reported): {0,-15}", aggs.length);
                        ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary.getString(DISEnumType.ProtocolVersion, aggs.protocolVersion), aggs.protocolVersion);
                        Visualizer.display("timestamp", aggs.timestamp);
                        Visualizer.display("pduStatus", aggs);

                        // per-aggregate tabs
                        ImGui.BeginTabBar("AggregatePanels");
                        // Height left below the cursor in the window; the attributes child takes
                        // it minus 10.
                        float tableHeight = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
                        if (ImGui.BeginTabItem("Aggregate Attributes"))
                        {
                            if (ImGui.BeginChild("Aggregate Attributes", new Vector2(0, tableHeight - 10)))
                            {
                                ImGuiExt.Text("Aggregate ID: {0}", aggs.aggregateId);
                                ImGuiExt.Text("Marking Text: {0}", aggs.aggregateMarking);
                                ImGuiExt.Text("Force: {0}", EnumDictionary.getString(DISEnumType.ForceId, aggs.forceId));

                                Visualizer.display("aggregateType", aggs.aggregateType, "Aggregate Type");

                                ImGuiExt.Text("Aggregate State: {0}", EnumDictionary.getString(DISEnumType.AggregateStateEnum, aggs.aggregateState));

                                Visualizer.display("centerOfMass", aggs.centerOfMass);
                                ImGuiExt.Text("Dimensions: {0}", aggs.dimensions);

                                ImGuiExt.Text("Formation: {0}", EnumDictionary.getString(DISEnumType.FormationEnum, aggs.formation));

                                Visualizer.display("orientation", aggs.orientation, "", aggs.centerOfMass);
                                Visualizer.display("velocity", aggs.velocity, "Linear");

                                ImGuiExt.Text("Number of Aggregate Ids: {0}", aggs.numberOfAggregateIds);

                                ImGuiExt.Text("Number of Entity Ids: {0}", aggs.numberOfEntityIds);

                                ImGuiExt.Text("Number of Silent Aggregate Systems: {0}", aggs.numberOfSilentAggregateSystems);

                                ImGuiExt.Text("Number of Silent Entity Systems: {0}", aggs.numberOfSilentEntitySystems);
                                
                                ImGuiExt.Text("Number of padding bytes: {0}", aggs.sizeOfPadding1);

                                ImGuiExt.Text("Number of Variable Records: {0}", aggs.numberOfVariableDatums);
                            } 
                            ImGui.EndChild();
                            ImGui.EndTabItem();
                        }

                        // Each list tab appears only when its reported count is above zero; the
                        // tab then walks the decoded list, not the count.
                        if (aggs.numberOfAggregateIds > 0 && ImGui.BeginTabItem("Aggregate Ids"))
                        {
                            foreach (var entityId in aggs.aggregateIds)
                            {
                                ImGui.Text(entityId.ToString());
                            }
                            ImGui.EndTabItem();
                        }

                        if (aggs.numberOfEntityIds > 0 && ImGui.BeginTabItem("Entity Ids"))
                        {
                            foreach (var entityId in aggs.entityIds)
                            {
                                ImGui.Text(entityId.ToString());
                            }
                            ImGui.EndTabItem();
                        }
                        
                        if (aggs.numberOfVariableDatums > 0 && ImGui.BeginTabItem("Variable Datums"))
                        {
                            // Each variable datum's data is drawn by the visualizer that
                            // VisualizerFactory picks for its id.
                            foreach (var vd in aggs.variableDatums)
                            {
                                ImGuiExt.Text("Id: {0, -10} Length: {1, -10}", vd.id, vd.length);
                                ImGui.Indent();
                                VisualizerFactory.visualizeVarDatum(vd.id, vd.data);
                                ImGui.Unindent();
                            }

                            ImGui.EndTabItem();
                        }
                        ImGui.EndTabBar();

                        // Substream
                        ImGui.NextColumn();

                        // A third of the window height: the substream child gets two thirds minus
                        // 25 and the log one third minus 25. With a 900 pixel window that is 575
                        // and 275.
                        tableHeight = ImGui.GetWindowHeight() / 3;

                        if (ImGui.BeginChild("SubStream", new Vector2(0, tableHeight * 2 - 25)))
                        {
                            if (activeSubStream != null)
                            {
                                ImGui.Text("Substream: " + activeSubStream.name);

                                drawSubStream(activeSubStream);
                            }
                        }
                        ImGui.EndChild();

                        if (ImGui.BeginChild("Log", new Vector2(0, tableHeight - 25)))
                        {
                            ImGui.Separator();
                            ImGui.Text("Aggregate Log");
                            ImGui.NewLine();
                            // Walks the log backwards so the newest entry is on top.
                            for (int i = activeStream.myLog.Count - 1; i >= 0; --i)
                            {
                                ImGui.TextWrapped(activeStream.myLog[i]);
                            }
                        }
                        ImGui.EndChild();
                    }
                }



            }
            ImGui.End();
        }

        /// <summary>
        /// Draws the sort combo, rebuilds and sorts the snapshot when due, then draws one tree node
        /// per aggregate with its substreams, an age bar and an error marker.
        /// </summary>
        private void drawAggregateList()
        {
            string[] items = { "Marking Text", "Aggregate Id", "Update Rate" };

            ImGui.PushItemWidth(125);
            ImGui.Text("Sort By: ");
            ImGui.SameLine();

            if (ImGui.BeginCombo("", items[currentSort]))
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        bool isSelected = (currentSort == i);
                        if (ImGui.Selectable(items[i], isSelected))
                        {
                            currentSort = i;
                            // Zeroing lastSorted makes the time check below pass, so the new order
                            // applies in this same call.
                            lastSorted = 0;
                        }

                        if (currentSort == i)
                        {
                            ImGui.SetItemDefaultFocus();
                        }
                    }
                    ImGui.EndCombo();
                }
            ImGui.PopItemWidth();

            // Rebuilds only when more than 1 has passed on TimeSource.now(), so the order holds
            // still between rebuilds and new aggregates show up at the next rebuild.
            if(TimeSource.now() - lastSorted > 1)
            {
                myAggregates.Clear();
                foreach (var entry in myStreams)
                {
                    // Streams whose latest PDU is not an AggregateStatePdu are left out of the
                    // list.
                    AggregateStatePdu apdu = entry.Value.lastPdu() as AggregateStatePdu;
                    if (apdu != null)
                    {
                        myAggregates.Add(apdu);
                    }
                }

                switch (currentSort)
                {
                    case 0:
                        {
                            myAggregates.Sort(delegate (AggregateStatePdu a, AggregateStatePdu b)
                            {
                                return a.aggregateMarking.CompareTo(b.aggregateMarking);
                            });
                        }
                        break;
                    case 1:
                        {
                            myAggregates.Sort(delegate (AggregateStatePdu a, AggregateStatePdu b)
                            {
                                return a.aggregateId.CompareTo(b.aggregateId);
                            });
                        }
                        break;
                    case 2:
                        {
                            myAggregates.Sort(delegate (AggregateStatePdu a, AggregateStatePdu b)
                            {
                                // b is compared to a, so the highest packets-per-second comes
                                // first.
                                return myStreams[b.aggregateId.ToString()].packets.perSec.CompareTo(myStreams[a.aggregateId.ToString()].packets.perSec);
                            });
                        }
                        break;

                }
                lastSorted = TimeSource.now();
            }

            foreach (var apdu in myAggregates)
            {
                ImGui.PushID(apdu.aggregateId.ToString());
                Stream aggStream = myStreams[apdu.aggregateId.ToString()];

                // Age of the latest PDU, taken from the receive timestamp on its datagram.
                double lastUpdated = TimeSource.now() - aggStream.lastPdu().datagram.timeStamp;

                // The bar fills to 1 - clamp(age / 5, 0, 1): full when fresh, 0.6 at an age of 2,
                // empty from 5 on.
                ImGui.ProgressBar(1 - MathExt.clamp((float)lastUpdated / 5, 0, 1), new System.Numerics.Vector2(10, 20), "");
                ImGui.SameLine();

                string streamName = String.Format("{0} ({1})", apdu.aggregateMarking, apdu.aggregateId);
                ImGuiTreeNodeFlags flags = ImGuiTreeNodeFlags.None;
                // Every node but the active one is forced closed each frame, so at most one
                // aggregate is expanded. Opening another selects it and clears the substream
                // choice.
                if (activeStream == aggStream)
                {
                    flags |= ImGuiTreeNodeFlags.Selected;
                }
                else
                {
                    ImGui.SetNextItemOpen(false);
                }

                if (ImGui.TreeNodeEx(streamName, flags))
                {
                    if (activeStream != aggStream)
                    {
                        activeStream = aggStream;
                        activeSubStream = null;
                    }

                    // Child stream names are sorted each frame so the order stays stable, e.g.
                    // "attribute" before "relative".
                    List<string> subStreamNames = new List<string>();
                    foreach (var key in aggStream.childStreams.Keys)
                    {
                        subStreamNames.Add(key);
                    }
                    subStreamNames.Sort();
                    foreach(var name in subStreamNames)
                    {
                        ImGui.Indent();
                        if (ImGui.Selectable(name, (activeSubStream == aggStream.getChild(name))))
                        {
                            activeSubStream = aggStream.getChild(name);
                        }
                        ImGui.Unindent();
                    }

                    ImGui.TreePop();
                }

                // Streams with rule errors get a red marker near the right edge; right-clicking it
                // opens a menu that clears those errors.
                if (aggStream.hasError)
                {
                    ImGui.SameLine(ImGui.GetWindowWidth() - 35);
                    ImGui.TextColored(Util.ColorExt.toVec4(Color4.Red), Icons.EXCLAMATION_TRIANGLE);
                    if (ImGui.BeginPopupContextItem("Stream Menu", ImGuiPopupFlags.MouseButtonRight))
                    {
                        if (ImGui.MenuItem("Clear Errors"))
                        {
                            aggStream.clearRuleErrors();
                        }
                        ImGui.EndPopup();
                    }
                }
                ImGui.PopID();
            }
        }

        /// <summary>
        /// Shows shared stats for the substream's latest PDU, then a type-specific view: relative
        /// location, attribute, or a reflection dump for any other type.
        /// </summary>
        private void drawSubStream(Stream stream)
        {
            // draw stream stats
            Pdu pdu = stream.lastPdu();
            ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}", stream.packets.totalCount, stream.packets.perSecAvg);
            ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}", Formater.bytesHumanReadable(stream.bytes.totalCount), Formater.bytesHumanReadable((uint)stream.bytes.perSecAvg));
            ImGuiExt.Text("Last PDU Size (reported): {0,-15}", pdu.length);
            ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary.getString(DISEnumType.ProtocolVersion, pdu.protocolVersion), pdu.protocolVersion);
            Visualizer.display("timestamp", pdu.timestamp);
            Visualizer.display("pduStatus", pdu);
            ImGui.NewLine();

            RelativeLocationPdu rPdu = pdu as RelativeLocationPdu;
            if (rPdu != null)
            {
                drawRelativePdu(rPdu);
                return;
            }

            AttributePdu atPdu = pdu as AttributePdu;
            if(atPdu != null)
            {
                displayAttribute(atPdu);
                return;
            }

            drawGenericPdu(pdu);
        }

        private void drawGenericPdu(Pdu pdu) {

            try
            {
                // Lists every public property by name and ToString value. An exception from a
                // getter or a null value ends the listing partway and logs a warning naming the
                // PDU type.
                foreach (PropertyInfo info in pdu.GetType().GetProperties())
                {
                    ImGuiExt.Text("{0}: {1}", info.Name, info.GetValue(pdu).ToString());
                }
            }
            catch
            {
                string pduTypeAsString = EnumDictionary.getString(DISEnumType.PduType, pdu.pduType);
                Warn.print("Bad decoder for PDU type {0}", pduTypeAsString);
            }

        }

        private void drawRelativePdu(RelativeLocationPdu r)
        {
            ImGuiExt.Text("Aggregate ID: {0}", r.entityId);
            ImGuiExt.Text("Host Id: {0}", r.hostId);

            ImGuiExt.Text("Algorithm: {0}", EnumDictionary.getString(DISEnumType.RelativeAlgorithm, r.relativeAlgorithm));            

            Visualizer.display("location", r.relativeLocation);
            Visualizer.display("velocity", r.relativeVelocity, "Linear");
            Visualizer.display("acceleration", r.relativeAcceleration, "Linear");
            // Like centerOfMass for the aggregate, relativeLocation is passed as the reference
            // point for drawing the orientation.
            Visualizer.display("orientation", r.relativeOrientation, "", r.relativeLocation);
            Visualizer.display("angularVelocity", r.relativeRotationalVelocity, "Angular");

            ImGuiExt.Text("Nature: {0}", r.nature);
            ImGuiExt.Text("Part Position: {0}", r.partPosition);
            ImGuiExt.Text("Station Name: {0}", r.stationName);
            ImGuiExt.Text("Station Number: {0}", r.stationNumber);
        }

        
        /// <summary>
        /// Prints the attribute header, then each record set with its records. Each record's data
        /// is drawn by the visualizer that VisualizerFactory picks for its record type.
        /// </summary>
        private void displayAttribute(AttributePdu pdu)
        {
            ImGuiExt.Text("Attribute Sender: {0}", pdu.originatingAddress);
            ImGuiExt.Text("Attribute Record PDU Type: {0}", pdu.attributeRecordPduType);
            ImGuiExt.Text("Attribute Protocol Version {0}", pdu.attributeRecordProtocolVersion);
            ImGuiExt.Text("Attribute Record Set Count: {0}", pdu.attributeRecordSetCount);

            foreach (var set in pdu.attributeRecordSets)
            {
                ImGuiExt.Text("Object ID: {0}", set.objectId);
                ImGuiExt.Text("Record Count: {0}", set.attributeRecordCount);
                ImGui.Separator();
                foreach (var record in set.attributeRecords)
                {
                    ImGuiExt.Text("Record Type: {0, -10} Record Length {1}", record.recordType, record.recordLength);
                    ImGuiExt.Text("Record Data:");

                    ImGui.Indent();
                    // Record types from 252000 up to 252199 all use the visualizer registered for
                    // 252000; 252105, for example, is shown as 252000.
                    if(record.recordType >= 252000 && record.recordType < 252200)
                    {
                        VisualizerFactory.visualizeAttRecord(252000, record.data);
                    } else
                    {
                        VisualizerFactory.visualizeAttRecord(record.recordType, record.data);
                    }
                    
                    ImGui.Unindent();
                    ImGui.Separator();
                }
            }

        }
    }
}
