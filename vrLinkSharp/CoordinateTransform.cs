/*
 * Maps points and vectors from one frame to another using a stored offset and rotation matrix. A
 * point has the offset subtracted and is then rotated through Matrix3d.PostMultiplyTransform,
 * while direction vectors and Tait-Bryan orientations use the rotation alone. inverse builds the
 * reverse transform, and geocToTopoTransform builds one from a latitude and longitude. A new
 * instance starts with zero offset and identity rotation.
 */
namespace lorsaRen
{
    public class CoordinateTransform
    {
        public CoordinateTransform()
        {
        }

        //Accessors
        public Vector3d offset
        {
            set { myOffset = value; }
            get { return myOffset; }
        }

        public Matrix3d rotation
        {
            set { myRotation = value; }
            get { return myRotation; }
        }

        //Supplemental constructor
        public CoordinateTransform(Vector3d toOriginInFromCoord, Matrix3d from2to)
        {
            myOffset = toOriginInFromCoord;
            myRotation = from2to;
        }

        public void setOffset(Vector3d offset)
        {
            myOffset = offset;
        }

        public void setRotation(Matrix3d rot)
        {
            myRotation = rot;
        }

        //transform a point
        public Vector3d coordTrans(Vector3d from)
        {
            // Translation comes before rotation, so the offset is in the source frame; a point
            // equal to the offset maps to the zero vector whatever the rotation.
            return Matrix3d.PostMultiplyTransform(from - myOffset , myRotation);
        }

        //transform a directional vector, ignoring the translation
        public Vector3d vecTrans(Vector3d from)
        {
            return Matrix3d.PostMultiplyTransform(from, myRotation);
        }

        //transform a directional vector, ignoring the translation
        public Vector3f vecTrans(Vector3f from)
        {
            return Matrix3d.PostMultiplyTransform(from, myRotation);
        }

        public TaitBryan eulerTrans(TaitBryan geocOri)
        {
            return TaitBryan.eulerToEuler(geocOri, myRotation);
        }

        //invert
        public static CoordinateTransform inverse(CoordinateTransform to2from)
        {
            CoordinateTransform result = new CoordinateTransform();
            // The new offset is where the old transform sends the zero vector, and the transpose
            // undoes an orthonormal rotation.
            result.offset = to2from.coordTrans(Vector3d.Zero);
            result.rotation = to2from.rotation;
            Matrix3d mat = result.rotation;
            mat.Transpose();
            result.rotation = mat;
            return result;
        }

        //geocentric to topocentric transform
        public static CoordinateTransform geocToTopoTransform(double lat, double lon)
        {
            CoordinateTransform result = new CoordinateTransform();
            // Altitude is zero and no ellipsoid is passed, so the origin lies on the surface of
            // the global ellipsoid.
            GeodeticCoord geo = new GeodeticCoord(lat, lon, 0.0);

            result.setOffset(geo.getGeocentric());
            result.setRotation(TopographicCoord.latlon_to_geocToTopo(geo));
            return result;
        }

        private Vector3d myOffset = Vector3d.Zero;

        private Matrix3d myRotation = Matrix3d.Identity;
    };
}
