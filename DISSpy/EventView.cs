/*
 * Collects Fire and Detonation PDUs into one shared "warfare" stream and ignores every other PDU
 * type. While the view is active, each frame draws three columns: a newest-first list of those
 * events, field details of the clicked PDU, and a hex dump of that PDU's raw datagram. The clicked
 * PDU is kept in activePdu, and only the middle and right columns depend on it. clear drops both
 * the stream and the selection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using DIS;
using ImGuiNET;

namespace DISSpy {
    public class EventView : View {
        /// <summary>
        /// Reference to one of the warfare stream's stored PDUs; the list highlights it by
        /// reference equality.
        /// </summary>
        private Pdu activePdu = null;

        public EventView(DISSpy disSpy) : base(disSpy) {
            myName = "Event";
            // Requests the warfare stream at construction, because doUi reads from it every frame.
            getStream("warfare");
        }

        /// <summary>
        /// What to do when we recieve a new pdu
        /// </summary>
        /// <param name="inPdu"></param>
        public override void newPdu(Pdu inPdu) {
            // Fire and Detonation PDUs go into the same stream in arrival order, so the list shows
            // them interleaved.
            var firePdu = inPdu as FirePdu;
            if (firePdu != null) {
                getStream("warfare").addPdu(firePdu);
            } else {
                var detonatePdu = inPdu as DetonationPdu;
                if (detonatePdu != null) {
                    getStream("warfare").addPdu(detonatePdu);
                }
            }
        }

        /// <summary>
        /// When we are asked to clear, do that
        /// </summary>
        public override void clear() {
            myStreams.Clear();
            activePdu = null;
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
            ImGui.SetNextWindowPos(new Vector2(0, 20), ImGuiCond.Always);
            var size = ImGui.GetIO().DisplaySize;
            size.Y -= 45;
            ImGui.SetNextWindowSize(size, ImGuiCond.Always);
            if (ImGui.Begin("Event View",
                    ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoMove)) {
                //
                // Events
                //
                ImGui.Columns(3);
                // Columns 0 and 2 get fixed widths; the middle column takes the remaining space.
                ImGui.SetColumnWidth(0, 175);
                ImGui.SetColumnWidth(2, 500);
                if (ImGui.BeginChild("Warfare List")) {
                    var stream = getStream("warfare");

                    // Walks backwards so the most recently added event is drawn at the top. Each
                    // label combines the PDU kind with its timestamp.
                    for (var i = stream.pdus.Count - 1; i >= 0; i--) {
                        var srcPdu = stream.pdus[i];
                        var title = "";
                        if (srcPdu is FirePdu) {
                            title = string.Format("Fire-{0}", srcPdu.timestamp);
                        } else if (srcPdu is DetonationPdu) {
                            title = string.Format("Detonate-{0}", srcPdu.timestamp);
                        }

                        if (ImGui.Selectable(title, srcPdu == activePdu)) {
                            activePdu = srcPdu;
                        }
                    }
                }
                ImGui.EndChild();

                ImGui.NextColumn();
                if (activePdu != null) {
                    ImGuiExt.Text("PDU Type: {0}", EnumDictionary.getString(DISEnumType.PduType, activePdu.pduType));
                    ImGuiExt.Text("PDU Size: {0, -15}  PDU Verision: {1}", activePdu.length, activePdu.protocolVersion);
                    Visualizer.display("timestamp", activePdu.timestamp);
                    Visualizer.display("pduStatus", activePdu);
                    // Two separate type checks rather than else-if; at most one matches, since
                    // each PDU is a single type.
                    if (activePdu is FirePdu) {
                        displayFirePdu(activePdu as FirePdu);
                    }

                    if (activePdu is DetonationPdu) {
                        displayDetonationPdu(activePdu as DetonationPdu);
                    }

                    // Moving to the raw-view column happens only inside the selection check, so
                    // the third column stays empty until a PDU is picked.
                    ImGui.NextColumn();
                    ImGui.Text("Raw Packet View");
                    var heightCalc = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
                    if (ImGui.BeginChild("Memory", new Vector2(0, heightCalc - 10), true)) {
                        // Dumps only the datagram's reported length, 16 bytes per row. For
                        // example, 100 bytes print as six full rows and a final 4-byte row.
                        for (var i = 0; i < activePdu.datagram.length; i += 16) {
                            var len = 16;
                            if (i + 16 > activePdu.datagram.length) {
                                len = activePdu.datagram.length - i;
                            }

                            ImGui.Text(Util.Formater.byteArrayToHexString(activePdu.datagram.bytes.AsSpan().Slice(i, len)));
                        }
                    }
                    ImGui.EndChild();
                }
            }
            ImGui.End();
        }

        /// <summary>
        /// Draw the details of a fire PDU
        /// </summary>
        private void displayFirePdu(FirePdu fPdu) {
            // The child fills the height left below the header lines, minus 10. Its id includes
            // the firing id, so each firer gets its own child state, such as scroll position.
            double heightCalc = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
            if (ImGui.BeginChild("Fire-" + fPdu.firingId.ToString(), new Vector2(0, (float)(heightCalc - 10)))) {
                ImGuiExt.Text("Event ID: {0}", fPdu.eventId);
                ImGuiExt.Text("Firing ID: {0}", fPdu.firingId);
                ImGuiExt.Text("Target ID: {0}", fPdu.targetId);
                ImGuiExt.Text("Fire Mission Index: {0}", fPdu.fireMissionIdx);
                ImGuiExt.Text("Munition ID: {0}", fPdu.munitionId);
                ImGuiExt.Text("Warhead: {0}", EnumDictionary.getString(DISEnumType.Warhead, fPdu.warhead));
                ImGuiExt.Text("Fuse: {0}", EnumDictionary.getString(DISEnumType.Fuse, fPdu.fuse));
                Visualizer.display("entityType", fPdu.munitionType, "Munition Type");
                ImGuiExt.Text("Quantity: {0}", fPdu.quantity);
                ImGuiExt.Text("Range: {0}", fPdu.range);
                ImGuiExt.Text("Rate: {0}", fPdu.rate);
                Visualizer.display("velocity", fPdu.velocity, "Velocity");
                Visualizer.display("location", fPdu.location);
            }
            ImGui.EndChild();
        }

        /// <summary>
        /// Uses the same layout as displayFirePdu. It adds the entity location, the detonation
        /// result and the articulation part count, and leaves out fire mission index and range.
        /// </summary>
        private void displayDetonationPdu(DetonationPdu detPdu) {
            double heightCalc = ImGui.GetWindowHeight() - ImGui.GetCursorPosY();
            if (ImGui.BeginChild("Detonation-" + detPdu.firingId.ToString(), new Vector2(0, (float)(heightCalc - 10)))) {
                ImGuiExt.Text("Event ID: {0}", detPdu.eventId);
                ImGuiExt.Text("Firing ID: {0}", detPdu.firingId);
                ImGuiExt.Text("Target ID: {0}", detPdu.targetId);
                ImGuiExt.Text("Munition ID: {0}", detPdu.munitionId);
                ImGuiExt.Text("Warhead: {0}", EnumDictionary.getString(DISEnumType.Warhead, detPdu.warhead));
                ImGuiExt.Text("Fuse: {0}", EnumDictionary.getString(DISEnumType.Fuse, detPdu.fuse));
                Visualizer.display("entityType", detPdu.munitionType, "Munition Type");
                ImGuiExt.Text("Quantity: {0}", detPdu.quantity);
                ImGuiExt.Text("Rate: {0}", detPdu.rate);
                Visualizer.display("velocity", detPdu.velocity, "Round");
                Visualizer.display("location", detPdu.location);
                ImGuiExt.Text("Entity Location: {0}", detPdu.entityLocation);
                ImGuiExt.Text("Result: {0}", EnumDictionary.getString(DISEnumType.DetonationResult, detPdu.result));
                ImGuiExt.Text("Art Part Count: {0}", detPdu.artPartCount);
            }
            ImGui.EndChild();
        }
    }
}
