/*
 * Draws decoded views of individual PDU attributes with ImGui. One view splits a PDU status byte
 * into its bit fields. Two others show entity or aggregate type records and toggle between a
 * one-line numeric form and a per-field breakdown with names looked up in EnumDictionary. Each
 * class is reached through the Visualizer registry, which holds one instance per attribute name,
 * so any view state kept in a field is shared by every value drawn through that name.
 */
using System.Numerics;

using DIS;

using ImGuiNET;

namespace DISSpy
{
	public class PduStatusVisualizer : AttributeVisualizer
	{
		public override void visualize( object inValue, string inLabel ="", params object[] inExtras )
		{
			Pdu pdu = (Pdu)inValue;

			// The block is drawn only when protocolVersion is at least 7 or any status bit is set;
			// otherwise nothing is emitted for this attribute.
			if( pdu.protocolVersion >= 7 || pdu.status != 0 )
			{
				// Bits 1 and 2 give the LVC indicator and bit 3 the coupled extension flag; for
				// status 0x0A (binary 1010), lvc is (10 & 6) >> 1 = 1 and extension is (10 & 8) >>
				// 3 = 1.
				int lvc = ( pdu.status & 6 ) >> 1;
				int extension = ( pdu.status & 8 ) >> 3;

				ImGui.Text( "Pdu Status: " );
				ImGui.Indent();
				ImGuiExt.Text( "LVC Indicator: {0}", EnumDictionary.getString( DISEnumType.PduStatusLvcIndicator, lvc, false ) );
				ImGuiExt.Text( "Coupled Extension Indicator: {0}", EnumDictionary.getString( DISEnumType.PduStatusCoupledExtensionIndicator, extension, false ) );

				if( extension != 0 )
				{
					ImGui.SameLine();
					// Counts the bytes received beyond the length the PDU declares, e.g. a
					// 160-byte datagram carrying a PDU of length 144 shows 16 bytes.
					ImGuiExt.Text( "Additional Data: {0} bytes", ( pdu.datagram.length - pdu.length ) );
				}

				ImGui.Unindent();
			}
		}
	}

	public class EntityTypeVisualizer : AttributeVisualizer
	{
		/// <summary>
		/// 0 draws the numeric one-liner and 1 the decoded breakdown; each click advances it modulo
		/// 2.
		/// </summary>
		private int typeView = 0;

		public override void visualize( object inValue, string inLabel ="", params object[] inExtras )
		{
			EntityType entityType = (EntityType)inValue;
			switch( typeView )
			{
				// Numeric Format
				case 0:
				{
					ImGui.Selectable( string.Format( "{0}: {1}", inLabel, entityType ) );

					break;
				}

				case 1:
				{
					// Indexes 0 to 6 are read below, so the lookup must return at least seven
					// strings.
					string[] label = EnumDictionary.getEntityString( entityType );

					ImGui.BeginGroup();
					ImGuiExt.Text( "{0}: {1}", inLabel, entityType );
					ImGui.Indent();
					ImGuiExt.Text( "Kind: {0} ({1})", label[ 0 ], entityType.field( EntityType.EnumFields.KIND ) );
					ImGuiExt.Text( "Domain: {0} ({1})", label[ 1 ], entityType.field( EntityType.EnumFields.DOMAIN ) );
					ImGuiExt.Text( "Country: {0} ({1})", label[ 2 ], entityType.field( EntityType.EnumFields.COUNTRY ) );
					ImGuiExt.Text( "Category: {0} ({1})", label[ 3 ], entityType.field( EntityType.EnumFields.CATEGORY ) );
					ImGuiExt.Text( "Subcategory: {0} ({1})", label[ 4 ], entityType.field( EntityType.EnumFields.SUBCATEGORY ) );
					ImGuiExt.Text( "Specific: {0} ({1})", label[ 5 ], entityType.field( EntityType.EnumFields.SPECIFIC ) );
					ImGuiExt.Text( "Extra: {0} ({1})", label[ 6 ], entityType.field( EntityType.EnumFields.EXTRA ) );
					ImGui.Unindent();
					ImGui.EndGroup();
					break;
				}
			}

			// IsItemClicked and IsItemHovered test the last item: the Selectable in view 0, or the
			// group closed by EndGroup in view 1, so the whole block is the click target.
			if( ImGui.IsItemClicked() ) 
			{
				typeView++;
				typeView %= 2;
			}

			if( ImGui.IsItemHovered() )
			{
				ImGui.SetTooltip( "Click to cycle between decoded view" );
			}
		}
	}

	public class AggregateTypeVisualizer : AttributeVisualizer
	{
		private int typeView = 0;

		public override void visualize( object inValue, string inLabel ="", params object[] inExtras )
		{
			// Aggregate types are read as EntityType with the same seven fields; only the name
			// lookup differs.
			EntityType entityType = (EntityType)inValue;
			switch( typeView )
			{
				// Numeric Format
				case 0:
				{
					ImGui.Selectable( string.Format( "{0}: {1}", inLabel, entityType ) );

					break;
				}

				case 1:
				{
					string[] label = EnumDictionary.getAggregateString( entityType );

					ImGui.BeginGroup();
					ImGuiExt.Text( "{0}: {1}", inLabel, entityType );
					ImGui.Indent();
					ImGuiExt.Text( "Kind: {0} ({1})", label[ 0 ], entityType.field( EntityType.EnumFields.KIND ) );
					ImGuiExt.Text( "Domain: {0} ({1})", label[ 1 ], entityType.field( EntityType.EnumFields.DOMAIN ) );
					ImGuiExt.Text( "Country: {0} ({1})", label[ 2 ], entityType.field( EntityType.EnumFields.COUNTRY ) );
					ImGuiExt.Text( "Category: {0} ({1})", label[ 3 ], entityType.field( EntityType.EnumFields.CATEGORY ) );
					ImGuiExt.Text( "Subcategory: {0} ({1})", label[ 4 ], entityType.field( EntityType.EnumFields.SUBCATEGORY ) );
					ImGuiExt.Text( "Specific: {0} ({1})", label[ 5 ], entityType.field( EntityType.EnumFields.SPECIFIC ) );
					ImGuiExt.Text( "Extra: {0} ({1})", label[ 6 ], entityType.field( EntityType.EnumFields.EXTRA ) );
					ImGui.Unindent();
					ImGui.EndGroup();
					break;
				}
			}

			if( ImGui.IsItemClicked() ) 
			{
				typeView++;
				typeView %= 2;
			}

			if( ImGui.IsItemHovered() )
			{
				ImGui.SetTooltip( "Click to cycle between decoded view" );
			}
		}
	}
}
