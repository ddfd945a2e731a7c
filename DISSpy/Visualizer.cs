/*
 * Holds a static registry that maps each attribute name to one AttributeVisualizer instance,
 * filled by the static constructor before first use. display looks the name up and forwards the
 * value, and optionally a label and extras, to that instance's visualize. An unregistered name
 * throws instead of drawing nothing.
 */
using System;
using System.Collections.Generic;

using DIS;

namespace DISSpy
{
	public abstract class AttributeVisualizer
	{
		public abstract void visualize( object inValue, string inLabel = "", params object[] inExtras );
	}

	public static class Visualizer
	{   
		private static Dictionary<string, AttributeVisualizer> myVisualizers = new Dictionary<string, AttributeVisualizer>();

		static Visualizer()
		{
			// Bind Visualzer to Attributes here
			addVisualizer( "timestamp", new TimestampVisualizer() );
			addVisualizer( "pduStatus", new PduStatusVisualizer() );

			addVisualizer( "entityType", new EntityTypeVisualizer() );
			addVisualizer( "aggregateType", new AggregateTypeVisualizer() );
			addVisualizer( "environmentalType", new EnvironmentalTypeVisualizer() );
			addVisualizer( "location", new LocationVisualizer() );
			addVisualizer( "velocity", new VelocityVisualizer() );
			addVisualizer( "angularVelocity", new AngularVelocityVisualizer() );
			addVisualizer( "acceleration", new AccelerationVisualizer() );
			addVisualizer( "orientation", new OrientationVisualizer() );
			addVisualizer( "appearance", new AppearanceVisualizer() );
			addVisualizer( "capabilities", new CapabilitiesVisualizer() );
			addVisualizer( "deadReconingParameters", new DeadReckoningParametersVisualizer() );
			addVisualizer( "centerOfMass", new CenterOfMassVisualizer() );
		}

		/// <summary>
		/// Names must be unique: Dictionary.Add throws ArgumentException when a name is registered
		/// twice.
		/// </summary>
		public static void addVisualizer( string inName, AttributeVisualizer inVisualizer )
		{
			myVisualizers.Add( inName, inVisualizer );
		}

		public static void display( string inName, object inValue )
		{
			AttributeVisualizer visualizer = null;
			if( myVisualizers.TryGetValue( inName, out visualizer ) == false )
				throw new Exception( String.Format( "Unknown Visualizer: {0}", inName ) );

			// This overload passes no label or extras, so the visualizer receives its defaults, an
			// empty label and an empty array.
			visualizer.visualize( inValue );
		}

		public static void display( string inName, object inValue, string inLabel, params object[] inExtras ) 
		{
			AttributeVisualizer visualizer = null;
			if( myVisualizers.TryGetValue( inName, out visualizer ) == false )
				throw new Exception( String.Format( "Unknown Visualizer: {0}", inName ) );

			visualizer.visualize( inValue, inLabel, inExtras );
		}
	}
}
