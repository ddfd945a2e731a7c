/*
 * Aggregates received traffic statistics and draws them as a full-window network dashboard. newPdu
 * counts every PDU in global byte and PDU counters and adds it to three streams: one per sender
 * address, a child of that stream per PDU type name, and one per PDU type across all senders. tick
 * advances the top-level streams each frame and draws only when the view is visible; the global
 * counters' frame step runs inside the drawing code. The UI shows totals, a sorted tree of
 * machines that each expand into a per-type table, and a separate per-type table, with percentages
 * taken against the global counters.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

using DIS;

using Util;

using ImGuiNET;

namespace DISSpy
{
	public class NetworkView : View
	{
		/// <summary>
		/// Global counters with a one-second period set in the constructor; every per-row
		/// percentage below divides by their totalCount.
		/// </summary>
		private Counter totalBytes = new Counter();
		private Counter totalPdus = new Counter();

		/// <summary>
		/// Keyed by the sender address string; each machine stream holds per-PDU-type child
		/// streams, created on first use through getChild.
		/// </summary>
		private Dictionary<string, Stream> myMachineStreams = new Dictionary<string, Stream>();
		/// <summary>
		/// Keyed by PDU type name; each entry sums that type over all machines.
		/// </summary>
		private Dictionary<string, Stream> myPduStreams = new Dictionary<string, Stream>();

		public NetworkView( DISSpy spy ) : base( spy )
		{
			myName = "Network";

			totalBytes.period = 1f;
			totalPdus.period = 1f;
		}

		public override void clear()
		{
			totalBytes.clear();
			totalPdus.clear();

			myMachineStreams.Clear();
			myPduStreams.Clear();
		}
		
		/// <summary>
		/// Returns the stream for the name, creating and storing it on first request so later PDUs
		/// from the same sender accumulate in it.
		/// </summary>
		private Stream getMachineStream( string inName )
		{
			Stream stream = null;
			if( myMachineStreams.TryGetValue( inName, out stream ) == false )
			{
				stream = new Stream( inName );

				myMachineStreams.Add( inName, stream );
			}

			return stream;
		}

		private Stream getPduStream( string inName )
		{
			Stream stream = null;
			if( myPduStreams.TryGetValue( inName, out stream ) == false )
			{
				stream = new Stream( inName );

				myPduStreams.Add( inName, stream );
			}

			return stream;
		}

		public override void newPdu( Pdu inPdu )
		{
			// Sizes come from the whole received datagram, so any bytes past the PDU's own length
			// are counted too.
			uint length = (uint)inPdu.datagram.length;

			totalPdus.add( 1 );
			totalBytes.add( length );

			string machine = inPdu.datagram.address.ToString();			
			Stream mstream = getMachineStream( machine );

			// The decoded type name, not the numeric code, keys both the per-machine child and the
			// global per-type stream.
			string pdutype = EnumDictionary.getString( DISEnumType.PduType, inPdu.pduType, false );
			Stream pstream = mstream.getChild( pdutype );

			Stream stream = getPduStream( pdutype );

			mstream.addPdu( inPdu );
			pstream.addPdu( inPdu );
			stream.addPdu( inPdu );
		}

		public override void tick( double dt, bool visible )
		{
			base.tick( dt, visible );

			// Only the dictionaries' top-level streams are ticked here.
			foreach( Stream s in myMachineStreams.Values )
			{
				s.tick( dt );
			}

			foreach( Stream s in myPduStreams.Values )
			{
				s.tick( dt );
			}

			if( visible )
				doUi( dt );
		}

		public void doUi( double dt )
		{
			ImGui.SetNextWindowPos( new Vector2( 0f, 20f ), ImGuiCond.Always );

			// Height is the display height minus 45; with the 20-pixel top offset, a 1080-pixel
			// display gives a window spanning y 20 to 1055.
			Vector2 size = ImGui.GetIO().DisplaySize;
			size.Y -= 45f;
			ImGui.SetNextWindowSize( size, ImGuiCond.Always );

			if( ImGui.Begin( "Network View", ( ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoMove ) ) )
			{
				// The global counters' frame step runs only here, that is only while the view is
				// visible and its window is open.
				totalPdus.frame( dt );
				totalBytes.frame( dt );

				ImGui.Text( "Total Traffic" );
				ImGuiExt.Text( "Connected on: {0}:{1}", mySpy.myDataManager.adapter, mySpy.myDataManager.port );
				ImGuiExt.Text( "Total PDUs: {0}   Packets/Sec: {1:0.00}", totalPdus.totalCount, totalPdus.perSecAvg );
				ImGuiExt.Text( "Total Bytes: {0}   Bytes/Sec: {1:0.00}", Formater.bytesHumanReadable( totalBytes.totalCount ), Formater.bytesHumanReadable( (uint)totalBytes.perSecAvg ) );
				ImGui.Separator();

				// Remaining window height less 75 pixels for the headers and separators, shared
				// equally by the two child frames below.
				float listHeight = ImGui.GetWindowHeight() - ImGui.GetCursorPosY() - 75;

				ImGui.Text( "Traffic by Machine" );
				if( ImGui.BeginChildFrame( 1, new Vector2( 0, listHeight/2 ) ) )
				{
					List<string> machines = new List<string>( myMachineStreams.Keys );
					machines.Sort();
					foreach( string machine in machines )
					{
						Stream mstream = myMachineStreams[machine];

						// A row exists only after newPdu has added to the global counters, so the
						// packet divisor here is at least 1.
						string name = String.Format( "IP: {0, -15}  Bytes %%{1, -7:0.0} Packets %%{2, -7:0.0} PDU Count: {3, -7} Total Bytes: {4, -10} Packets/Sec: {5, -10:0.00} Bytes/Sec: {6,-10:0.00}",
														 machine,
														 ( (float)mstream.bytes.totalCount / (float)totalBytes.totalCount ) * 100,
														 ((float)mstream.packets.totalCount / (float)totalPdus.totalCount) * 100,
														 mstream.packets.totalCount, 
														 Formater.bytesHumanReadable( mstream.bytes.totalCount ), 
														 mstream.packets.perSecAvg, 
														 Formater.bytesHumanReadable( (uint)mstream.bytes.perSecAvg ) );

						// The address is the tree node's ID and the stats line is only its label,
						// so the node stays open while the numbers change every frame.
						if( ImGui.TreeNode( machine, name ) )
						{
							List<string> names = new List<string>( mstream.childStreams.Keys );
							names.Sort();

							// Eight bordered columns: the first is 250 pixels wide for the type
							// name and the other seven are 100 each.
							ImGui.Columns( 8, "Machine Streams", true );

							ImGui.SetColumnWidth( 0, 250 );
							ImGui.Text( "PDU Type" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 1, 100 );
							ImGui.Text( "Bytes %%" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 2, 100 );
							ImGui.Text( "Packets %%" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 3, 100 );
							ImGui.Text( "PDU Count" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 4, 100 );
							ImGui.Text( "Total Bytes" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 5, 100 );
							ImGui.Text( "Bytes/Sec" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 6, 100 );
							ImGui.Text( "Packets/Sec" );
							ImGui.NextColumn();

							ImGui.SetColumnWidth( 7, 100 );
							ImGui.Text( "Max PDU Size" );
							ImGui.NextColumn();
							ImGui.Separator();

							foreach( string name1 in names )
							{
								Stream pstream = mstream.childStreams[name1];

								ImGuiExt.Text( name1 );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0:0.0}", ( (float)pstream.bytes.totalCount / (float)totalBytes.totalCount ) * 100 );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0:0.0}", ((float)pstream.packets.totalCount / (float)totalPdus.totalCount) * 100 );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0}", pstream.packets.totalCount );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0}", Formater.bytesHumanReadable( pstream.bytes.totalCount ) );
								ImGui.NextColumn();

								// The per-second byte average is truncated to a whole uint before
								// formatting.
								ImGuiExt.Text( "{0:0.00}", Formater.bytesHumanReadable( (uint)pstream.bytes.perSecAvg ) );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0:0.00}", pstream.packets.perSecAvg );
								ImGui.NextColumn();

								ImGuiExt.Text( "{0}", Formater.bytesHumanReadable( pstream.bytes.max ) );
								ImGui.NextColumn();
							}

							ImGui.Columns( 1 );
							ImGui.Separator();

							ImGui.TreePop();
						}
					}
				}
				// EndChildFrame is called whether or not BeginChildFrame returned true, as ImGui
				// requires.
				ImGui.EndChildFrame();

				ImGui.Separator();

				ImGui.Text( "Traffic by PDU Family" );
				if( ImGui.BeginChildFrame( 2, new Vector2( 0, listHeight/2 ) ) )
				{
					List<string> families = new List<string>( myPduStreams.Keys );
					families.Sort();

					// Repeats the machine table's columns, but its rows come from the global
					// per-type streams.
					ImGui.Columns( 8, "Machine Streams", true );

					ImGui.SetColumnWidth( 0, 250 );
					ImGui.Text( "PDU Type" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 1, 100 );
					ImGui.Text( "Bytes %%" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 2, 100 );
					ImGui.Text( "Packets %%" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 3, 100 );
					ImGui.Text( "PDU Count" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 4, 100 );
					ImGui.Text( "Total Bytes" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 5, 100 );
					ImGui.Text( "Bytes/Sec" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 6, 100 );
					ImGui.Text( "Packets/Sec" );
					ImGui.NextColumn();

					ImGui.SetColumnWidth( 7, 100 );
					ImGui.Text( "Max PDU Size" );
					ImGui.NextColumn();
					ImGui.Separator();

					foreach( string family in families )
					{
						Stream pstream = myPduStreams[family];

						ImGuiExt.Text( family );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0:0.0}", ( (float)pstream.bytes.totalCount / (float)totalBytes.totalCount ) * 100 );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0:0.0}", ((float)pstream.packets.totalCount / (float)totalPdus.totalCount) * 100 );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0}", pstream.packets.totalCount );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0}", Formater.bytesHumanReadable( pstream.bytes.totalCount ) );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0:0.00}", Formater.bytesHumanReadable( (uint)pstream.bytes.perSecAvg ) );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0:0.00}", pstream.packets.perSecAvg );
						ImGui.NextColumn();

						ImGuiExt.Text( "{0}", Formater.bytesHumanReadable( pstream.bytes.max ) );
						ImGui.NextColumn();
					}

					ImGui.Columns( 1 );
				}
				ImGui.EndChildFrame();
			}
			// End runs regardless of what Begin returned, which Dear ImGui requires for every
			// Begin.
			ImGui.End();
		}
	}
}
