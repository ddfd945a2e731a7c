/*
 * Renders a 32-bit timestamp as minutes and seconds past the hour, with bit 0 choosing the label
 * and the raw value shown in a hover tooltip.
 */
using DIS;

using ImGuiNET;

namespace DISSpy
{
	public class TimestampVisualizer : AttributeVisualizer
	{
		public override void visualize( object inValue, string inLabel ="", params object[] inExtras )
		{
			uint val = (uint)inValue;

			bool absolute = ( val & 1 ) == 0;
			// The upper 31 bits are a fraction of an hour, and multiplying by 3600 gives seconds;
			// val 2147483648 gives 0.5, then 1800 seconds, and prints 30:00.
			float hour = ( val >> 1 ) / ( 2147483648.0f ); // 2^31
			hour *= 60.0f * 60.0f;
			ImGuiExt.Text( "Timestamp: {0}:{1:00} ({2})", (int)( hour / 60.0f ), (int)( hour % 60.0f ), ( absolute ? "Relative" : "Absolute" ) );

			if( ImGui.IsItemHovered() )
			{
				ImGui.SetTooltip( string.Format( "Actual Value: {0}", val ) );
			}
		}
	}
}
