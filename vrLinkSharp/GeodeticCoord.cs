/*
 * Holds a geodetic position, with latitude, longitude and altitude packed into one Vector3d, and
 * converts it to and from geocentric coordinates through a ReferenceEllipsoid. Each GeodeticCoord
 * uses the shared ReferenceEllipsoid.globalEllipsoid unless one is passed in. Spheroid supplies
 * semi-major and semi-minor axis pairs, and MapDatum pairs a spheroid with a geocentric datum
 * shift. useMapDatam writes one datum into both the global ellipsoid and the global UTM reference
 * point, so the two globals carry the same datum.
 */
namespace lorsaRen
{
    public class GeodeticCoord
    {
        public GeodeticCoord(ReferenceEllipsoid ellipse = null)
        {
            // A null argument keeps the field initializer's value, the global ellipsoid.
            if (ellipse != null)
            {
                myEllipsoid = ellipse;
            }
            myCoord = Vector3d.Zero;
        }

        public GeodeticCoord(double lat, double lon, double alt, ReferenceEllipsoid ellipse = null)
        {
            if (ellipse != null)
            {
                myEllipsoid = ellipse;
            }
            // Latitude goes in X, longitude in Y and altitude in Z; the lat, lon and alt accessors
            // read and write those same components.
            myCoord = new Vector3d(lat, lon, alt);
        }

        public void setFromGeocentric(Vector3d geoc)
        {
            // Replaces all three components with the ellipsoid's result; the ellipsoid reference
            // itself does not change.
            myCoord = myEllipsoid.geocentricToGeodetic(geoc);
        }

        public Vector3d getGeocentric()  //returns geocentric coordinates of the underlying geodetic
        {
            // Computed on every call from the stored geodetic values, so changing lat, lon or alt
            // changes the next result.
            return myEllipsoid.geodeticToGeocentric(myCoord);
        }

        //Accessors
        public MapDatum mapDatum
        {
            // Read from this instance's ellipsoid at call time, so with the default ellipsoid it
            // reflects whatever datum the shared object holds then.
            get { return myEllipsoid.mapDatum; }
        }

        public double lat
        {
            set { myCoord.X = value; }
            get { return myCoord.X; }
        }

        public double lon
        {
            set { myCoord.Y = value; }
            get { return myCoord.Y; }
        }

        public double alt
        {
            set { myCoord.Z = value; }
            get { return myCoord.Z; }
        }

        private ReferenceEllipsoid myEllipsoid = ReferenceEllipsoid.globalEllipsoid;
        private Vector3d myCoord;
    };

    public struct Spheroid
    {
        public double semiMajor; //10e6 meters
        public double semiMinor; //10e6 meters

                               // well-known reference ellipsoids that are shipped with the simulation interface toolkit
        public static Spheroid WGS84Spheroid()    //distributed by US Department of Defense
        {
            Spheroid result = new Spheroid();
            // The two axes differ by about 21385, a flattening (semiMajor - semiMinor) / semiMajor
            // of roughly 1/298.
            result.semiMajor = 6.378137E6;
            result.semiMinor = 6.3567523142E6;
            return result;
        }

        public static Spheroid InternationalSpheroid()  //IS-1924 spheroid
        {
            Spheroid result = new Spheroid();
            result.semiMajor = 6.378388E6;
            result.semiMinor = 6.356911946127E6;
            return result;
        }

        public static Spheroid Clark1866Spheroid() //Clark 1866 spheroid
        {
            Spheroid result = new Spheroid();
            result.semiMajor = 6.3782064E6;
            result.semiMinor = 6.3565838E6;
            return result;
        }

    };

    public class MapDatum
    {
        /// <summary>
        /// Leaves the spheroid with both axes at zero and the shift at zero until the accessors set
        /// them.
        /// </summary>
        public MapDatum()
        {
        }

        public MapDatum(Spheroid s, double x, double y, double z)
        {
            spheroid = s;
            // The three numbers become one geocentric shift vector in x, y, z order.
            datumShift = new Vector3d(x, y, z);
        }

        //Accessors
        public Spheroid spheroid
        {
            set { mySpheroid = value; }
            get { return mySpheroid; }
        }

        public Vector3d datumShift
        {
            set { myDatumShift = value; }
            get { return myDatumShift; }
        }

        //Well-Known map datums shipped with the simulation interface toolkit
        public static MapDatum WGS84()
        {
            MapDatum result = new MapDatum();
            result.spheroid = Spheroid.WGS84Spheroid();
            result.datumShift = new Vector3d(0.0, 0.0, 0.0);
            return result;
        }

        public static MapDatum ED50()
        {
            MapDatum result = new MapDatum();
            result.spheroid = Spheroid.InternationalSpheroid();
            result.datumShift = new Vector3d(-87.0, -98.0, -121.0);
            return result;
        }

        public static MapDatum NASANAD27()
        {
            MapDatum result = new MapDatum();
            result.spheroid = Spheroid.Clark1866Spheroid();
            result.datumShift = new Vector3d(-8.0, 161.0, 179.0);
            return result;
        }

        public static MapDatum NASBNAD27()
        {
            MapDatum result = new MapDatum();
            result.spheroid = Spheroid.Clark1866Spheroid();
            result.datumShift = new Vector3d(-8.0, 161.0, 179.0);
            return result;
        }

        public static MapDatum CONUSNAD27()
        {
            MapDatum result = new MapDatum();
            result.spheroid = Spheroid.Clark1866Spheroid();
            result.datumShift = new Vector3d(-8.0, 161.0, 179.0);
            return result;
        }

        /// <summary>
        /// Changes state shared by every caller. Setting both globals in one call keeps the
        /// ellipsoid and the UTM reference point on the same datum.
        /// </summary>
        public static void useMapDatam(MapDatum datum)
        {
            //globalEllipsoid is owner
            ReferenceEllipsoid.globalEllipsoid.mapDatum = datum;

            // Kinda lame that the UtmReferencePoint is here in this class, but 
            // this method is now tied to a global ReffEllip
            UtmReferencePoint.globalUtmReferencePoint.mapDatum = datum;
        }

        //mostly for internal use... but is as useful as the above..
        public static MapDatum currentDatum()
        {
            // Returns the global ellipsoid's datum, the one useMapDatam last stored there.
            return ReferenceEllipsoid.globalEllipsoid.mapDatum;
        }

        private Spheroid mySpheroid;
        private Vector3d myDatumShift = Vector3d.Zero;  //geocentric offset to adjust a geodetic
                                                        //from some earth model to another MapDatum
    };




}
