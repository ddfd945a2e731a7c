/*
 * Collects incoming DIS PDUs into per-entity streams and draws an ImGui browser over them. newPdu
 * files each handled PDU under a parent stream keyed by an entity or radio-reference ID string.
 * Entity state PDUs go on the parent itself, every other handled kind goes into a named child
 * stream, and an attribute PDU is split out of an entity state datagram when status bit 3 is set.
 * tick calls doUi only while the view is visible, and doUi lays out three columns: drawEntityList
 * on the left, the active entity's latest entity state in the middle, and the selected child
 * stream plus the entity log on the right. The selected parent and child are held in activeStream
 * and activeSubStream, which drawEntityList sets and doUi, drawRuleWindow and displaySubStream
 * read.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;
using DIS;
using ImGuiNET;
using Util;
using static Util.ColorExt;
using OpenTK.Graphics;
using Quaternion = System.Numerics.Quaternion;
using Vector3 = System.Numerics.Vector3;

namespace DISSpy
{
    /// <summary>
    /// The entity list is a cached, sorted snapshot rebuilt at most once a second, while every
    /// detail panel reads the streams live on each frame.
    /// </summary>
    public class EntityView : View
    {
        /// <summary>
        /// Parent stream whose entity node is open in the list. When it is null the middle and
        /// right columns are empty and the rules window lists nothing. It is set only in
        /// drawEntityList and cleared by clear.
        /// </summary>
        private Stream activeStream = null;
        /// <summary>
        /// Child stream chosen under activeStream. It is reset to null whenever a different parent
        /// becomes active, so a child of the old entity is never shown under the new one.
        /// </summary>
        private Stream activeSubStream = null;
        /// <summary>
        /// Index into the sort options in drawEntityList: 0 marking text, 1 entity ID, 2 update
        /// rate.
        /// </summary>
        private int currentSort = 0;
        /// <summary>
        /// Open flag for the Stream Rules window. It is passed by ref to ImGui.Begin, so the
        /// window's close button clears it and the window stops being drawn.
        /// </summary>
        private bool myViewRuleWindow = false;
        /// <summary>
        /// TimeSource time of the last list rebuild. Setting it to 0 makes the next drawEntityList
        /// call rebuild at once, provided the clock reads more than one second.
        /// </summary>
        private double lastSorted = 0;
        /// <summary>
        /// Holds PDUs rather than streams, so each row looks its stream up again by the entityId
        /// string.
        /// </summary>
        private List<EntityStatePdu> myEntities = new List<EntityStatePdu>();
        
        public EntityView(DISSpy spy) : base(spy)
        {
            myName = "Entity";
        }

        /// <summary>
        /// Extends the base setup of a stream with a log entry, which appears in the Entity Log
        /// panel once that entity is selected.
        /// </summary>
        protected override void initializeStream(Stream aStream)
        {
            base.initializeStream(aStream);
            aStream.log("Entity Discovered");
        }

        /// <summary>
        /// Tries each handled type in turn and returns at the first match; a PDU of any other type
        /// is dropped without a warning. Only entity state PDUs are added to the parent stream
        /// itself. A parent that has seen only radio, data or other child traffic therefore has no
        /// entity state as its last PDU, and drawEntityList leaves it out. Receiver and transmitter
        /// PDUs are keyed by radioReferenceID, so radios appear under the entity they reference.
        /// </summary>
        public override void newPdu(Pdu inPdu)
        {
            var estatePdu = inPdu as EntityStatePdu;
            if (estatePdu != null)
            {
                // Streams are keyed by the entity ID's string form. drawEntityList looks them up
                // with the same string, so both places must build the key the same way.
                Stream stream = getStream(estatePdu.entityId.ToString());
                stream.addPdu(estatePdu);

                //Check if this packet has associated packets
                if ((estatePdu.status & (1 << 3)) >> 3 == 1)
                {
                    // Reached when status bit 3 is set: (status & 8) >> 3 equals 1 only for that
                    // bit, so a status of 0x0C passes and 0x04 does not. The coupled PDU is read
                    // from the same datagram, starting where the entity state PDU's reported
                    // length ends.
                    byte[] datagramBytes = estatePdu.datagram.bytes;
                    // A DIS header carries its PDU type two bytes in, so this index points at the
                    // coupled PDU's type byte. With a reported length of 144, byte 146 is read.
                    // The check below returns before indexing a missing or too-short datagram,
                    // which would otherwise throw.
                    int natureIndex = estatePdu.length + 2;
                    if (datagramBytes == null || natureIndex < 0 || natureIndex >= datagramBytes.Length)
                    {
                        Warn.print("Coupled PDU outside of datagram bounds: {0}", natureIndex);
                        return;
                    }
                    byte natureByte = datagramBytes[natureIndex];
                    // Only the value 72 is decoded, as an AttributePdu built from the datagram
                    // with the entity state length as its start offset, and it is filed under the
                    // "attribute" child. Any other value is logged and not stored.
                    if (natureByte == 72)
                    {
                        stream.getChild("attribute").addPdu(new AttributePdu(estatePdu.datagram,estatePdu.length));
                    }
                    else
                    {
                        Warn.print("Non-Attribute PDU coupled with entity state PDU: {0}",natureByte);
                    }
                }
                return;
            }

            var relativePdu = inPdu as RelativeLocationPdu;
            if (relativePdu != null)
            {
                // Relative location PDUs are grouped by their own entityId into a single
                // "relative" child.
                Stream stream = getStream(relativePdu.entityId.ToString());
                stream.getChild("relative").addPdu(relativePdu);
                return;
            }

            var receiverPdu = inPdu as ReceiverPdu;
            if (receiverPdu != null)
            {
                Stream stream = getStream(receiverPdu.radioReferenceID.ToString());
                // The radio number in the child name keeps the radios of one entity apart; for
                // example, radio 2 receive goes to "radio rx-2" and its transmit to "radio tx-2".
                stream.getChild("radio rx-" + receiverPdu.radioNumber).addPdu(receiverPdu);
                return;
            }

            var transmitPdu = inPdu as TransmitterPdu;
            if (transmitPdu != null)
            {
                Stream stream = getStream(transmitPdu.radioReferenceID.ToString());
                stream.getChild("radio tx-" + transmitPdu.radioNumber).addPdu(transmitPdu);
                return;
            }

            var desPdu = inPdu as DesignatorPdu;
            if (desPdu != null)
            {
                // Designator traffic is grouped under the designating entity, not the designated
                // one.
                Stream stream = getStream(desPdu.designatingEntityID.ToString());
                stream.getChild("designator").addPdu(desPdu);
                return;
            }

            var eePdu = inPdu as ElectronicEmissionsPdu;
            if (eePdu != null)
            {
                // Electronic emissions are filed under the emitting entity; displaySubStream has a
                // dedicated panel for them.
                Stream stream = getStream(eePdu.emittingEntityID.ToString());
                stream.getChild("emitter").addPdu(eePdu);
                return;
            }
            
            var uaPdu = inPdu as UaPdu;
            if (uaPdu != null)
            {
                Stream stream = getStream(uaPdu.emittingEntityID.ToString());
                stream.getChild("underwaterAcoustic").addPdu(uaPdu);
                return;
            }

            var diguyPdu = inPdu as DiGuyPdu;
            if (diguyPdu != null)
            {
                // DiGuy PDUs are keyed by their entityId and have no dedicated panel, so
                // displaySubStream falls back to the reflection listing for them.
                Stream stream = getStream(diguyPdu.entityId.ToString());
                stream.getChild("DiGuy").addPdu(diguyPdu);
                return;
            }

            var dataPdu = inPdu as DataPdu;
            if (dataPdu != null)
            {
                // Data and set data PDUs share the "Data" child. Data is filed under its
                // originating entity and set data under its receiving one, so a set data PDU shows
                // on the entity it targets.
                Stream stream = getStream(dataPdu.originatingId.ToString());
                stream.getChild("Data").addPdu(dataPdu);
                return;
            }

            var setDataPdu = inPdu as SetDataPdu;
            if (setDataPdu != null)
            {
                Stream stream = getStream(setDataPdu.receivingEntityID.ToString());
                stream.getChild("Data").addPdu(setDataPdu);
                return;
            }

        }

        public override void clear()
        {
            // Dropping every stream and the snapshot empties the list at the next draw. Clearing
            // the parent selection makes the middle and right columns draw nothing.
            myStreams.Clear();
            myEntities.Clear();
            activeStream = null;
        }

        public override void tick(double dt, bool visible)
        {
            // The base tick runs on every call, visible or not. doUi runs only when visible, so a
            // hidden view still gets the base update but draws nothing.
            base.tick(dt,visible);
            if (visible)
            {
                doUi(dt);
            }
        }

        /// <summary>
        /// Draws the main Entity View window and then, outside it, the Stream Rules window when its
        /// flag is set. The window is pinned at y = 20 with a height of the display height minus
        /// 45, so its bottom edge sits 25 pixels above the bottom of the display; on a 1080-pixel
        /// display it spans y 20 to 1055.
        /// </summary>
        public void doUi(double dt)
        {
            ImGui.SetNextWindowPos(new Vector2(0, 20), ImGuiCond.Always);
            Vector2 size = ImGui.GetIO().DisplaySize;
            size.Y -= 45;
            ImGui.SetNextWindowSize(size, ImGuiCond.Always);

            // End is called after this block whatever Begin returns, as ImGui requires; each
            // EndChild below follows the same rule for its BeginChild.
            if (ImGui.Begin("Entity View", ImGuiWindowFlags.NoMove | ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoCollapse))
            {
                // The columns are the entity list at 250 pixels wide, entity detail at 600, and
                // the remainder for the substream and log.
                ImGui.Columns(3);
                ImGui.SetColumnWidth(0,250);
                ImGui.SetColumnWidth(1,600);
                //entity list left column
                if (ImGui.BeginChild("Entity List"))
                {
                    drawEntityList();
                }
                ImGui.EndChild();
                //active column middle column
                ImGui.NextColumn();
                if (activeStream != null)
                {
                    //display leader information if available
                    EntityStatePdu pdu = activeStream.lastPdu() as EntityStatePdu;
                    // The middle and right columns are drawn only when the active stream's latest
                    // PDU is an entity state. Otherwise the second NextColumn is never reached and
                    // the right column stays empty.
                    if (pdu != null)
                    {
                        //Top line of information
                        ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}",
                            activeStream.packets.totalCount, activeStream.packets.perSecAvg);
                        // The byte rate is cast to uint before formatting, which drops its
                        // fraction.
                        ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}",
                            Formater.bytesHumanReadable(activeStream.bytes.totalCount),
                            Formater.bytesHumanReadable((uint)activeStream.bytes.perSecAvg));
                        // This is the length field carried in the PDU, not the size of the
                        // datagram that was received.
                        ImGuiExt.Text("Last PDU Size (reported): {0,-15}", pdu.length);
                        ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary
                            .getString(DISEnumType.ProtocolVersion, pdu.protocolVersion, false),pdu.protocolVersion);

                        // The pduStatus visualizer is handed the whole PDU rather than a single
                        // field.
                        Visualizer.display("timestamp",pdu.timestamp);
                        Visualizer.display("pduStatus",pdu);

                        //Entity Types
                        ImGui.BeginTabBar("EntityPanels");
                        // Remaining window height below the cursor, shared by both tab children;
                        // each child is 10 pixels shorter to leave a margin.
                        var height = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
                        if (ImGui.BeginTabItem("Entity Attributes"))
                        {
                            if (ImGui.BeginChild("Entity Attributes", new Vector2(0, height-10)))
                            {
                                ImGuiExt.Text("Entity ID: {0}", pdu.entityId);
                                ImGuiExt.Text("Marking Text: {0}", pdu.markingText);
                                ImGuiExt.Text("Force: {0}", EnumDictionary.getString(DISEnumType.ForceId, pdu.forceId, false));
                                Visualizer.display("entityType", pdu.entityType,"Entity Type");
                                Visualizer.display("entityType", pdu.guise,"Alternative Type");
                                Visualizer.display("location",pdu.location);
                                // The orientation visualizer also receives the location, and
                                // appearance and capabilities below also receive the entity type,
                                // as an extra argument.
                                Visualizer.display("orientation",pdu.orientation,"",pdu.location);
                                Visualizer.display("velocity",pdu.linearVelocity,"Linear");
                                Visualizer.display("acceleration",pdu.linearAcceleration,"Linear");
                                Visualizer.display("angularVelocity",pdu.angularVelocity,"Angular");
                                ImGui.TextWrapped(String.Format("Dead Reckoning Algorithm: {0} ({1})",EnumDictionary
                                    .getString(DISEnumType.DeadReckoningAlgorithm, pdu.deadReckoningAlgorithm, false),pdu.deadReckoningAlgorithm));
                                Visualizer.display("deadReconingParameters", pdu.deadReckoningParameters);
                                Visualizer.display("appearance", pdu.appearance,"",pdu.entityType);
                                Visualizer.display("capabilities",pdu.capabilities,"",pdu.entityType);
                                ImGuiExt.Text("Number of Part Parameters: {0}", pdu.artPartCount);
                            }
                            ImGui.EndChild();
                            ImGui.EndTabItem();
                        }
                        //Articulated parameters
                        if (pdu.artPartCount > 0)
                        {
                            // The Articulated Parts tab exists only when the PDU reports at least
                            // one part.
                            if (ImGui.BeginTabItem("Articulated Parts"))
                            {
                                
                                if (ImGui.BeginChild("Art Parts", new Vector2(0, height-10)))  
                                {
                                    // Splits the records by type. Records of type 0 are
                                    // articulated parts grouped by part class; every other record
                                    // type is listed as an attached part.
                                    var parts = pdu.artParts;
                                    Dictionary<uint, List<ArticulatedPart>> dict = 
                                        new Dictionary<uint, List<ArticulatedPart>>();
                                    var attached = new List<ArticulatedPart>();
                                    for (int i = 0; i < parts.Length; i++)
                                    {
                                        var part = parts[i];
                                        if (part.recordType == 0)
                                        {
                                            // The mask clears the low five bits, which are looked
                                            // up below as the ArticulatedPartParameterType, and
                                            // leaves the part class as the group key; the cast
                                            // keeps the low 32 bits. For a parameterType of 4437,
                                            // the key is 4416 and the & 0x1F value below is 21.
                                            uint type = (uint)(part.parameterType & 0x0000000FFFFFFFE0);
                                            if (!dict.ContainsKey(type))
                                            {
                                                dict.Add(type,new List<ArticulatedPart>());
                                            }
                                            dict[type].Add(part); 
                                        }
                                        else
                                        {
                                            attached.Add(part);
                                        }
                                    }

                                    if (attached.Count > 0)
                                    {
                                        ImGui.Text("Attached Parts:");
                                        // The index shown counts attached parts only, not
                                        // positions in the full record array.
                                        for (int i = 0; i < attached.Count; i++)
                                        {
                                            var ap = attached[i];
                                            // The value is byte-reversed before its bytes go to
                                            // EntityType, so on a little-endian host EntityType
                                            // receives them most significant first.
                                            ImGuiExt.Text("{0}: Type: {1}  Attached To: {2}", 
                                                i,new EntityType(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(ap.parameterValue))),
                                                (int)ap.partAttachedTo);
                                            ImGui.Indent();
                                            ImGuiExt.Text("Station: {0} Detached: {1}",
                                                EnumDictionary.getString(DISEnumType.StationLocation, ap.parameterType, false),
                                                EnumDictionary.getString(DISEnumType.DetachedIndicator, ap.changeIndicator, false));
                                            ImGui.Unindent();
                                            ImGui.Separator();
                                        }
                                    }
                                    
                                    // Keys are sorted so groups draw in ascending part-class order
                                    // on every frame, which Dictionary enumeration order does not
                                    // promise.
                                    List<uint> keys = new List<uint>(dict.Keys);
                                    keys.Sort();
                                    foreach (var key in keys)
                                    {
                                        List<ArticulatedPart> parts2 = dict[key];
                                        if (parts2.Count > 0)
                                        {
                                            // The group header's Attached To value comes from the
                                            // first part of the group only.
                                            ImGuiExt.Text("Part: {0, -10}({1}) Attached to: {2, -10}",
                                                EnumDictionary.getString(DISEnumType.ArticulatedPartType, key, false), key,
                                                (int)parts2[0].partAttachedTo);
                                            ImGui.Indent();
                                            for (int i = 0; i < parts2.Count; i++)
                                            {
                                                var part = parts2[i];
                                                // Reads a float from bytes 4 to 7 of the bytes
                                                // BitConverter gives for parameterValue. On a
                                                // little-endian host these are its upper 32 bits, so
                                                // the lower 32 bits are not shown.
                                                ImGuiExt.Text("Parameter: {0,-15}({1}) Change: {2, -4} Value: {3, -10:0.00000000}",
                                                    EnumDictionary.getString(DISEnumType.ArticulatedPartParameterType, part.parameterType & 0x1F, false),
                                                    (part.parameterType&0x1F), part.changeIndicator, BitConverter.ToSingle(BitConverter.GetBytes(part.parameterValue), 4));
                                            }
                                            ImGui.Unindent();
                                            ImGui.Separator();
                                        }
                                    }
                                    
                                }
                                ImGui.EndChild();
                                ImGui.EndTabItem();
                            }
                        }
                        ImGui.EndTabBar();
                        
                        //substream right column
                        ImGui.NextColumn();
                        // The right column splits the window height into thirds: the substream
                        // child gets two thirds less 25 pixels and the log one third less 25. With
                        // a 900-pixel window that is 575 and 275.
                        height = ImGui.GetWindowHeight() / 3;
                        if (ImGui.BeginChild("SubStream", new Vector2(0, (height*2) - 25)))
                        {
                            if (activeSubStream != null)
                            {
                                ImGui.Text("Substream: "+activeSubStream.name);
                                // Draws the selected child's latest PDU beneath its name; nothing
                                // appears until a child is picked in the list.
                                displaySubStream(activeSubStream);
                            }
                        }
                        ImGui.EndChild();
                        if (ImGui.BeginChild("Log", new Vector2(0, height-25)))
                        {
                            ImGui.Separator();
                            ImGui.Text("Entity Log");
                            ImGui.NewLine();
                            // Walks the log from its last entry to the first, so the most recently
                            // appended line is drawn at the top.
                            for (int i = activeStream.myLog.Count - 1; i >= 0; i--)
                            {
                                ImGui.TextWrapped(activeStream.myLog[i]);        
                            }
                        }
                        ImGui.EndChild();
                    }
                }
            }
            ImGui.End();
            //pop up window
            if (myViewRuleWindow)
            {
                drawRuleWindow();
            }
        }

        /// <summary>
        /// Lists the active stream's rules with a combo per rule that sets its activity. It reads
        /// activeStream, which is the entity whose tree node is open; the menu that raises the
        /// window may have been opened from another row.
        /// </summary>
        private void drawRuleWindow()
        {
            if (ImGui.Begin("Stream Rules",ref myViewRuleWindow, ImGuiWindowFlags.AlwaysAutoResize))
            {
                if (activeStream != null)
                {
                    for (int i = 0; i < activeStream.rules.Count; i++)
                    {
                        Rule rule = activeStream.rules[i];
                        // Columns are reset on each row, with widths of 250 for the name and 200
                        // for the combo.
                        ImGui.Columns(2);
                        ImGui.SetColumnWidth(0,250);
                        ImGui.SetColumnWidth(1,200);
                        ImGui.Text(String.Format("{0}: {1}",i,rule.name));
                        ImGui.NextColumn();
                        // Every combo has an empty label, so pushing the row index is what gives
                        // each one a distinct ImGui ID. Without it, all rows would share one ID
                        // and their choices would clash.
                        ImGui.PushID(i);
                        if (ImGui.BeginCombo("",rule.activity.ToString()))
                        {
                            // Offers every value of Rule.Activity. Picking one writes it straight
                            // onto the rule object held in activeStream.rules.
                            foreach (Rule.Activity val in Enum.GetValues(typeof(Rule.Activity)))
                            {
                                bool isSelected = rule.activity == val;
                                if (ImGui.Selectable(val.ToString(),isSelected))
                                {
                                    rule.activity = val;
                                }
                                // Marking the current value as default focus makes the open combo
                                // start on it.
                                if (rule.activity == val)
                                    ImGui.SetItemDefaultFocus();
                            }
                            ImGui.EndCombo();
                        }
                        ImGui.PopID();
                        ImGui.NextColumn();
                    }
                }
            }
            ImGui.End();
        }
        
        /// <summary>
        /// Draws the sort combo and the entity tree, rebuilding the sorted snapshot at most once a
        /// second. activeStream and activeSubStream are set from what the user opens or selects
        /// here.
        /// </summary>
        private void drawEntityList()
        {
            string[] sortOptions = new[] { "Marking Text", "Entity Id", "Update Rate" };

            // The width of 125 applies only to the sort combo and is popped straight after it.
            ImGui.PushItemWidth(125);
            ImGui.Text("Sort By: ");
            ImGui.SameLine();
            
            // The combo has an empty label; the "Sort By:" text drawn before it on the same line
            // serves as its caption.
            if (ImGui.BeginCombo("", sortOptions[currentSort]))
            {
                for (int i = 0; i < sortOptions.Length; i++)
                {
                    bool isSelected = currentSort == i;
                    if (ImGui.Selectable(sortOptions[i], isSelected))
                    {
                        currentSort = i;
                        // Zeroing lastSorted makes the rebuild below run in this same call, so a
                        // new order appears without waiting out the one-second interval.
                        lastSorted = 0;
                    }
                    if (currentSort == i)
                        ImGui.SetItemDefaultFocus();
                }

                ImGui.EndCombo();
            }
            ImGui.PopItemWidth();
            
            //rebuild and sort the list once a second
            if ((TimeSource.now() - lastSorted) > 1)
            {
                // The snapshot takes only streams whose latest PDU is an entity state, so entities
                // seen only through other PDU kinds are not listed.
                myEntities.Clear();
                foreach (Stream stream in myStreams.Values)
                {
                    EntityStatePdu pdu = stream.lastPdu() as EntityStatePdu;
                    if (pdu != null)
                        myEntities.Add(pdu);
                }
                
                // Marking text and entity ID sort ascending. The update-rate sort compares b to a,
                // so the busiest stream comes first. Rates are read at rebuild time, so the order
                // holds until the next rebuild.
                switch (currentSort)
                {
                    case 0:
                        myEntities.Sort(delegate(EntityStatePdu a, EntityStatePdu b)
                        {
                            return a.markingText.CompareTo(b.markingText);
                        });
                        break;
                    case 1:
                        myEntities.Sort(delegate(EntityStatePdu a, EntityStatePdu b)
                        {
                            return a.entityId.CompareTo(b.entityId);
                        });
                        break;
                    case 2:
                        myEntities.Sort(delegate(EntityStatePdu a, EntityStatePdu b)
                        {
                            return myStreams[b.entityId.ToString()].packets.perSec.CompareTo(myStreams[a.entityId.ToString()].packets.perSec);
                        });
                        break;
                }

                // Stamped after sorting, so the next rebuild happens once more than one second has
                // passed since this one.
                lastSorted = TimeSource.now();
            }
            
            // Rows come from the snapshot, but each stream is looked up again by ID, so the
            // freshness bar, appearance colour, error flag and children are current even between
            // rebuilds.
            foreach (EntityStatePdu pdu in myEntities)
            {
                // Using the entity ID as the ID scope keeps the nodes and popups of different
                // entities apart even when their marking texts match.
                ImGui.PushID(pdu.entityId.ToString());
                Stream stream = myStreams[pdu.entityId.ToString()];
                // Time since the stream's last datagram drives a small freshness bar that shows 1
                // minus t/5, clamped to 0 through 1: 0 s is full, 2 s is 0.6, and 5 s or more is
                // empty.
                var timeSince = TimeSource.now() - stream.lastPdu().datagram.timeStamp;
                ImGui.ProgressBar(1f - MathExt.clamp((float)timeSince / 5, 0f, 1f), new Vector2(10, 20), "");
                ImGui.SameLine();
                // An entity whose latest appearance has bit 0x00800000 set is drawn in the
                // disabled text colour. Each branch pushes exactly one colour, so the single
                // PopStyleColor below stays balanced.
                if (((stream.lastPdu() as EntityStatePdu).appearance & 0x00800000) != 0)
                {
                    ImGui.PushStyleColor(ImGuiCol.Text, ImGui.GetStyle().Colors[(int)ImGuiCol.TextDisabled]);
                }
                else
                {
                    ImGui.PushStyleColor(ImGuiCol.Text, ImGui.GetStyle().Colors[(int)ImGuiCol.Text]);    
                }
                string label = String.Format("{0} ({1})", pdu.markingText, pdu.entityId);
                ImGuiTreeNodeFlags nodeflags = ImGuiTreeNodeFlags.None;
                // Only the active entity's node may stay open, because every other node is forced
                // closed each frame. Opening a node is therefore how an entity is selected, and it
                // closes as soon as another one is opened.
                if (activeStream == stream)
                {
                    nodeflags |= ImGuiTreeNodeFlags.Selected;
                }
                else
                {
                    ImGui.SetNextItemOpen(false);    
                }
                if (ImGui.TreeNodeEx(label, nodeflags))
                {
                    if (stream.hasError)
                    {
                        // Places the error icon 35 pixels from the window's right edge. The
                        // context popup after it lets the user clear the stream's rule errors.
                        ImGui.SameLine(ImGui.GetWindowWidth()-35);
                        ImGui.TextColored(Color4.Red.toVec4(), Icons.EXCLAMATION_TRIANGLE);
                        //Stream Menu
                        if (ImGui.BeginPopupContextItem("Stream Menu", ImGuiPopupFlags.MouseButtonRight))
                        {
                            if (ImGui.MenuItem("Clear Errors"))
                            {
                                stream.clearRuleErrors();
                            }
                            ImGui.EndPopup();
                        }
                    }
                    // Switching to a different parent drops the child selection, which belonged to
                    // the old entity.
                    if (activeStream != stream)
                    {
                        activeStream = stream;
                        activeSubStream = null;
                    }
                    // Child names are copied and sorted so the child list keeps a fixed
                    // alphabetical order.
                    List<string> names = new List<string>();
                    foreach (string name in stream.childStreams.Keys)
                    {
                        names.Add(name);
                    }

                    names.Sort();
                    foreach (string name in names)
                    {
                        ImGui.Indent();
                        // A child is highlighted while it is the selected substream, and clicking
                        // it selects it for the right column.
                        if (ImGui.Selectable(name, (activeSubStream == stream.getChild(name))))
                        {
                            activeSubStream = stream.getChild(name);
                        }
                        ImGui.Unindent();
                    }
                    ImGui.TreePop();
                }
                else if (stream.hasError)
                {
                    // A closed node still shows the error icon and its Clear Errors popup, the
                    // same as the open branch.
                    ImGui.SameLine(ImGui.GetWindowWidth()-35);
                    ImGui.TextColored(Color4.Red.toVec4(), Icons.EXCLAMATION_TRIANGLE);
                    //Stream Menu
                    if (ImGui.BeginPopupContextItem("Stream Menu", ImGuiPopupFlags.MouseButtonRight))
                    {
                        if (ImGui.MenuItem("Clear Errors"))
                        {
                            stream.clearRuleErrors();
                        }
                        ImGui.EndPopup();
                    }
                }
                // Pops the single text colour pushed for this row.
                ImGui.PopStyleColor(1);
                
                // Right-clicking the last item drawn for the row offers Rule Menu. That sets the
                // flag so doUi draws the Stream Rules window after the main window, and asks ImGui
                // to focus it.
                if (ImGui.BeginPopupContextItem("Stream Menu", ImGuiPopupFlags.MouseButtonRight))
                {
                    if (ImGui.MenuItem("Rule Menu"))
                    {
                        myViewRuleWindow = true;
                        ImGui.SetWindowFocus("Stream Rules");
                    }
                    ImGui.EndPopup();
                }

                ImGui.PopID();
            }
        }

        /// <summary>
        /// Shows a header that every kind shares for the child's latest PDU, then dispatches on its
        /// runtime type. Types without a dedicated panel fall back to the reflection listing.
        /// </summary>
        private void displaySubStream(Stream s)
        {
            Pdu pdu = s.lastPdu();
            // Counts and rates here are those of the child stream, not its parent.
            ImGuiExt.Text("PDU Count: {0, -15} Packets/Sec: {1,5:0.00}", s.packets.totalCount, s.packets.perSecAvg);
            ImGuiExt.Text("Total Data Sent: {0, -15}     Data/Sec: {1,5:0.00}",
                Formater.bytesHumanReadable(s.bytes.totalCount), Formater.bytesHumanReadable((uint)s.bytes.perSecAvg));
            ImGuiExt.Text("Last PDU Size (reported): {0,-15}", pdu.length);
            ImGuiExt.Text("PDU Verision: {0} ({1})", EnumDictionary.getString(DISEnumType.ProtocolVersion,pdu.protocolVersion, false),pdu.protocolVersion);
            Visualizer.display("timestamp",pdu.timestamp);
            Visualizer.display("pduStatus",pdu);
            ImGui.NewLine();
            // Type-pattern cases are tested in order and the first case that matches wins.
            switch (pdu)
            {
                case RelativeLocationPdu rlpdu:
                    displayRelativePdu(rlpdu);
                    break;
                case AttributePdu attpdu:
                    displayAttributePdu(attpdu);
                    break;
                case ElectronicEmissionsPdu eepdu:
                    displayEEpdu(eepdu);
                    break;
                case UaPdu uaPdu:
                    displayUApdu(uaPdu);
                    break;
                default:
                    displayGenericPdu(pdu);
                    break;
            }
        }

        /// <summary>
        /// Lists the name and ToString value of each public property. Any exception, such as a null
        /// property value failing on ToString, stops the listing, leaves the lines already drawn,
        /// and logs a warning naming the PDU type.
        /// </summary>
        private void displayGenericPdu(Pdu pdu)
        {
            try
            {
                PropertyInfo[] propertyInfos = pdu.GetType().GetProperties();
                foreach (var propertyInfo in propertyInfos)
                {
                    ImGuiExt.Text("{0}: {1}",propertyInfo.Name,propertyInfo.GetValue(pdu).ToString());
                }
            }
            catch
            {
                string type = EnumDictionary.getString(DISEnumType.PduType, pdu.pduType, false);
                Warn.print("Bad decoder for PDU type {0}",type);
            }
        }

        /// <summary>
        /// Walks systems, then beams, then track/jam records. Each nested level is indented and
        /// unindented in matching order, so the indent depth is back where it started when the
        /// method returns.
        /// </summary>
        private void displayEEpdu(ElectronicEmissionsPdu pdu)
        {
            ImGuiExt.Text("Emitting Entity ID: {0}",pdu.emittingEntityID);
            ImGuiExt.Text("Event ID: {0}",pdu.eventID);
            ImGuiExt.Text("State Update Indicator: {0}",EnumDictionary.getString(DISEnumType.StateUpdateIndicator, pdu.stateUpdateIndicator, false));
            ImGuiExt.Text("System Count: {0}",pdu.numberOfSystems);
            // The loop runs over the system list itself; numberOfSystems is only displayed.
            foreach (var system in pdu.electromagneticEmitterSystems)
            {
                ImGuiExt.Text("System Data Length: {0}",system.systemDataLength);
                ImGuiExt.Text("Number of Beams: {0}",system.numberOfBeams);
                ImGuiExt.Text("Emitter System: {0}",system.emitterSystem);
                ImGuiExt.Text("Relative Location: {0}",system.location);
                ImGuiExt.Text("Beams:");
                ImGui.Indent();
                foreach (var beam in system.beams)
                {
                    ImGuiExt.Text("Beam Data Length: {0}",beam.beamDataLength);
                    ImGuiExt.Text("Beam Number: {0}",beam.beamNumber);
                    ImGuiExt.Text("Beam Parameter Index: {0}",beam.beamParameterIndex);
                    
                    ImGuiExt.Text("Fundamental Parameters:");
                    ImGui.Indent();
                    ImGuiExt.Text("Frequency: {0}",beam.fundamentalParameterData.frequency);
                    ImGuiExt.Text("Frequency Range: {0}",beam.fundamentalParameterData.frequencyRange);
                    ImGuiExt.Text("Effective Radiated Power: {0}",beam.fundamentalParameterData.effectiveRadiatedPower);
                    ImGuiExt.Text("Pulse Repetition Frequency: {0}",beam.fundamentalParameterData.pulseRepetitionFrequency);
                    ImGuiExt.Text("Pulse Width: {0}",beam.fundamentalParameterData.pulseWidth);
                    ImGui.Unindent();
                    
                    ImGuiExt.Text("Beam Data:");
                    ImGui.Indent();
                    ImGuiExt.Text("Beam Azimuth Center: {0}",beam.data.beamAzimuthCenter);
                    ImGuiExt.Text("Beam Azimuth Sweep: {0}",beam.data.beamAzimuthSweep);
                    ImGuiExt.Text("Beam Elevation Center: {0}",beam.data.beamElevationCenter);
                    ImGuiExt.Text("Beam Elevation Sweep: {0}",beam.data.beamElevationSweep);
                    ImGuiExt.Text("Beam Sweap Sync: {0}",beam.data.beamSweepSync);
                    ImGui.Unindent();
                    
                    ImGuiExt.Text("Beam Function: {0}",EnumDictionary.getString(DISEnumType.BeamFunction, beam.beamFunction, false));
                    ImGuiExt.Text("Number of Targets: {0}",beam.numberOfTargets);
                    ImGuiExt.Text("High-Density Track/Jam: {0}",EnumDictionary.getString(DISEnumType.HighDensityTrackJam,beam.highDensityTrackJam,false));
                    ImGuiExt.Text("Beam Status: {0}",EnumDictionary.getString(DISEnumType.XBeamStatus,beam.beamStatus,false));
                    // The jamming technique is printed as its four raw components separated by
                    // colons.
                    ImGuiExt.Text("Jamming Technique: {0}:{1}:{2}:{3}",beam.jammingTechnique.kind,beam.jammingTechnique.category,
                        beam.jammingTechnique.subcategory,beam.jammingTechnique.specific);
                    
                    ImGuiExt.Text("Track Jam Data:");
                    ImGui.Indent();
                    foreach (TrackJamData tjd in beam.trackJamDatum)
                    {
                        ImGuiExt.Text("Entity ID: {0}",tjd.entityID);
                        ImGuiExt.Text("Emitter Number: {0}",tjd.emitterNumber);
                        ImGuiExt.Text("Beam Number: {0}",tjd.beamNumber);
                    }
                    ImGui.Unindent();
                }
                ImGui.Unindent();
                ImGui.Separator();
            }
        }
        
        /// <summary>
        /// The shaft, APA and emitter-system sections are drawn only when their header count is
        /// above zero, but each loop walks its own list, not the count.
        /// </summary>
        private void displayUApdu(UaPdu pdu)
        {
            ImGuiExt.Text("Emitting Entity ID: {0}",pdu.emittingEntityID);
            ImGuiExt.Text("Event ID: {0}",pdu.eventId);
            ImGuiExt.Text("State Change Indicator: {0}",EnumDictionary.getString(DISEnumType.StateChangeIndicator, pdu.stateChangeIndicator, false));
            ImGuiExt.Text("Passive Parameter Index: {0}",pdu.passiveParameterIndex);
            ImGuiExt.Text("Propulsion Plant Configuration: {0}",EnumDictionary.getString(DISEnumType.PropulsionPlantConfigurationIndicator, pdu.propulsionPlantConfiguration, false));
            ImGuiExt.Text("Number of Shafts: {0}",pdu.numberOfShafts);
            ImGuiExt.Text("Number of APA: {0}",pdu.numberOfAPAs);
            ImGuiExt.Text("Number of Emitter Systems: {0}",pdu.numberOfUAEmitterSystems);
            if (pdu.numberOfShafts > 0)
            {
                ImGuiExt.Text("Shafts: ");
                ImGui.Indent();
                foreach (var shaft in pdu.shafts)
                {
                    ImGuiExt.Text("Current: {0}",shaft.current);
                    ImGuiExt.Text("Ordered: {0}",shaft.ordered);
                    ImGuiExt.Text("Rate of Change: {0}",shaft.rateOfChange);
                }
                ImGui.Unindent();
            }
            if (pdu.numberOfAPAs > 0)
            {
                ImGuiExt.Text("APA: ");
                ImGui.Indent();
                foreach (var apa in pdu.APAs)
                {
                    ImGuiExt.Text("Parameter Index: {0}",apa.parameterIndex);
                    ImGuiExt.Text("Ordered: {0}",apa.value);
                }
                ImGui.Unindent();
            }
            
            if(pdu.numberOfUAEmitterSystems > 0)
            {
                ImGuiExt.Text("Emitter Systems: ");
                ImGui.Indent();
                // Each emitter system and each of its beams adds an indent level, undone before
                // the next entry, so nesting depth stays constant from one system to the next.
                foreach (var ems in pdu.emitterSystems)
                {
                    ImGuiExt.Text("Data Length: {0}",ems.dataLength);
                    ImGuiExt.Text("Number of Beams: {0}",ems.numberOfBeams);
                    ImGuiExt.Text("Emitter System: {0}",ems.emitterSystem);
                    ImGuiExt.Text("Location: {0}",ems.location);
                    
                    ImGuiExt.Text("Beams:");
                    ImGui.Indent();

                    foreach (var beam in ems.beams)
                    {
                        ImGuiExt.Text("Beam Data Length: {0}",beam.dataLength);
                        ImGuiExt.Text("Beam Id: {0}",beam.id);
                        
                        ImGuiExt.Text("Fundamental Parameters:");
                        ImGui.Indent();

                        ImGuiExt.Text("Active Emmsion Paramter Index: {0}",beam.fundamentalParameter.activeEmissionParameterIndex);
                        ImGuiExt.Text("Scan Pattern: {0}",EnumDictionary
                            .getString(DISEnumType.UaScanPattern, beam.fundamentalParameter.scanPattern, false));
                        ImGuiExt.Text("Center Azimuth: {0}",beam.fundamentalParameter.centerAzimuth);
                        ImGuiExt.Text("Azimunth BeamWidth: {0}",beam.fundamentalParameter.azimuthalBeamwidth);
                        ImGuiExt.Text("Beam Center: {0}",beam.fundamentalParameter.beamCenterDE);
                        ImGuiExt.Text("Beam Width: {0}",beam.fundamentalParameter.beamwidthDE);
                        ImGui.Unindent();
                    }
                    ImGui.Unindent();
                }
                ImGui.Unindent();
            }
        }

        /// <summary>
        /// Orientation gets the relative location as its reference, just as the middle column
        /// passes the entity's absolute location.
        /// </summary>
        private void displayRelativePdu(RelativeLocationPdu pdu)
        {
            ImGuiExt.Text("Entity ID: {0}",pdu.entityId);
            ImGuiExt.Text("Host Id: {0}",pdu.hostId);
            ImGuiExt.Text("Algorithm: {0}",
                EnumDictionary.getString(DISEnumType.DeadReckoningAlgorithm,pdu.relativeAlgorithm,false));
            Visualizer.display("location", pdu.relativeLocation);
            Visualizer.display("velocity", pdu.relativeVelocity, "Linear");
            Visualizer.display("acceleration", pdu.relativeAcceleration, "Linear");
            Visualizer.display("orientation",pdu.relativeOrientation,"",pdu.relativeLocation);
            Visualizer.display("angularVelocity", pdu.relativeRotationalVelocity,"Angular");
            ImGuiExt.Text("Nature: {0}",pdu.nature);
            ImGuiExt.Text("Part Position: {0}",pdu.partPosition);
            ImGuiExt.Text("Station Name: {0}",pdu.stationName);
            ImGuiExt.Text("Station Number: {0}",pdu.stationNumber);
        }

        /// <summary>
        /// Walks each attribute record set and its records, handing each record's data to the
        /// visualizer chosen by record type.
        /// </summary>
        private void displayAttributePdu(AttributePdu pdu)
        {
            ImGuiExt.Text("Attribute Sender: {0}",pdu.originatingAddress);
            ImGuiExt.Text("Attribute Record PDU Type: {0}",pdu.attributeRecordPduType);
            ImGuiExt.Text("Attribute Protocol Version {0}",pdu.attributeRecordProtocolVersion);
            ImGuiExt.Text("Attribute Record Set Count: {0}",pdu.attributeRecordSetCount);
            foreach (var set in pdu.attributeRecordSets)
            {
                ImGuiExt.Text("Object ID: {0}",set.objectId);
                ImGuiExt.Text("Record Count: {0}",set.attributeRecordCount);
                ImGui.Separator();
                foreach (var rec in set.attributeRecords)
                {
                    ImGuiExt.Text("Record Type: {0, -10} Record Length {1}",rec.recordType,rec.recordLength);
                    ImGuiExt.Text("Record Data:");
                    ImGui.Indent();
                    // Record types from 252000 to 252199 all use the visualizer registered for
                    // 252000; for example, 252150 is shown as 252000. Every other type is passed
                    // through unchanged.
                    if (rec.recordType >= 252000u && rec.recordType < 252200u)
                        VisualizerFactory.visualizeAttRecord(252000u,rec.data);
                    else
                        VisualizerFactory.visualizeAttRecord(rec.recordType,rec.data);
                    ImGui.Unindent();
                    ImGui.Separator();
                }
            }
        }

    }
}
