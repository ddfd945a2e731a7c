/*
 * Groups every received PDU by its decoded type name and draws a three-column browser. The columns
 * are the type list, the selected type's instances newest first, and the selected instance's
 * public properties read by reflection. Selection is held in two fields, activeStream and
 * activePdu, set from the first two columns; the second and third columns are drawn only once
 * their selection exists.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;

using DIS;

using Util;

using ImGuiNET;

namespace DISSpy
{
	public class PduView : View
	{
		private Stream activeStream = null;
		private Pdu activePdu = null;

		public PduView( DISSpy spy ) : base( spy )
		{
			myName = "PDU";
		}

		public override void newPdu( Pdu inPdu )
		{
			string name = EnumDictionary.getString( DISEnumType.PduType, inPdu.pduType, false );

			Stream pdutype = getStream( name );

			pdutype.addPdu( inPdu );
		}

		public override void clear()
		{
			myStreams.Clear();
		}

		public override void tick( double dt, bool visible ) 
		{
			base.tick( dt, visible );

			if( visible )
				doUi( dt );
		}

		public void doUi( double dt )
		{
			ImGui.SetNextWindowPos( new Vector2( 0, 20 ), ImGuiCond.Always );

			Vector2 size = ImGui.GetIO().DisplaySize;
			size.Y -= 45;
			ImGui.SetNextWindowSize( size, ImGuiCond.Always );

			if( ImGui.Begin( "PDU View", ( ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoMove ) ) )
			{
				ImGui.Columns( 3 );
				// Only the first two widths are set; the third column takes whatever remains.
				ImGui.SetColumnWidth( 0, 250 );
				ImGui.SetColumnWidth( 1, 250 );

				if( ImGui.BeginChild( "PDU Type List" ) )
				{
					drawPduList();
				}
				ImGui.EndChild();

				ImGui.NextColumn();

				if( activeStream != null )
				{
					if( ImGui.BeginChild( "PDU Instance List" ) )
						drawPduStream();
					ImGui.EndChild();
				}

				ImGui.NextColumn();

				if( activePdu != null )
				{
					if( ImGui.BeginChild( "PDU Instance" ) )
						drawPdu();
					ImGui.EndChild();
				}
			}
			ImGui.End();
		}

		private void drawPduList()
		{
			foreach( Stream stream in myStreams.Values )
			{
				if( ImGui.Selectable( stream.name, ( stream == activeStream ) ) )
				{
					activeStream = stream;
				}
			}
		}

		private void drawPduStream() 
		{
			// Iterates backwards so the most recent PDU is at the top; rows are labelled by
			// timestamp.
			for( int i = activeStream.pdus.Count - 1; i >= 0; i-- )
			{
				Pdu pdu = activeStream.pdus[i];
				if( ImGui.Selectable( pdu.timestamp.ToString(), pdu == activePdu ) )
				{
					activePdu = pdu;
				}

				// Hovering selects as well as clicking, so the right column follows the mouse over
				// the list.
				if( ImGui.IsItemHovered() )
				{
					activePdu = pdu;
				}
			}
		}

		private void drawPdu() 
		{
			// One try covers the whole loop, so a property whose getter throws or returns null
			// ends the listing at that point and logs a warning naming the PDU type instead.
			try
			{
				PropertyInfo[] properties = activePdu.GetType().GetProperties();
				foreach( PropertyInfo info in properties )
				{
					ImGuiExt.Text( "{0}: {1}", info.Name, info.GetValue( activePdu ).ToString() );
				}
			}
			catch
			{
				string name = EnumDictionary.getString( DISEnumType.PduType, activePdu.pduType, false );

				Warn.print( "Bad decoder for PDU type {0}", name );
			}
		}
	}
}
