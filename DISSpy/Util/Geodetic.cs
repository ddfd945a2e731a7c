using System;

namespace Util
{
    /// <summary>
    /// WGS-84 geodetic coordinates: lat and lon in radians, alt in metres
    /// </summary>
    public class GeodeticCoord
    {
        public void setFromGeocentric(Vector3d geoc)
        {
            double p = Math.Sqrt(geoc.X * geoc.X + geoc.Y * geoc.Y);
            lon = Math.Atan2(geoc.Y, geoc.X);
            lat = Math.Atan2(geoc.Z, p * (1.0 - theE2));
            for (int i = 0; i < 10; i++)
            {
                double sinLat = Math.Sin(lat);
                double n = theA / Math.Sqrt(1.0 - theE2 * sinLat * sinLat);
                alt = Math.Abs(Math.Cos(lat)) > 1e-10 ? p / Math.Cos(lat) - n : Math.Abs(geoc.Z) - n * (1.0 - theE2);
                lat = Math.Atan2(geoc.Z, p * (1.0 - theE2 * n / (n + alt)));
            }
        }

        public double lat;
        public double lon;
        public double alt;

        private const double theA = 6378137.0;
        private const double theE2 = 6.69437999014e-3;
    }

    /// <summary>
    /// Rotation from geocentric axes to the topographic frame at a point (x north, y east, z down)
    /// </summary>
    public class CoordinateTransform
    {
        public static CoordinateTransform geocToTopoTransform(double lat, double lon)
        {
            double sLat = Math.Sin(lat), cLat = Math.Cos(lat), sLon = Math.Sin(lon), cLon = Math.Cos(lon);
            CoordinateTransform t = new CoordinateTransform();
            t.myRotation = new double[,] {
                { -sLat * cLon, -sLat * sLon, cLat },
                { -sLon, cLon, 0.0 },
                { -cLat * cLon, -cLat * sLon, -sLat } };
            return t;
        }

        /// <summary>
        /// Geocentric Euler angles to topographic ones (heading, pitch, roll)
        /// </summary>
        public TaitBryan eulerTrans(TaitBryan geocOri)
        {
            double cpsi = Math.Cos(geocOri.psi), spsi = Math.Sin(geocOri.psi);
            double cth = Math.Cos(geocOri.theta), sth = Math.Sin(geocOri.theta);
            double cphi = Math.Cos(geocOri.phi), sphi = Math.Sin(geocOri.phi);
            double[,] bodyToGeoc = {
                { cth * cpsi, sphi * sth * cpsi - cphi * spsi, cphi * sth * cpsi + sphi * spsi },
                { cth * spsi, sphi * sth * spsi + cphi * cpsi, cphi * sth * spsi - sphi * cpsi },
                { -sth, sphi * cth, cphi * cth } };
            double[,] m = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[i, j] = myRotation[i, 0] * bodyToGeoc[0, j] + myRotation[i, 1] * bodyToGeoc[1, j] + myRotation[i, 2] * bodyToGeoc[2, j];
            return new TaitBryan((float)Math.Atan2(m[1, 0], m[0, 0]),
                                 (float)Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m[2, 0]))),
                                 (float)Math.Atan2(m[2, 1], m[2, 2]));
        }

        private double[,] myRotation;
    }
}
