using System;

namespace lorsaRen
{
    public class DirectedRotRate
    {

        #region vardeclerations
        /// <summary>
        /// rotational velocity: radians/sec
        /// </summary>
        private double myThetaDot;

        /// <summary>
        /// unit vector that points along the axis perpindicular to the plane of rotation
        /// right handed coordinates
        /// </summary>
        private double[] myN = new double[3];

        #endregion vardeclerations

        #region construct

        #region default
        public DirectedRotRate()
        {
            thetaDot = 0.0;
            n[0] = n[1] = n[2] = 0.0;
        }
        #endregion

        #region vec
        public DirectedRotRate(Vector3d pqr)
        {
            setFromVec(pqr);
        }
        #endregion
        #endregion

        /// <summary>
        /// creates directed rot-rate from angular velocity vector
        /// </summary>
        /// <param name="pqr">
        /// angular velocity vector in geocentric(earth) coordinates
        /// </param>
        public void setFromVec(Vector3d pqr)
        {
            // The rotation rate is the length of pqr; for pqr (0, 0, 2) thetaDot is 2 and n is (0,
            // 0, 1).
            thetaDot = Math.Sqrt(Math.Pow(pqr[0], 2) + Math.Pow(pqr[1], 2) + Math.Pow(pqr[2], 2));
            // A zero vector leaves n as all zeros instead of dividing by zero and filling n with
            // NaN.
            double tdInv = (thetaDot != 0.0) ? 1 / thetaDot : 0.0;
            for (int i = 0; i < 3; i++)
                n[i] = pqr[i] * tdInv;
        }


        #region properties
        public double thetaDot
        {
            get { return myThetaDot; }
            set { myThetaDot = value; }
        }
        /// <summary>
        /// Returns the internal array itself, so writing through it changes this object.
        /// </summary>
        public double[] n
        {
            get { return myN; }
            set { myN = value; }
        }
        #endregion properties
    }
}
