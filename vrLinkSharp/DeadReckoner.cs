using System;

namespace lorsaRen
{
    /// <summary>
    /// Extrapolates location and orientation from the last state given at a validity time. Each
    /// query result is cached together with the time it was computed for. Setters store new
    /// validity state and mark the caches stale with -1.
    /// </summary>
    public class DeadReckoner : Approximator
    {


        #region static variables
        #region ticks
        /// <summary>
        /// tick used to timestamp messages
        /// </summary>
        public static int drTick = 0;
        public static int DRVelTick = 0;
        public static int DRAccTick = 0;
        #endregion ticks
        #endregion static variables
        # region dead reckoning variables

        /// <summary>
        /// location of entity at time myTimeOfLastLocationValidity;
        /// </summary>
        Vector3d myLocationAtTimeOfValidity;

        /// <summary>
        /// velocity in meters per second of entity
        /// </summary>
        Vector3f myVelocityAtTimeOfValidity;

        /// <summary>
        /// body to geocentric xfrom at time myTimeOfLastOrientationValidity
        /// </summary>
        Matrix3d myBodyToGeocAtTimeOfValidity;

        /// <summary>
        /// orientation at time myTimeOfLastOrientationValidity
        /// used if dr is in euler angles
        /// </summary>
        TaitBryan myOrientationAtTimeOfValidity;

        /// <summary>
        /// time world time of location/velocity validity
        /// </summary>
        double myTimeOfLastLocationValidity;

        /// <summary>
        /// world time of body to geocentric valididty
        /// </summary>
        double myTimeOfLastOrientationValidity;
        #endregion dead reckoning variables

        #region DR variables
        /// <summary>
        /// dead-reckoned location
        /// </summary>
        Vector3d myDRLoc;
        /// <summary>
        /// dr'ed velocity
        /// </summary>
        Vector3f myDRVel;
        /// <summary>
        /// Time the cached myDRLoc and myDRVel were computed for; -1 marks them stale.
        /// </summary>
        double myDRPosTime;

        /// <summary>
        /// dr'ed orientation in body to geoc form
        /// </summary>
        Matrix3d myDRBodyToGeoc;

        /// <summary>
        /// time at which myDRBodyToGeoc was calculated
        /// </summary>
        double myDRBodyToGeocTime;

        /// <summary>
        /// dr'ed orientation in eulers
        /// </summary>
        TaitBryan myDREuler;

        /// <summary>
        /// time at which myDREuler is calculated
        /// </summary>
        double myDREulerTime;
        #endregion drvariables

        #region model variables

        /// <summary>
        /// dr algorithm currently being used
        /// </summary>
        DeadReckonTypes myAlgorithm;

        /// <summary>
        /// forces the actual reckoned value to be the same as the given value
        /// to avoid repetitive calculations when updating is not neccessary
        /// </summary>
        bool myFrozenBit = false;

        /// <summary>
        /// entities world acceleration
        /// </summary>
        Vector3f myAccel;

        /// <summary>
        /// rotational velocity
        /// </summary>
        Vector3f myRotVel;

        /// <summary>
        /// directed rotation vector of body to geocentric xfrom
        /// </summary>
        Vector3f myDRRVec;

        /// <summary>
        /// rotational velocity in radians
        /// </summary>
        double myDRRTheta;
        #endregion model variables


        /// <summary>
        /// dead reckoner constructor.
        /// </summary>
        public DeadReckoner()
        {
            myLocationAtTimeOfValidity = new Vector3d();
            myVelocityAtTimeOfValidity = new Vector3f();
            myTimeOfLastLocationValidity = 0.0;
            myTimeOfLastOrientationValidity = 0.0;
            myBodyToGeocAtTimeOfValidity = new Matrix3d();
            myDRLoc = new Vector3d();
            myDRVel = new Vector3f();
            // -1 makes the first location query compute instead of returning the zero vectors set
            // above.
            myDRPosTime = -1;
            myDRBodyToGeoc = new Matrix3d();
            myDRBodyToGeocTime = 0.0;
            myDREuler = new TaitBryan();
            myDREulerTime = 0.0;
            myDRRVec = new Vector3f();
            myDRRTheta = 0.0;
            myAlgorithm = DeadReckonTypes.Other;
            myFrozenBit = false;
            myAccel = new Vector3f();
            myRotVel = new Vector3f();
        }

        /// <summary>
        /// Force this entity to believe it is at the given location at the given time.
        /// Tells this object where the entity is to reset the dead reckoning.
        /// </summary>
        public virtual void setLocation(Vector3d loc, double timeNow)
        {
            myLocationAtTimeOfValidity = loc;
            myTimeOfLastLocationValidity = timeNow;
            // Velocity and acceleration are left as they were; from now on they extrapolate from
            // this location and time.
            myDRPosTime = -1;

        }

        /// <summary>
        /// public member to retrieve the approximated loc
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Vector3d approxLocation(double curTime)
        {
            return deadReckonedLocation(curTime);
        }


        /// <summary>
        /// Force this entity to believe it is traveling at the given velocity at the given time.
        /// Tells this object about the velocity reset the dead reckoning.
        /// </summary>
        /// <param name="vel">
        /// vel vector is body.
        /// This should be world.
        /// </param>
        /// <param name="curTime"></param>
        public virtual void setVelocity(Vector3f vel, double curTime)
        {
            // Rebase first: move the location to where the old velocity had put it at curTime, so
            // the new velocity continues from there instead of from the older validity point. This
            // call has to come before the velocity and time are replaced.
            myLocationAtTimeOfValidity = deadReckonedLocation(curTime);
            myVelocityAtTimeOfValidity = vel;
            myTimeOfLastLocationValidity = curTime;
            myDRPosTime = -1;   //force update
        }

        /// <summary>
        /// Public member to retrieve the approximated velocity
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Vector3f approxVelocity(double curTime)
        {
            return deadReckonedVelocity(curTime);

        }

        /// <summary>
        /// Public member for retrieving acceleration
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Vector3f acceleration(double curTime)
        {
            return myAccel;
        }

        /// <summary>
        /// Public member to retrieve the rotational velocity
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public virtual Vector3f rotationalVelocity(double t)
        {
            return myRotVel;
        }

        /// <summary>
        /// Public member to retrive the approximated euler angles.
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual TaitBryan approxEuler(double curTime)
        {
            return deadReckonedEuler(curTime);
        }

        /// <summary>
        /// Force this entity to believe it is accelerating at the given acceleration at the given time.
        /// Tells this object about the acceleration reset the dead reckoning.
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="curTime"></param>
        public virtual void setAcceleration(Vector3f acc, double curTime)
        {
            // Location and velocity are both rebased with the old acceleration before the new one
            // is stored.
            myLocationAtTimeOfValidity = deadReckonedLocation(curTime);
            myVelocityAtTimeOfValidity = deadReckonedVelocity(curTime);
            myTimeOfLastLocationValidity = curTime;
            myDRPosTime = -1;   //force update

            // Assigned last because deadReckonLoc reads it through acceleration(). Assigning it
            // earlier would extrapolate the past interval with the new value.
            myAccel = acc;
        }

        /// <summary>
        /// Force moving object to believe it is at the given orientation 
        /// at the given time.  
        /// </summary>
        public virtual void setOrientation(TaitBryan orient, double timeNow)
        {
            // Both forms are kept. The matrix feeds extrapolation, and the Euler angles are
            // returned unchanged while frozen.
            TaitBryan.Euler_to_BodyToRef(orient, ref myBodyToGeocAtTimeOfValidity);
            myTimeOfLastOrientationValidity = timeNow;
            myOrientationAtTimeOfValidity = orient;
            myDRBodyToGeocTime = -1;
            myDREulerTime = -1;
        }

        /// <summary>
        /// depricated
        /// </summary>
        /// <param name="bodyRates"></param>
        /// <param name="curTime"></param>
        public virtual void setRotationalVelocity(Vector3f bodyRates, double curTime)
        {
            // Rebase the orientation to its extrapolated value at curTime using the old rate, then
            // replace the rate. myDRRTheta is filled through the out parameter.
            myBodyToGeocAtTimeOfValidity = deadReckonedBodyToGeoc(curTime);
            myTimeOfLastOrientationValidity = curTime;
            myDRRVec = MathHelper.directedRotRateFromVec(bodyRates, out myDRRTheta);
            myDRBodyToGeocTime = -1;
            myDREulerTime = -1;
            myRotVel = bodyRates;
        }

        public bool frozenBit
        {
            get { return myFrozenBit; }
            set { myFrozenBit = value; }
        }

        /// <summary>
        /// determines whether the entity is using a rotational dead reckoning algorithm.
        /// </summary>
        /// <returns></returns>
        public virtual bool isRotational() { return isRotational(algorithm); }
        /// <summary>
        /// Only the four R algorithms listed change orientation over time; every other value holds
        /// it at the validity orientation.
        /// </summary>
        public static bool isRotational(DeadReckonTypes algorithm)
        {
            switch (algorithm)
            {
                case DeadReckonTypes.Rpw:
                case DeadReckonTypes.Rvw:
                case DeadReckonTypes.Rpb:
                case DeadReckonTypes.Rvb:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Access dead reckoned velocity.
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Vector3f deadReckonedVelocity(double curTime)
        {
            // While frozen, the validity velocity is returned without extrapolation and copied
            // into the cache; myDRPosTime is left unchanged.
            if (!frozenBit)
                deadReckonLoc(curTime);
            else
                myDRVel = myVelocityAtTimeOfValidity;

            return myDRVel;

        }

        /// <summary>
        /// Access dead reckoned location.
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Vector3d deadReckonedLocation(double curTime)
        {
            // While frozen, the validity location is returned and copied into the cache;
            // myDRPosTime is left unchanged.
            if (!frozenBit)
                deadReckonLoc(curTime);
            else
                myDRLoc = myLocationAtTimeOfValidity;

            return myDRLoc;
        
        }

        /// <summary>
        /// Access dead reckoned orientation.
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual Matrix3d deadReckonedBodyToGeoc(double curTime)
        {
            // frozenBit is not consulted here, so the matrix is extrapolated even while frozen.
            deadReckonBodyToGeoc(curTime);
            return myDRBodyToGeoc;
        }
        
        public virtual Matrix3d approxBodyToGeoc(double curTime)
        {
            return deadReckonedBodyToGeoc(curTime);
        }
        /// <summary>
        /// Access dead reckoned orientation in Euler angles.
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        public virtual TaitBryan deadReckonedEuler(double curTime)
        {
            if (!frozenBit)
                deadReckonEuler(curTime);
            else
                myDREuler = myOrientationAtTimeOfValidity;

            return myDREuler;

        }

        /// <summary>
        /// Dead reckon location.
        /// </summary>
        /// <param name="curTime"></param>
        public virtual void deadReckonLoc(double curTime)
        {
            // Exact comparison. A repeated query at the same time reuses the cached result, and
            // any other time recomputes.
            if (curTime != myDRPosTime)
            {
                // dt is measured from the validity time, not from the previous query. Each result
                // is computed fresh from the stored state, so errors do not build up across
                // queries.
                deadReckonPosition(curTime - myTimeOfLastLocationValidity,
                                   myLocationAtTimeOfValidity,
                                   myVelocityAtTimeOfValidity,
                                   acceleration(curTime),
                                   ref myDRVel,
                                   ref myDRLoc);
                myDRPosTime = curTime;
      
            }
        }

        /// <summary>
        /// Dead reckon orientation.
        /// </summary>
        /// <param name="curTime"></param>
        public virtual void deadReckonBodyToGeoc(double curTime)
        {
            if (curTime != myDRBodyToGeocTime) // make sure we havent done this already
            {
                deadReckonOrientation(curTime - myTimeOfLastOrientationValidity,
                                      myBodyToGeocAtTimeOfValidity,
                                      myDRRVec,
                                      myDRRTheta,
                                      out myDRBodyToGeoc);
                myDRBodyToGeocTime = curTime;
            }
        }

        /// <summary>
        /// Dead reckon orientation.
        /// </summary>
        /// <param name="curTime"></param>
        public virtual void deadReckonEuler(double curTime)
        {
            if (curTime != myDREulerTime)
            {
                // Goes through deadReckonedBodyToGeoc, which may reuse its own cache for the same
                // time.
                TaitBryan.BodyToRef_to_Euler(deadReckonedBodyToGeoc(curTime), ref myDREuler);
                myDREulerTime = curTime;
            }
        }

        /// <summary>
        /// Given a orientation and DRR at time = 0, predict its orientation at time = dt.
        /// </summary>
        public virtual void deadReckonOrientation(double dt,
        Matrix3d old_b2w,
        Vector3f drr,
        double drrTheta,
        out Matrix3d new_b2w)
        {
            if (isRotational())
            {
                Matrix3d drKick;
                // Rotation about drr by drrTheta times -dt. Multiplying on the right applies it in
                // body coordinates before the body-to-world transform. At dt = 0 the angle is 0.
                Matrix3d.CreateFromAxisAngle(drr, drrTheta * -dt, out drKick);
                new_b2w = old_b2w * drKick;
            }
            else
                new_b2w = old_b2w;
        }

        /// <summary>
        /// Given a position and velocity at time = 0, predict its position and velocity at time = dt.
        /// </summary>
        public virtual void deadReckonPosition(double dt,
        Vector3d oldPos,
        Vector3f oldVel,
        Vector3f accel,
        ref Vector3f newVel,
        ref Vector3d newPos)
        {
            // Start from the given state, so algorithms without a case below return it unchanged.
            for (int i = 0; i < 3; i++)
            {
                newPos[i] = oldPos[i];
                newVel[i] = oldVel[i];
            }

            switch (algorithm)
            {
                case DeadReckonTypes.Rvw:
                case DeadReckonTypes.Fvw:
                    for (int i = 0; i < 3; i++)
                    {
                        // Constant acceleration: v = v0 + a·dt and p = p0 + v0·dt + ½·a·dt². With
                        // v0 = 2, a = 4 and dt = 0.5, v becomes 4 and p moves by (2 + 1)·0.5 =
                        // 1.5. Both lines read oldVel, so their order does not matter.
                        newVel[i] += accel[i] * (float)dt;
                        newPos[i] += (oldVel[i] + 0.5 * accel[i] * dt) * dt;
                    }
                    break;
                case DeadReckonTypes.Fpw:
                case DeadReckonTypes.Rpw:
                    for (int i = 0; i < 3; i++)
                    {
                        // Constant velocity: accel is ignored and newVel stays equal to oldVel.
                        newPos[i] += oldVel[i] * dt;
                    }
                    break;
                case DeadReckonTypes.Fpb:
                case DeadReckonTypes.Rpb:
                case DeadReckonTypes.Rvb:
                case DeadReckonTypes.Fvb:
                    // Body-frame algorithms return the start state and print this line on every
                    // call.
                    Console.WriteLine("DtDeadReckonPosition: DR wrt body not implemented\n");
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Given a position and velocity at time = 0, predict its position and velocity at time = dt.
        /// 
        /// the last parameter is the only variable that gets returned
        /// </summary>
        public static void deadReckonPosition(double dt,
        DeadReckonTypes algorithm,
        // input
        Vector3d oldPos, Vector3d oldVel,
        Vector3d accel,
        // output
        ref Vector3d newVel, ref Vector3d newPos)
        {
            // Same update as the instance method, but the algorithm is passed in and every vector
            // is double, so dt needs no float cast.
            for (int i = 0; i < 3; i++)
            {
                newPos[i] = oldPos[i];
                newVel[i] = oldVel[i];
            }

            switch (algorithm)
            {
                case DeadReckonTypes.Rvw:
                case DeadReckonTypes.Fvw:
                    for (int i = 0; i < 3; i++)
                    {
                        newVel[i] += accel[i] * dt;
                        newPos[i] += (oldVel[i] + 0.5 * accel[i] * dt) * dt;
                    }
                    break;
                case DeadReckonTypes.Fpw:
                case DeadReckonTypes.Rpw:
                    for (int i = 0; i < 3; i++)
                    {
                        newPos[i] += oldVel[i] * dt;
                    }
                    break;
                case DeadReckonTypes.Fpb:
                case DeadReckonTypes.Rpb:
                case DeadReckonTypes.Rvb:
                case DeadReckonTypes.Fvb:
                    Console.WriteLine("DtDeadReckonPosition: DR wrt body not implemented\n");
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Given a orientation and DRR at time = 0, predict its (conceptual) position.
        /// </summary>
        public static void deadReckonOrientation(double dt,
        DeadReckonTypes algorithm,
        Matrix3d old_b2w,
        Vector3f drr,
        double drrTheta,
        out Matrix3d new_b2w)
        {
            // Same as the instance deadReckonOrientation, with the algorithm passed in instead of
            // read from the property.
            if (isRotational(algorithm))
            {
                Matrix3d drKick;
                Matrix3d.CreateFromAxisAngle(drr, drrTheta * -dt, out drKick);
                new_b2w = old_b2w * drKick;
            }
            else
                new_b2w = old_b2w;
        }


        #region propertyaccessors
        /// <summary>
        /// These setters store state directly without marking any cache stale. A later query at an
        /// already cached time returns the old result until the matching time property is set to
        /// -1.
        /// </summary>
        public virtual Vector3d locationAtTimeOfValidity
        {
            get { return myLocationAtTimeOfValidity; }
            set { myLocationAtTimeOfValidity = value; }
        }
        public virtual Vector3f velocityAtTimeOfValidity
        {
            get { return myVelocityAtTimeOfValidity; }
            set { myVelocityAtTimeOfValidity = value; }
        }
        public virtual double timeOfLastLocationValidity
        {
            get { return myTimeOfLastLocationValidity; }
            set { myTimeOfLastLocationValidity = value; }
        }
        public virtual double timeOfLastOrientationValidity
        {
            get { return myTimeOfLastOrientationValidity; }
            set { myTimeOfLastOrientationValidity = value; }
        }
        public Matrix3d bodyToGeocAtTimeOfValidity
        {
            get { return myBodyToGeocAtTimeOfValidity; }
            set { myBodyToGeocAtTimeOfValidity = value; }
        }
        public TaitBryan orientationAtTimeOfValidity
        {
            get { return myOrientationAtTimeOfValidity; }
            set { myOrientationAtTimeOfValidity = value; }
        }
        public virtual Vector3d DRLoc
        {
            get { return myDRLoc; }
            set { myDRLoc = value; }
        }
        public virtual Vector3f DRVel
        {
            get { return myDRVel; }
            set { myDRVel = value; }
        }
        public virtual double DRPosTime
        {
            get { return myDRPosTime; }
            set { myDRPosTime = value; }
        }
        public Matrix3d DRBodyToGeoc
        {
            get { return myDRBodyToGeoc; }
            set { myDRBodyToGeoc = value; }
        }
        public virtual double DRBodyToGeocTime
        {
            get { return myDRBodyToGeocTime; }
            set { myDRBodyToGeocTime = value; }
        }
        public virtual TaitBryan DREuler
        {
            get { return myDREuler; }
            set { myDREuler = value; }
        }
        public virtual double DREulerTime
        {
            get { return myDREulerTime; }
            set { myDREulerTime = value; }
        }
        public virtual Vector3f accel
        {
            get { return myAccel; }
            set { myAccel = value; }
        }
        public virtual Vector3f rotVel
        {
            get { return myRotVel; }
            set { myRotVel = value; }
        }
        public virtual DeadReckonTypes algorithm
        {
            get { return myAlgorithm; }
            set { myAlgorithm = value; }
        }
        public virtual double DRRTheta
        {
            get { return myDRRTheta; }
            set { myDRRTheta = value; }
        }
        public virtual Vector3f DRRVec
        {
            get { return myDRRVec; }
            set { myDRRVec = value; }
        }
        #endregion propertyaccessors
    }
}
