namespace lorsaRen {
    /// <summary>
    /// Approximates position with various techniques. (And generally implemented as DIS 
    /// states that the simpler is the least approximate. So, over the course of minutes, the BS13 is as good as any, and over the course of microseconds,
    /// is better because it doesn't blend to the incorrect estimated position which has not been getting updated.
    /// FVW13 or even FVW7 are better tradeoff for an hour or two, but at the cost of network usage. However, DR is stop-gap, and then there's no
    /// reason to do anymore than bleed over the DR error.
    /// </summary>
    public interface Approximator {
        /// <summary>
        /// Saves the last received position value for approximateLocation calculations.
        /// Should be used for the FPW and RPW algorithms
        /// </summary>
        /// <param name="loc">The most recent location.</param>
        /// <param name="t">The time of the most recent reported position.</param>
        void setLocation(Vector3d loc, double t);

        /// <summary>
        /// Approximate the position at time t based upon the last locally known position, and the last time it was updated.
        /// </summary>
        /// <param name="t">The time of the position to approximate.</param>
        /// <returns>The approximated position of the entity.</returns>
        Vector3d approxLocation(double t);

        /// <summary>
        /// Sets velocity for future position approximation.
        /// </summary>
        /// <param name="vel">The entity's last reported velocity in ECEF cartesian coordinates.</param>
        /// <param name="t">The time of the most recent reported position.</param>
        void setVelocity(Vector3f vel, double t);

        /// <summary>
        /// Approximate the position at time t based upon the last locally known velocity, and the last time it was updated.
        /// </summary>
        /// <param name="t">The time of the position to approximate.</param>
        /// <returns>The approximated position of the entity.</returns>
        Vector3f approxVelocity(double t);

        /// <summary>
        /// Sets the orientation of the entity for rotating approximated position about the orientation in DR=Dead Reckoning RWO 
        /// Required Orientation algorithm.
        /// </summary>
        /// <param name="ori">The orientation of the entity.</param>
        /// <param name="t">The time of the last reported orientation.</param>
        void setOrientation(TaitBryan ori, double t);

        /// <summary>
        /// Returns the approximated orientation of the entity, DR=Dead Reckoning, RWO=Required Orientation algorithm.
        /// </summary>
        /// <param name="t">The time for which the orientation should be approximated.</param>
        /// <returns>The approximated orientation information for the entitity.</returns>
        TaitBryan approxEuler(double t);

        /// <summary>
        /// Sets the linear acceleration information for the DR algorithm R(F/V)AW 
        /// </summary>
        /// <param name="acc">latest known acceleration</param>
        /// <param name="t">time for which the acceleration is known</param>
        void setAcceleration(Vector3f acc, double t);

        /// <summary>
        /// Returns the approximated acceleration. Not currently used in any DR algorithm.
        /// </summary>
        /// <param name="t">The time for which the acceleration should be approximated.</param>
        /// <returns>The approximated acceleration information for the entitity.</returns>
        Vector3f acceleration(double t);

        /// <summary>
        /// Sets the rotational velocity information for the DR RVW algorithm
        /// </summary>
        /// <param name="vel">entity angular velocity</param>
        /// <param name="t">time for which velocity is known</param>
        void setRotationalVelocity(Vector3f vel, double t);

        /// <summary>
        /// Returns the approximated angular velocity . Not currently used in any DR algorithm.
        /// </summary>
        /// <param name="t">The time for which the angular velocity should be approximated.</param>
        /// <returns>The approximated angular velocity  information for the entitity.</returns>
        Vector3f rotationalVelocity(double t);



        /// <summary>
        /// The dead reckon algorithm in use on this Approximator, also dependent upon dynamics
        /// such as are available, which must be locally maintained.
        /// </summary>
        DeadReckonTypes algorithm { get; set; }

        /// <summary>
        /// Delta time between approxLocation calls.
        /// </summary>
        double timeOfLastLocationValidity { get; set; }

        /// <summary>
        /// Delta time between approxOrientation calls.
        /// </summary>
        double timeOfLastOrientationValidity { get; set; }

        /// <summary>
        /// Cache of the location of the entity predicted at the last Time of Validity, for use in approximating
        /// the position.
        /// </summary>
        Vector3d locationAtTimeOfValidity { get; set; }

        /// <summary>
        /// Cache of the velocity of the entity, in ECEF coordinates, at the last Time Of Validity, for use in 
        /// approximating the position.
        /// </summary>
        Vector3f velocityAtTimeOfValidity { get; set; }

        /// <summary>
        /// The time that the current orientation should be considered accurate.
        /// </summary>
        TaitBryan orientationAtTimeOfValidity { get; set; }

        /// <summary>
        /// Indicates whether long-time default position extrapolation should occur.
        /// </summary>
        bool frozenBit { get; set; }
    }
}
