namespace Util
{
    /// <summary>
    /// Euler angles in radians: psi (heading), theta (pitch), phi (roll)
    /// </summary>
    public struct TaitBryan
    {
        public float psi;
        public float theta;
        public float phi;

        /// <summary>
        /// Arguments come in psi, theta, phi order.
        /// </summary>
        public TaitBryan(float psi, float theta, float phi)
        {
            this.psi = psi;
            this.theta = theta;
            this.phi = phi;
        }

        override public string ToString()
        {
            return string.Format("(psi {0}, theta {1}, phi {2})", psi, theta, phi);
        }
    }
}
