using System;

namespace lorsaRen
{
    /// <summary>
    /// Earth model: converts between geodetic (lat, lon in radians, alt in metres, as X, Y, Z)
    /// and geocentric coordinates on the spheroid of its map datum (WGS-84 by default)
    /// </summary>
    public class ReferenceEllipsoid
    {
        public ReferenceEllipsoid()
        {
            mapDatum = MapDatum.WGS84();
        }

        /// <summary>
        /// One shared instance. Setting its mapDatum changes the conversions for every caller that
        /// uses it.
        /// </summary>
        public static ReferenceEllipsoid globalEllipsoid { get; } = new ReferenceEllipsoid();

        public MapDatum mapDatum { get; set; }

        public Vector3d geodeticToGeocentric(Vector3d latLonAlt)
        {
            double a = mapDatum.spheroid.semiMajor;
            double e2 = eccentricitySquared;
            double sinLat = Math.Sin(latLonAlt.X), cosLat = Math.Cos(latLonAlt.X);
            // This is the prime vertical radius of curvature. At the equator, sinLat is 0, so n
            // equals a.
            double n = a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
            Vector3d shift = mapDatum.datumShift;
            // The datum shift is added after the spheroid conversion. geocentricToGeodetic
            // subtracts it first, so the two conversions invert each other.
            return new Vector3d((n + latLonAlt.Z) * cosLat * Math.Cos(latLonAlt.Y) + shift.X,
                                (n + latLonAlt.Z) * cosLat * Math.Sin(latLonAlt.Y) + shift.Y,
                                (n * (1.0 - e2) + latLonAlt.Z) * sinLat + shift.Z);
        }

        public Vector3d geocentricToGeodetic(Vector3d geoc)
        {
            double a = mapDatum.spheroid.semiMajor;
            double e2 = eccentricitySquared;
            Vector3d g = geoc - mapDatum.datumShift;
            double p = Math.Sqrt(g.X * g.X + g.Y * g.Y);
            double lon = Math.Atan2(g.Y, g.X);
            double lat = Math.Atan2(g.Z, p * (1.0 - e2));
            double alt = 0.0;
            // The loop always runs ten refinement passes and never tests for convergence.
            for (int i = 0; i < 10; i++)
            {
                double sinLat = Math.Sin(lat);
                double n = a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
                // Near a pole cos(lat) approaches 0 and p / cos(lat) breaks down, so the height is
                // taken from |Z| instead.
                alt = Math.Abs(Math.Cos(lat)) > 1e-10 ? p / Math.Cos(lat) - n : Math.Abs(g.Z) - n * (1.0 - e2);
                lat = Math.Atan2(g.Z, p * (1.0 - e2 * n / (n + alt)));
            }
            return new Vector3d(lat, lon, alt);
        }

        private double eccentricitySquared
        {
            get
            {
                double a = mapDatum.spheroid.semiMajor, b = mapDatum.spheroid.semiMinor;
                // This is e² = 1 − b²/a². When a equals b it gives 0, and the conversions reduce
                // to those of a sphere.
                return 1.0 - (b * b) / (a * a);
            }
        }
    }

    /// <summary>
    /// The map datum that UTM coordinates are given in
    /// </summary>
    public class UtmReferencePoint
    {
        public static UtmReferencePoint globalUtmReferencePoint { get; } = new UtmReferencePoint();

        public MapDatum mapDatum { get; set; } = MapDatum.WGS84();
    }

    public static class TopographicCoord
    {
        /// <summary>
        /// Rotation from geocentric axes to the topographic frame at the origin:
        /// x north, y east, z down
        /// </summary>
        public static Matrix3d latlon_to_geocToTopo(GeodeticCoord origin)
        {
            double sLat = Math.Sin(origin.lat), cLat = Math.Cos(origin.lat);
            double sLon = Math.Sin(origin.lon), cLon = Math.Cos(origin.lon);
            Matrix3d m = new Matrix3d();
            // Row 0 is the local north unit vector, row 1 east and row 2 down, each expressed in
            // geocentric axes.
            m[0, 0] = -sLat * cLon; m[0, 1] = -sLat * sLon; m[0, 2] = cLat;
            m[1, 0] = -sLon;        m[1, 1] = cLon;         m[1, 2] = 0.0;
            m[2, 0] = -cLat * cLon; m[2, 1] = -cLat * sLon; m[2, 2] = -sLat;
            return m;
        }
    }
}
