/*
 * Collects transmitter, receiver and signal PDUs into a three-level stream tree keyed by radio
 * reference ID, then radio number, then a fixed tx, rx or signal leaf; every other PDU type is
 * ignored. The UI draws only the left column, a tree of entities whose list is rebuilt and
 * re-sorted at most once per 1.0 on the TimeSource clock. Selection is held in activeStream,
 * activeRadio and activeSubStream; opening a node makes it the active one and forces its siblings
 * closed, so only one entity and one radio are expanded at a time. Streams flagged with errors
 * show a warning icon with a right-click menu for clearing them.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

using DIS;

using Util;

using ImGuiNET;
using OpenTK.Graphics;

namespace DISSpy
{
	public class RadioView : View
	{
		private Stream activeStream = null;
		private Stream activeRadio = null;
		private Stream activeSubStream = null;

		/// <summary>
		/// Index into the sort options; lastSorted is the TimeSource time of the last list rebuild,
		/// and setting it to 0 forces a rebuild on the next frame.
		/// </summary>
		private int currentSort = 0;
		private double lastSorted = 0;
		/// <summary>
		/// Snapshot of stream names in display order, refreshed by drawRadioList rather than on
		/// every new PDU.
		/// </summary>
		private List<string> myEntities = new List<string>();


		public RadioView( DISSpy spy ) : base( spy )
		{
			myName = "Radio";
		}

		public override void newPdu( Pdu inPdu )
		{
			if( inPdu is TransmitterPdu tx )
			{
				// Each getChild creates its level on first use, so the first PDU from a radio
				// builds its whole path.
				getStream( tx.radioReferenceID.ToString() )
					.getChild( tx.radioNumber.ToString() )
					.getChild( "tx" )
					.addPdu( tx );
			}
			else if( inPdu is ReceiverPdu rx )
			{
				getStream( rx.radioReferenceID.ToString() )
					.getChild( rx.radioNumber.ToString() )
					.getChild( "rx" )
					.addPdu( rx );
			}
			else if( inPdu is SignalPdu signal )
			{
				getStream( signal.radioReferenceID.ToString() )
					.getChild( signal.radioNumber.ToString() )
					.getChild( "signal" )
					.addPdu( signal );
			}
		}

		public override void clear()
		{
			myStreams.Clear();
			myEntities.Clear();

			activeStream = null;
			activeSubStream = null;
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

			if( ImGui.Begin( "Radio View", ( ImGuiWindowFlags.NoResize | ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoMove ) ) )
			{
				ImGui.Columns( 3 );
				ImGui.SetColumnWidth( 0, 250 );
				ImGui.SetColumnWidth( 1, 500 );

				if( ImGui.BeginChild( "Radio List" ) )
				{
					drawRadioList();
				}
				ImGui.EndChild();

				ImGui.NextColumn();
			}
			ImGui.End();
		}

		private void drawRadioList()
		{
			// Only one option exists, so currentSort stays 0.
			string[] options = new string[] { "Entity Id" };

			ImGui.PushItemWidth( 125 );
			ImGui.Text( "Sort By: " );
			ImGui.SameLine();
			if( ImGui.BeginCombo( "", options[ currentSort ] ) )
			{
				for( int n = 0; n < options.Length; n++ )
				{
					bool is_selected = ( currentSort == n );
					if( ImGui.Selectable( options[n], is_selected ) )
					{
						currentSort = n;
						lastSorted = 0;
					}
					if( currentSort == n )
					{
						ImGui.SetItemDefaultFocus();
					}
				}

				ImGui.EndCombo();
			}
			ImGui.PopItemWidth();

			// New entities appear only at the next rebuild, once more than 1.0 has passed on
			// TimeSource.now since the last one.
			if( TimeSource.now() - lastSorted > 1.0 )
			{
				myEntities.Clear();

				foreach( Stream stream in myStreams.Values )
				{
					myEntities.Add( stream.name );
				}

				if( currentSort == 0 ) //  Entity ID sort
				{
					// An ordinary string comparison, so IDs sort by character rather than
					// numerically, e.g. "10" before "9".
					myEntities.Sort( ( a, b ) =>
					{
						return a.CompareTo( b );
					} );
				}

				lastSorted = TimeSource.now();
			}

			foreach( string id in myEntities )
			{
				// The entity ID scopes the widget IDs below, so the shared "Stream Menu" popup
				// name stays distinct per entity.
				ImGui.PushID( id );

				Stream stream = myStreams[id];

				string label = string.Format( "{0}", id );
				ImGuiTreeNodeFlags flags = ImGuiTreeNodeFlags.None;
				if( activeStream == stream )
				{
					flags |= ImGuiTreeNodeFlags.Selected;
				}
				else
				{
					// Every node except the active one is forced shut each frame, so opening
					// another entity closes the previous one.
					ImGui.SetNextItemOpen( false );
				}


				if( ImGui.TreeNodeEx( label, flags ) )
				{
					if( stream.hasError )
					{
						// Places the warning icon 35 pixels from the window's right edge on the
						// node's row; the context menu that follows attaches to this icon as the
						// last item.
						ImGui.SameLine( ImGui.GetWindowWidth() - 35 );
						ImGui.TextColored( Util.ColorExt.toVec4( Color4.Red ), Icons.EXCLAMATION_TRIANGLE );

						if( ImGui.BeginPopupContextItem( "Stream Menu", ImGuiPopupFlags.MouseButtonRight ) )
						{
							if( ImGui.MenuItem( "Clear Errors" ) )
							{
								stream.clearRuleErrors();
							}

							ImGui.EndPopup();
						}
					}
					// Opening a different entity clears the radio and sub-stream selections, so
					// they cannot point into another entity's tree.
					if( activeStream != stream )
					{
						activeStream = stream;

						activeRadio = null;
						activeSubStream = null;
					}

					List<string> radios = new List<string>();
					foreach( string key in stream.childStreams.Keys )
					{
						radios.Add( key );
					}
					radios.Sort();

					foreach( string name in radios )
					{
						Stream radio = stream.getChild( name );

						ImGuiTreeNodeFlags bFlags = ImGuiTreeNodeFlags.None;
						if( activeRadio == radio )
						{
							bFlags |= ImGuiTreeNodeFlags.Selected;
						}
						else
						{
							ImGui.SetNextItemOpen( false );
						}

						if( ImGui.TreeNodeEx( name, bFlags ) )
						{
							activeRadio = radio;

							List<string> subNames = new List<string>();
							foreach( string key in radio.childStreams.Keys )
							{
								subNames.Add( key );
							}

							subNames.Sort();

							foreach( string subName in subNames )
							{
								ImGui.Indent();
								if( ImGui.Selectable( subName, ( activeSubStream == radio.getChild( subName ) ) ) )
								{
									activeSubStream = radio.getChild( subName );
								}
								ImGui.Unindent();
							}


							ImGui.TreePop();
						}
						else if( radio.hasError )
						{
							ImGui.SameLine( ImGui.GetWindowWidth() - 35 );
							ImGui.TextColored( Util.ColorExt.toVec4( Color4.Red ), Icons.EXCLAMATION_TRIANGLE );

							// The radio name is appended because these menus share the entity's ID
							// scope.
							if( ImGui.BeginPopupContextItem( "Stream Menu " + name, ImGuiPopupFlags.MouseButtonRight ) )
							{
								if( ImGui.MenuItem( "Clear Errors" ) )
								{
									radio.clearRuleErrors();
								}

								ImGui.EndPopup();
							}
						}
					}

					ImGui.TreePop();
				}
				else if( stream.hasError )
				{
					ImGui.SameLine( ImGui.GetWindowWidth() - 35 );
					ImGui.TextColored( Util.ColorExt.toVec4( Color4.Red ), Icons.EXCLAMATION_TRIANGLE );

					if( ImGui.BeginPopupContextItem( "Stream Menu", ImGuiPopupFlags.MouseButtonRight ) )
					{
						if( ImGui.MenuItem( "Clear Errors" ) )
						{
							stream.clearRuleErrors();
						}

						ImGui.EndPopup();
					}
				}
				ImGui.PopID();
			}
		}
	}
}
