using System;

namespace lorsaRen
{
    /// <summary>
    /// Euler angles in radians: psi about z, then theta about y, then phi about x
    /// </summary>
    public struct TaitBryan
    {
        public double psi;
        public double theta;
        public double phi;

        public TaitBryan(double psi, double theta, double phi)
        {
            this.psi = psi;
            this.theta = theta;
            this.phi = phi;
        }

        public static TaitBryan Zero
        {
            get { return new TaitBryan(0.0, 0.0, 0.0); }
        }

        /// <summary>
        /// The matrix whose columns are the body axes in the reference frame
        /// </summary>
        public static void Euler_to_BodyToRef(TaitBryan e, ref Matrix3d bodyToRef)
        {
            double cpsi = Math.Cos(e.psi), spsi = Math.Sin(e.psi);
            double cth = Math.Cos(e.theta), sth = Math.Sin(e.theta);
            double cphi = Math.Cos(e.phi), sphi = Math.Sin(e.phi);
            // Rows are reference axes and columns are body axes, built as z-y-x rotations.
            // All-zero angles give the identity matrix.
            bodyToRef[0, 0] = cth * cpsi;
            bodyToRef[0, 1] = sphi * sth * cpsi - cphi * spsi;
            bodyToRef[0, 2] = cphi * sth * cpsi + sphi * spsi;
            bodyToRef[1, 0] = cth * spsi;
            bodyToRef[1, 1] = sphi * sth * spsi + cphi * cpsi;
            bodyToRef[1, 2] = cphi * sth * spsi - sphi * cpsi;
            bodyToRef[2, 0] = -sth;
            bodyToRef[2, 1] = sphi * cth;
            bodyToRef[2, 2] = cphi * cth;
        }

        public static void BodyToRef_to_Euler(Matrix3d bodyToRef, ref TaitBryan e)
        {
            // Rounding can push the entry slightly past ±1, where Asin returns NaN, so it is
            // clamped first. Theta always lies in [-pi/2, pi/2].
            e.theta = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -bodyToRef[2, 0])));
            // At theta = ±pi/2 the entries used here and for phi are all near zero, so psi and phi
            // are not well defined there.
            e.psi = Math.Atan2(bodyToRef[1, 0], bodyToRef[0, 0]);
            e.phi = Math.Atan2(bodyToRef[2, 1], bodyToRef[2, 2]);
        }

        /// <summary>
        /// The same orientation expressed in another reference frame; rot maps the old frame to the new one
        /// </summary>
        public static TaitBryan eulerToEuler(TaitBryan e, Matrix3d rot)
        {
            Matrix3d bodyToOld = new Matrix3d();
            Euler_to_BodyToRef(e, ref bodyToOld);
            TaitBryan result = new TaitBryan();
            // rot multiplies on the left, so the product has the body axes in the new frame. The
            // angles come back in Asin/Atan2 ranges, so they can differ from e even when rot is
            // the identity.
            BodyToRef_to_Euler(rot * bodyToOld, ref result);
            return result;
        }

        public override string ToString()
        {
            return string.Format("(psi {0:0.000}, theta {1:0.000}, phi {2:0.000})", psi, theta, phi);
        }
    }
}
