/*
 * Holds the per-field visualizers for entity state values: each takes the value as object plus
 * optional context in extra, draws it in one of several formats, moves to the next format when its
 * drawn item is clicked, and shows a tooltip on hover that names the formats. The format index is
 * an instance field, so each visualizer object keeps its own choice between frames. Orientation
 * needs the geocentric location in extra[0], and appearance and capabilities need the entity type
 * in extra[0] to pick the bitfield table; dead reckoning parameters are decoded from raw bytes by
 * their first byte's type code.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    /// <summary>
    /// Shows a geocentric position either as the raw vector or converted to geodetic latitude and
    /// longitude in degrees and altitude in metres.
    /// </summary>
    public class LocationVisualizer : AttributeVisualizer
    {
        /// <summary>
        /// 0 shows the geocentric vector and 1 the geodetic form; starting at 1 shows the geodetic
        /// form first.
        /// </summary>
        private int locView = 1;

        public LocationVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            // The cast throws unless the caller passes a Vector3d.
            var loc = (Vector3d)inValue;
            switch (locView)
            {
                case 0:
                    ImGui.Selectable(string.Format("Geocentric Location: {0}", loc));
                    break;
                case 1:
                    var geodeticCoord = new GeodeticCoord();
                    // lat and lon are passed through RadiansToDegrees for display, and alt is
                    // printed as given with an m suffix.
                    geodeticCoord.setFromGeocentric(loc);
                    ImGui.Selectable(string.Format("Geodetic Location:  Lat: {0:0.000} Lon:{1:0.000}  Alt:{2:0.00}m", MathHelper.RadiansToDegrees(geodeticCoord.lat), MathHelper.RadiansToDegrees(geodeticCoord.lon), geodeticCoord.alt));
                    break;
            }

            // IsItemClicked tests the Selectable just drawn; incrementing and then taking modulo 2
            // alternates 1, 0, 1.
            if (ImGui.IsItemClicked())
            {
                ++locView;
                locView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [Geoc | Geodetic]");
            }
        }
    }

    /// <summary>
    /// Uses the same two formats as LocationVisualizer, applied to a center of mass position.
    /// </summary>
    public class CenterOfMassVisualizer : AttributeVisualizer
    {
        private int locView = 1;

        public CenterOfMassVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var center = (Vector3d)inValue;
            switch (locView)
            {
                case 0:
                    ImGui.Selectable(string.Format("Geocentric Center of Mass: {0}", center));
                    break;
                case 1:
                    var geodeticCoord = new GeodeticCoord();
                    geodeticCoord.setFromGeocentric(center);
                    ImGui.Selectable(string.Format("Geodetic Center of Mass:  Lat: {0:0.000} Lon:{1:0.000}  Alt:{2:0.00}m", MathHelper.RadiansToDegrees(geodeticCoord.lat), MathHelper.RadiansToDegrees(geodeticCoord.lon), geodeticCoord.alt));
                    break;
            }

            if (ImGui.IsItemClicked())
            {
                ++locView;
                locView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [Geoc | Geodetic]");
            }
        }
    }

    /// <summary>
    /// Shows a velocity as the vector, as its magnitude in km/h, or as its magnitude in m/s,
    /// cycling through these three on click.
    /// </summary>
    public class VelocityVisualizer : AttributeVisualizer
    {
        /// <summary>
        /// 0 is the vector, 1 is km/h and 2 is m/s; it starts on km/h.
        /// </summary>
        private int velView = 1;

        public VelocityVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var vel = (Vector3)inValue;
            switch (velView)
            {
                case 0:
                    ImGui.Selectable(string.Format("{0} Velocity: {1}",name, vel));
                    break;
                case 1:
                    // Length is the magnitude that case 2 labels m/s; multiplying by 3.6 gives
                    // km/h, so a length of 10 shows as 36.00 km/h.
                    ImGui.Selectable(string.Format("{0} Velocity: {1:0.00} km/h",name, vel.Length*3.6));
                    break;
                case 2:
                    ImGui.Selectable(string.Format("{0} Velocity: {1:0.00} m/s",name, vel.Length));
                    break;
            }

            if (ImGui.IsItemClicked())
            {
                ++velView;
                // Modulo 3 matches the three cases, giving the order 1, 2, 0, 1.
                velView %= 3;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [Vector | km/h | m/s]");
            }
        }
    }

    /// <summary>
    /// Shows an angular velocity per axis, in rad/s or converted to deg/s.
    /// </summary>
    public class AngularVelocityVisualizer : AttributeVisualizer
    {
        private int velView = 1;

        public AngularVelocityVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var rate = (Vector3)inValue;

            float x = rate.X;
            float y = rate.Y;
            float z = rate.Z;

            switch (velView)
            {
                case 0:
                    ImGui.Selectable(string.Format("Angluar Velocity: {0:0.000} {1:0.000} {2:0.000} rad/s", x,y,z));
                    break;
                case 1:
                    {
                        // Each component is converted on its own; 1 rad/s shows as 57.296 deg/s.
                        x = MathHelper.RadiansToDegrees(x);
                        y = MathHelper.RadiansToDegrees(y);
                        z = MathHelper.RadiansToDegrees(z);
                        ImGui.Selectable(string.Format("Angluar Velocity: {0:0.000} {1:0.000} {2:0.000} deg/s", x, y, z));
                        break;
                    }
            }

            if (ImGui.IsItemClicked())
            {
                ++velView;
                velView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [rad/s | deg/s]");
            }
        }
    }

    /// <summary>
    /// Shows an acceleration either as the vector or as its magnitude in m/s^2.
    /// </summary>
    public class AccelerationVisualizer : AttributeVisualizer
    {
        private int accView = 1;

        public AccelerationVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var acc = (Vector3)inValue;
            switch (accView)
            {
                case 0:
                    ImGui.Selectable(string.Format("{0} Acceleration: {1}",name, acc));
                    break;
                case 1:
                    ImGui.Selectable(string.Format("{0} Acceleration: {1:0.00} m/s^2",name, acc.Length));
                    break;
            }

            if (ImGui.IsItemClicked())
            {
                ++accView;
                accView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [Vector | Scalar]");
            }
        }
    }

    /// <summary>
    /// Shows orientation either as the raw Euler angles or as heading, pitch and roll relative to
    /// the local topographic frame at the entity's position.
    /// </summary>
    public class OrientationVisualizer : AttributeVisualizer
    {
        private int oriView = 1;

        public OrientationVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var ori = (Vector3)inValue;
            // The caller must pass the geocentric location as the first extra argument because the
            // local frame depends on position; if it is missing or of another type, this line
            // throws.
            var geoc = (Vector3d)extra[0]; // geocentric location
            
            switch (oriView)
            {
                case 0:{
                    ImGui.Selectable(string.Format("Orientation: {0}", ori));
                    break;
                }
                case 1: {
                    GeodeticCoord geo = new GeodeticCoord();
                    geo.setFromGeocentric(geoc);
                    // The transform is built from the latitude and longitude of that position, so
                    // the same Euler angles give a different heading at a different place.
                    CoordinateTransform gc = CoordinateTransform.geocToTopoTransform(geo.lat, geo.lon);

                    TaitBryan taitBryan = new TaitBryan(ori.X, ori.Y, ori.Z);

                    // After the transform, psi is wrapped into 0 to 2π so that heading shows from
                    // 0 to 360 degrees; a psi of -π/2 becomes 3π/2 and shows as 270.00, while
                    // theta and phi are shown unwrapped.
                    TaitBryan bTg = gc.eulerTrans(taitBryan);
                    
                    while (bTg.psi < 0) bTg.psi += (2.0f * (float)Math.PI);
                    while (bTg.psi > (2.0f * (float)Math.PI)) bTg.psi -= (2.0f * (float)Math.PI);

                    ImGui.Selectable(string.Format("Orientation: H: {0:0.00} P: {1:0.00} R:{2:0.00}", MathHelper.RadiansToDegrees(bTg.psi), MathHelper.RadiansToDegrees(bTg.theta), MathHelper.RadiansToDegrees(bTg.phi)));
                    break;
                }
            }

            if (ImGui.IsItemClicked())
            {
                ++oriView;
                oriView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [TaitBryan | HPR]");
            }
        }
    }

    /// <summary>
    /// Shows a 32-bit appearance word either as binary bytes or as named fields decoded with a
    /// bitfield table chosen from the entity type.
    /// </summary>
    public class AppearanceVisualizer : AttributeVisualizer
    {
        private int view = 1;
        public AppearanceVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            // inValue must be a boxed uint and extra[0] an EntityType, or the casts throw.
            var bits = (uint)inValue;
            var entType = (EntityType)extra[0];
            switch (view)
            {
                case 0:{
                    string outString = "";
                    // Bytes come in BitConverter's order, which on little-endian hosts puts the
                    // least significant byte first, so a value of 5 shows as 00000101 00000000
                    // 00000000 00000000.
                    foreach(var b in BitConverter.GetBytes(bits)){
                        outString += Convert.ToString(b,2).PadLeft(8, '0') + " ";
                    }
                    ImGui.Selectable(string.Format("Appearance Bits: {0}", outString));
                    break;
                }
                case 1: {
                    // Kind 1 picks a platform table by domain 1 to 4, kind 3 picks the life form
                    // table and kind 4 the environmental table; any other kind, and kind 1 with
                    // any other domain, keeps this default.
                    DISBitfieldType key = DISBitfieldType.FourteenByteEntityAppearanceRecord;

                    if(entType.kind == 1){
                        if(entType.domain == 0){
                            key = DISBitfieldType.FourteenByteEntityAppearanceRecord;
                        }else if(entType.domain == 1){
                            key = DISBitfieldType.Land_Platform_Appearance;
                        }else if(entType.domain == 2){
                            key = DISBitfieldType.Air_Platform_Appearance;
                        }else if(entType.domain == 3){
                            key = DISBitfieldType.Surface_Platform_Appearance;
                        }else if(entType.domain == 4){
                            key = DISBitfieldType.Subsurface_Platform_Appearance;
                        }
                    }else if(entType.kind == 3){
                        key = DISBitfieldType.Life_Forms_Appearance;
                    }else if(entType.kind == 4){
                        key = DISBitfieldType.Environmental_Appearance;
                    }

                    var decodedBitfieldStrings = EnumDictionary.getString(key, bits);

                    ImGui.BeginGroup();
                    ImGui.Text("Appearance Bits:");
                    ImGui.Indent();
                    // The chosen table's name heads the list of decoded field lines.
                    ImGuiExt.Text("{0}", EnumDictionary.bitfields[key].name);
                    foreach (var str in decodedBitfieldStrings){
                        ImGui.Text(str);
                    }
                    ImGui.Unindent();
                    ImGui.EndGroup();
                    break;
                }
            }

            // After EndGroup the group is the last item, so a click anywhere on the decoded lines
            // switches back to bits.
            if (ImGui.IsItemClicked())
            {
                ++view;
                view %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [bits | decoded]");
            }
        }
    }

    /// <summary>
    /// Uses the same two formats and the same kind and domain rules as AppearanceVisualizer, but
    /// with the capability tables and a capabilities default.
    /// </summary>
    public class CapabilitiesVisualizer : AttributeVisualizer
    {
        private int view = 1;
        public CapabilitiesVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var bits = (uint)inValue;
            var entType = (EntityType)extra[0];
            switch (view)
            {
                case 0:{
                    string outString = "";
                    foreach(var b in BitConverter.GetBytes(bits)){
                        outString += Convert.ToString(b,2).PadLeft(8, '0') + " ";
                    }
                    ImGui.Selectable(string.Format("Capabilities Bits: {0}", outString));
                    break;
                }
                case 1: {
                    var key = DISBitfieldType.DefaultCapabilitiesRecord;
                    if(entType.kind == 1){
                        if(entType.domain == 0){
                            key = DISBitfieldType.DefaultCapabilitiesRecord;
                        }else if(entType.domain == 1){
                            key = DISBitfieldType.Land_Platform_Capabilities;
                        }else if(entType.domain == 2){
                            key = DISBitfieldType.Air_Platform_Capabilities;
                        }else if(entType.domain == 3){
                            key = DISBitfieldType.Surface_Platform_Capabilities;
                        }else if(entType.domain == 4){
                            key = DISBitfieldType.Subsurface_Platform_Capabilities;
                        }
                    }else if(entType.kind == 3){
                        key = DISBitfieldType.Life_Forms_Capabilities;
                    }else if(entType.kind == 4){
                        key = DISBitfieldType.Environmental_Capabilities;
                    }

                    var decodedBitfieldStrings = EnumDictionary.getString(key, bits);

                    ImGui.BeginGroup();
                    ImGui.Text("Capabilities Bits:");
                    ImGui.Indent();
                    ImGuiExt.Text("{0}", EnumDictionary.bitfields[key].name);
                    foreach (var str in decodedBitfieldStrings){
                        ImGui.Text(str);
                    }
                    ImGui.Unindent();
                    ImGui.EndGroup();
                    break;
                }
            }

            if (ImGui.IsItemClicked())
            {
                ++view;
                view %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between formats [bits | decoded]");
            }
        }
    }

    /// <summary>
    /// Byte 0 selects the parameter format, and the values are read from the bytes after it.
    /// </summary>
    public class DeadReckoningParametersVisualizer : AttributeVisualizer
    {
        public DeadReckoningParametersVisualizer() { }
        public override void visualize(object inValue, string name="", params object[] extra)
        {
            var bytes = (byte[])inValue;
            
            ImGuiExt.Text("Dead Reckoning Parameters: ");
            ImGui.Indent();
            
            DeadReckoningParameterTypes type = (DeadReckoningParameterTypes)bytes[0];

            switch(type){
                case DeadReckoningParameterTypes.NONE: {
                    ImGui.Text("None");
                    break;
                }
                case DeadReckoningParameterTypes.LOCAL_EULER: {
                    // The Euler values are read from offset 3, so bytes 1 and 2 are not shown in
                    // this format.
                    var eulers = DecoderFactory.decode<Vector3>(bytes, 3, 0);
                    
                    ImGui.Text("Local Euler Parameters");
                    ImGuiExt.Text("Local Yaw: {0:0.000}", eulers.X);
                    ImGuiExt.Text("Local Pitch: {0:0.000}", eulers.Y);
                    ImGuiExt.Text("Local Roll: {0:0.000}", eulers.Z);
                    break;
                }
                case DeadReckoningParameterTypes.WORLD_QUAT: {
                    ImGui.Text("World Quaternion Parameters");
                    // W is a big-endian unsigned 16-bit value at bytes 1 and 2 scaled by 1/65536,
                    // so 32768 gives 0.500 and the result stays below 1; X, Y and Z follow from
                    // byte 3.
                    var w = BigEndianConverter.ReadUInt16(bytes, 1)/(float)(1<<16);
                    var xyz = DecoderFactory.decode<Vector3>(bytes, 3, 0);

                    ImGuiExt.Text("W: {0:0.000}", w);
                    ImGuiExt.Text("X: {0:0.000}", xyz.X);
                    ImGuiExt.Text("Y: {0:0.000}", xyz.Y);
                    ImGuiExt.Text("Z: {0:0.000}", xyz.Z);
                    break;
                }
                // For an unrecognised type code, the whole byte array is printed as hex.
                default:{
                    ImGui.Text("Unknown Parameter Format");
                    ImGui.TextWrapped(Formater.byteArrayToHexString(bytes));
                    break;
                }
            }

            ImGui.Unindent();
        }
    }
}
