/*
 * Simulates one aircraft flying a steady level turn in a local topographic frame and publishes its
 * state to an exercise connection each step. The constructor sets up the entity publisher, its
 * state repository and the fire and detonation handlers. init sets the starting motion, and then
 * simTick runs once per step. Each simTick first sends any detonation that is due, then moves the
 * aircraft and its turret and gun. It writes the world-frame state into the repository, ticks
 * emissions and ticks the publisher last. At most one munition is in flight, held in myFire; a
 * detonation within lethal reach stops the aircraft through reactToDamage.
 */
using System;
using lorsaRen;

namespace f18 {
    public class VehicleSim {
        // For handling detonation
        public delegate void DetonationCallback(DetonateMessage det);

        /// <summary>
        /// Static, so it is shared by every VehicleSim, and setLethalDetonationRange changes it for
        /// all of them. checkDetonation compares ground and free-air bursts against it: with 20.0,
        /// a burst 19.9 away is lethal and one exactly 20.0 away is not.
        /// </summary>
        protected static double theLethalDetonationRange = 20.0;
        /// <summary>
        /// Also static and shared. It is the number of seconds between fire and detonation:
        /// fireMunition schedules the detonation this far ahead, and detonateMunition divides by it
        /// for the reported munition velocity.
        /// </summary>
        protected static double theMunitionFlightTime = 3.0;

        private ExerciseConnection myExConn;
        public ExerciseConnection exConn {
            get { return myExConn; }
            set { myExConn = value; }
        }

        private EntityPublisher myEntityPub;
        public EntityPublisher entityPub {
            get { return myEntityPub; }
            set { myEntityPub = value; }
        }

        /// <summary>
        /// This is the repository belonging to myEntityPub, taken from its esr in the constructor;
        /// simTick writes the world state into it before ticking the publisher.
        /// </summary>
        private EntityStateRepository myESR;
        public EntityStateRepository ESR {
            get { return myESR; }
            set { myESR = value; }
        }

        /// <summary>
        /// Maps the local topographic frame of myPos, myVel and myAccel into world coordinates.
        /// </summary>
        private CoordinateTransform myCoordTrans;
        public CoordinateTransform coordTrans {
            get { return myCoordTrans; }
            set { myCoordTrans = value; }
        }

        private ReflectedEntityList myRel;
        public ReflectedEntityList Rel {
            get { return myRel; }
            set { myRel = value; }
        }

        private double mySpeed;
        public double speed {
            get { return mySpeed; }
            set { mySpeed = value; }
        }

        private double myTurnRadius;
        public double turnRadius {
            get { return myTurnRadius; }
            set { myTurnRadius = value; }
        }

        /// <summary>
        /// Heading change per second in radians, set by init to speed divided by turn radius; zero
        /// means straight flight.
        /// </summary>
        private double myTurnRate;
        public double turnRate {
            get { return myTurnRate; }
            set { myTurnRate = value; }
        }

        /// <summary>
        /// Size of the sideways acceleration, speed times turn rate; simTick rebuilds the accel
        /// vector from it each step.
        /// </summary>
        private double myScalarAccel;
        public double scalarAccel {
            get { return myScalarAccel; }
            set { myScalarAccel = value; }
        }

        private double myBeamTime;
        public double beamTime {
            get { return myBeamTime; }
            set { myBeamTime = value; }
        }

        private TaitBryan myEuler;
        public TaitBryan euler {
            get { return myEuler; }
            set { myEuler = value; }
        }

        /// <summary>
        /// Position in the local frame; it is converted to world coordinates only when copied into
        /// the repository.
        /// </summary>
        private Vector3d myPos;
        public Vector3d pos {
            get { return myPos; }
            set { myPos = value; }
        }

        private Vector3d myVel;
        public Vector3d vel {
            get { return myVel; }
            set { myVel = value; }
        }

        private Vector3d myAccel;
        public Vector3d accel {
            get { return myAccel; }
            set { myAccel = value; }
        }

        private Vector3d myRotRate;
        public Vector3d rotRate {
            get { return myRotRate; }
            set { myRotRate = value; }
        }

        /// <summary>
        /// Turret and gun angles and rates are kept in degrees and converted to radians only when
        /// written to the articulated parts.
        /// </summary>
        private float myTurretAz;
        public float turretAz {
            get { return myTurretAz; }
            set { myTurretAz = value; }
        }

        private float myTurretAzRate;
        public float turretAzRate {
            get { return myTurretAzRate; }
            set { myTurretAzRate = value; }
        }

        private float myGunElev;
        public float gunElev {
            get { return myGunElev; }
            set { myGunElev = value; }
        }

        private float myGunElevRate;
        public float gunElevRate {
            get { return myGunElevRate; }
            set { myGunElevRate = value; }
        }

        /// <summary>
        /// The munition in flight, or null. While it is non-null further fire is ignored, until
        /// detonateMunition clears it.
        /// </summary>
        private FireMessage myFire;
        public FireMessage fire {
            get { return myFire; }
            set { myFire = value; }
        }
        
        /// <summary>
        /// Simulation time after which munitionTick sends the detonation for myFire.
        /// </summary>
        private double myDetonateTime;
        public double detonateTime {
            get { return myDetonateTime; }
            set { myDetonateTime = value; }
        }

        /// <summary>
        /// Stays -1 until reactToDamage stores the simulation time of destruction; Main measures
        /// its stop delay from this value.
        /// </summary>
        private double myTimeDestroyed;
        public double timeDestroyed {
            get { return myTimeDestroyed; }
            set { myTimeDestroyed = value; }
        }

        private bool myIsDestroyed;
        public bool isDestroyed {
            get { return myIsDestroyed; }
            set { myIsDestroyed = value; }
        }

        private bool myHaveArtParts;
        public bool haveArtParts {
            get { return myHaveArtParts; }
            set { myHaveArtParts = value; }
        }

        /// <summary>
        /// True exactly while myEmitterPub and myBeamPub exist; enableEmissions and
        /// disableEmissions change the flag and the publishers together.
        /// </summary>
        private bool myEmissionsEnabled;
        public bool emissionsEnabled {
            get { return myEmissionsEnabled; }
            set { myEmissionsEnabled = value; }
        }

        private EmitterPublisher myEmitterPub;
        private BeamPublisher myBeamPub;

        /// <summary>
        /// Kept so Dispose can unregister the same delegate objects that the constructor
        /// registered.
        /// </summary>
        protected MessageDelegate fireDelegate;
        protected MessageDelegate detonateDelegate;
        protected bool disposed = false;

        /// <summary>
        /// refLat and refLon must already be in radians, because they go straight into the
        /// coordinate transform. The repository gets the type, a guise equal to the type, the
        /// markings, a friendly force, the dead reckoning algorithm cast from alg, and the id.
        /// </summary>
        public VehicleSim(double refLat, double refLon, ExerciseConnection conn, ReflectedEntityList rel, string id,
                          EntityType type, string name, string markings, int alg, bool haveArtParts) {
            myExConn = conn;
            myEntityPub = new EntityPublisher(myExConn);
            myESR = myEntityPub.esr;
            myESR.type = type;
            myESR.guise = type;
            myESR.markingText = markings;
            myESR.forceType = ForceType.FRIENDLY;
            myESR.algorithm = (DeadReckonTypes)alg;
            myESR.id = id;

            // Inverting the geocentric-to-topographic transform gives the
            // topographic-to-geocentric mapping that simTick needs to publish local state as world
            // coordinates.
            myCoordTrans = CoordinateTransform.inverse(CoordinateTransform.geocToTopoTransform(refLat, refLon));
            myRel = rel;
            myFire = null;
            myDetonateTime = 0.0;
            myTimeDestroyed = -1.0;
            myIsDestroyed = false;

            myEmissionsEnabled = false;

            myHaveArtParts = haveArtParts;

            // The handlers are registered only after every field they read is set, so a message
            // arriving straight away finds the object ready.
            fireDelegate = new MessageDelegate(processFireMessage);
            myExConn.addMessageHandler(FireMessage.theName, fireDelegate, "");
            detonateDelegate = new MessageDelegate(processDetonationMessage);
            myExConn.addMessageHandler(DetonateMessage.theName, detonateDelegate, "");

            System.Console.WriteLine("EntityType: " + type);
            System.Console.WriteLine("EntityId: " + id);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing, so Main's call after the loop is
        /// harmless once the quit key has already disposed the vehicle.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// disposing is not consulted. The publisher is disposed and both handlers are removed, so
        /// the connection stops calling into this object.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                myEntityPub.Dispose();
                myExConn.removeMessageHandler(FireMessage.theName, fireDelegate, "");
                myExConn.removeMessageHandler(DetonateMessage.theName, detonateDelegate, "");
                disposed = true;
            }
        }

        /// <summary>
        /// Call once after construction and before the first simTick. Heading, pitch and roll
        /// arrive in degrees and are stored in radians. The velocity and acceleration built here
        /// have no vertical part, and initTRad of zero gives straight flight.
        /// </summary>
        public void init(
            Vector3d initPos,
            double initSpeed,
            double initHeading,
            double initTRad,
            double initPitch,
            bool autoRoll,
            double initRoll) {
            myPos = initPos;
            mySpeed = initSpeed;
            myTurnRadius = initTRad;
            // Example: initSpeed 100 and initTRad 1000 give a turn rate of 0.1 rad/s.
            myTurnRate = (initTRad != 0.0) ? initSpeed / initTRad : 0.0; // rough approximation
            // With autoRoll the bank is atan(5 times the turn rate). For example, 0.1 rad/s gives
            // atan(0.5), about 0.46 rad, and a zero turn rate gives no bank.
            double roll = autoRoll ? Math.Atan(5.0 * myTurnRate) : MathHelper.DegreesToRadians(initRoll);
            myEuler = new TaitBryan(
                MathHelper.DegreesToRadians(initHeading),
                MathHelper.DegreesToRadians(initPitch),
                roll);

            double cosPsi = Math.Cos(myEuler.psi);
            double sinPsi = Math.Sin(myEuler.psi);
            double cosPhi = Math.Cos(myEuler.phi);
            double sinPhi = Math.Sin(myEuler.phi);
            // Velocity points along the heading in the local x-y plane with no climb; heading 0
            // points along +x.
            myVel = new Vector3d(cosPsi * mySpeed, sinPsi * mySpeed, 0.0);

            myScalarAccel = mySpeed * myTurnRate;
            // Acceleration is perpendicular to velocity, 90 degrees ahead of the heading, so with
            // a positive turn rate it points into the turn. Speed 100 at 0.1 rad/s gives a
            // magnitude of 10.
            myAccel = new Vector3d(-myScalarAccel * sinPsi, myScalarAccel * cosPsi, 0.0);

            // Maintain the roll against acceleration into the turn.
            myRotRate = new Vector3d(0.0, sinPhi * myTurnRate, cosPhi * myTurnRate);

            myTurretAz = 0.0F;
            myTurretAzRate = 0.0F;
            myGunElev = 0.0F;
            // Records the turret's id as the part the gun is attached to, so the gun is tied to
            // the turret.
            if (myHaveArtParts) {
                ArtPart turret = myESR.getArticulatedPart(ArtPartType.PrimaryTurret1);
                ArtPart gun = myESR.getArticulatedPart(ArtPartType.PrimaryGun1);
                gun.myAttachedTo = turret.myId;
            }
        }

        /// <summary>
        /// Advances the state by dt seconds. The due-detonation check comes first against the
        /// current clock, then the motion is integrated. The publisher is ticked last, so it sees
        /// this step's values.
        /// </summary>
        public void simTick(double dt) {
            munitionTick(); // check for munition out flight time completion and emission of a detonation message.

            // Heading advances by turnRate times dt and is wrapped by 2π, so it does not grow
            // without bound over many turns.
            double newHeading = MathHelper.ModPerZero(myEuler.psi + myTurnRate * dt, 2.0 * Math.PI);
            myEuler.psi = newHeading;

            for (int i = 0; i<3; ++i) {
                // Within each axis, position must be updated before velocity because it uses the
                // old velocity. Example with dt 0.05, vel (100,0,0) and accel (0,10,0): x gains 5,
                // y gains 0.0125, and vel y becomes 0.5.
                myPos[i] = myPos[i] + (myVel[i] + 0.5 * myAccel[i] * dt) * dt; // equation of constant acceleration
                myVel[i] = myVel[i] + myAccel[i] * dt; // kinematic equation
            }

            // The integration above used last step's acceleration. It is now turned to the new
            // heading for the next step, keeping its size at scalarAccel.
            myAccel[0] = -myScalarAccel * Math.Sin(newHeading);
            myAccel[1] = myScalarAccel * Math.Cos(newHeading);
            myAccel[2] = 0.0; //no vertical maneuvers

            // moveArtParts works in degrees, while the articulated part parameters are given
            // radians.
            if (myHaveArtParts) {
                moveArtParts(dt); // updates turret azimuth and gun elevation values
                myESR.getArticulatedPart(ArtPartType.PrimaryTurret1).setParameter(
                    ParameterTypes.AZIMUTH,
                    MathHelper.DegreesToRadians(myTurretAz));
                myESR.getArticulatedPart(ArtPartType.PrimaryTurret1).setParameter(
                    ParameterTypes.AZIMUTHRATE,
                    MathHelper.DegreesToRadians(myTurretAzRate));
                myESR.getArticulatedPart(ArtPartType.PrimaryGun1).setParameter(
                    ParameterTypes.ELEVATION,
                    MathHelper.DegreesToRadians(myGunElev));
            }

            // Only the repository receives world coordinates; myPos, myVel and myAccel stay in the
            // local frame. Velocity and acceleration are narrowed to float here.
            myESR.worldPosition = myCoordTrans.coordTrans(myPos);
            Vector3d tempV = myCoordTrans.vecTrans(myVel);
            myESR.worldVelocity = new Vector3f((float)tempV.X, (float)tempV.Y, (float)tempV.Z);
            Vector3d tempA = myCoordTrans.vecTrans(myAccel);
            myESR.worldAcceleration = new Vector3f((float)tempA.X, (float)tempA.Y, (float)tempA.Z);
            myESR.worldOrientation = myCoordTrans.eulerTrans(myEuler);

            // coordinate transform doesn't rotate our angular rates so instead we'll compute them directly from what we know:
            myESR.rotationalVelocity = new Vector3f(
                (float)myRotRate.X,
                (float)myRotRate.Y,
                (float)myRotRate.Z);

            // The emitter and beam publishers are ticked only while emissions are enabled.
            emissionsTick(dt);

            myEntityPub.tick(dt);
        }

        /// <summary>
        /// Both rates are zero during the first 2 seconds of simulation time. After that the turret
        /// turns at 9 degrees per second and the gun rises at 5, so with dt 0.05 that is 0.45 and
        /// 0.25 degrees per step.
        /// </summary>
        public void moveArtParts(double dt) {
            double simTime = myExConn.clock.simTime;
            // Seconds until gunElev moves too.
            if (simTime >= 2.0) {
                myGunElevRate = 5.0F; // degrees per second
            } else {
                myGunElevRate = 0.0F;
            }
            // Seconds until turret turns
            if (simTime >= 2.0) {
                myTurretAzRate = 9.0F; // degrees per second
            } else {
                myTurretAzRate = 0.0F;
            }
            myTurretAz = myTurretAz + myTurretAzRate * (float)(dt);
            myGunElev = myGunElev + myGunElevRate * (float)(dt);
        }

        /// <summary>
        /// Returns 1 if the detonation destroys this aircraft, otherwise 0. Entity impacts count
        /// only when their target id is this entity's id. Ground and free-air bursts count when
        /// within theLethalDetonationRange: with the default 20, a burst 15 away is lethal. Any
        /// other result type returns 0.
        /// </summary>
        public int checkDetonation(DetonateMessage det) {
            switch (det.result) {
                case DetonateMessage.ResultType.ENTITYIMPACT:
                case DetonateMessage.ResultType.ENTITYPROXIMATE: {
                    if (myEntityPub.esr.id == det.targetId) {
                        System.Console.WriteLine("Direct hit! Going down!\n");
                        return 1;
                    }
                    break;
                }
                case DetonateMessage.ResultType.GROUNDIMPACT:
                case DetonateMessage.ResultType.GROUNDPROXIMATE:
                case DetonateMessage.ResultType.DETONATION: {
                    // Both positions are world coordinates; this aircraft's side is the one
                    // written by the last simTick.
                    double dist = (det.worldPosition - myESR.worldPosition).Length;
                    if (dist < theLethalDetonationRange) {
                        System.Console.WriteLine("Indirect hit only " + dist + " m away! Going down!\n");
                        return 1;
                    }
                    break;
                }
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Marks the published state destroyed with smoke and flames and zeroes every motion term,
        /// so later simTicks hold the aircraft in place. A later lethal detonation calls this again
        /// and moves timeDestroyed forward, which delays Main's stop.
        /// </summary>
        public void reactToDamage() {
            myEntityPub.esr.damageState = DamageState.DESTROYED;
            myEntityPub.esr.smoke = Smoke.PLUME;
            myEntityPub.esr.flaming = Flaming.ON;
            myVel = Vector3d.Zero;
            myAccel = Vector3d.Zero;
            myRotRate = Vector3d.Zero;
            myTurnRate = 0.0;
            myScalarAccel = 0.0;
            mySpeed = 0.0;
            myIsDestroyed = true;
            myTimeDestroyed = myExConn.clock.simTime;
        }

        /// <summary>
        /// Returns the reflected entity nearest to geocPos, skipping the one whose id is myObjId;
        /// returns null if no other entity is known. Squared distances give the same order without
        /// a square root. The closest == null test accepts the first candidate even though dist
        /// starts at 0.
        /// </summary>
        private static ReflectedEntity nearestEntity(String myObjId, Vector3d geocPos, ReflectedEntityList rel) {
            ReflectedEntity closest = null;
            double dist = 0.0;
            foreach (ReflectedEntity entity in rel.entities) {
                if (entity.esr.id == myObjId) {
                    continue;
                }
                double tempDist = (entity.esr.worldPosition - geocPos).LengthSquared;
                if (tempDist < dist || closest == null) {
                    closest = entity;
                    dist = tempDist;
                }
            }
            return closest;
        }

        public void fireMunition() {
            // If no other entity is known, other is null and nothing is fired.
            ReflectedEntity other = nearestEntity(myEntityPub.esr.id, myEntityPub.esr.worldPosition, myRel);
            if (other != null) {
                fireMunition(other.esr.id);
            }
        }

        /// <summary>
        /// Ignored while a munition is in flight. The shot leaves from the aircraft's current world
        /// position and velocity, and detonation is scheduled theMunitionFlightTime seconds ahead:
        /// fired at time 10 with the default 3, it detonates on the first step after 13.
        /// </summary>
        public void fireMunition(String objDesg) {
            if (myFire != null) {
                return;
            }
            myFire = new FireMessage();
            myFire.firingId = myEntityPub.esr.id;
            myFire.targetId = objDesg;
            myFire.munitionType = new EntityType(2, 1, 225, 1, 1, 0, 0);
            myFire.range = 1000.0;
            myFire.fuzeType = FireMessage.FuzeType.OTHER;
            myFire.quantity = 1;
            myFire.rate = 0;
            myFire.warheadType = FireMessage.WarheadType.OTHER;

            // The event id is copied into the detonation, so the two messages carry the same id.
            myFire.eventId = exConn.nextEventId();
            myFire.worldPosition = ESR.worldPosition;
            myFire.velocity = ESR.worldVelocity;

            myExConn.sendMessage(myFire);
            Console.WriteLine("Sending fire interaction\n");

            myDetonateTime = myExConn.clock.simTime + theMunitionFlightTime;
        }

        /// <summary>
        /// Does nothing when no munition is in flight. The detonation copies ids, fuze, quantity,
        /// rate and event id from myFire. Clearing myFire before sending allows the next shot.
        /// </summary>
        public void detonateMunition() {
            if (myFire == null) {
                return;
            }

            DetonateMessage det = new DetonateMessage();
            det.firingId = myEntityPub.esr.id;
            det.targetId = myFire.targetId;
            det.fuzeType = (DetonateMessage.FuzeType)myFire.fuzeType;
            det.quantity = myFire.quantity;
            det.rate = myFire.rate;
            det.eventId = myFire.eventId;

            EntityType type = new EntityType(2, 1, 225, 1, 1, 3, 0);
            det.munitionType = type;
            det.velocity = Vector3f.Zero;
            det.entityLocation = Vector3f.Zero;

            // The target is looked up when the detonation is built, so its position at that moment
            // is used, not its position at fire. If it has left the list, a free-air detonation is
            // sent instead of an entity impact.
            ReflectedEntity otherE = myRel.findEntity(myFire.targetId);

            if (otherE != null) {
                Vector3d diff = myFire.worldPosition - otherE.esr.worldPosition;
                Vector3f avgV;
                avgV.X = (float)(diff.X / theMunitionFlightTime);
                avgV.Y = (float)(diff.Y / theMunitionFlightTime);
                avgV.Z = (float)(diff.Z / theMunitionFlightTime);
                det.velocity = avgV;
                det.worldPosition = otherE.esr.worldPosition;
                det.result = DetonateMessage.ResultType.ENTITYIMPACT;
            } else {
                det.velocity = new Vector3f(0.0f, 0.0f, (float)(1000.0 / theMunitionFlightTime));
                det.worldPosition = new Vector3d(myPos.X, myPos.Y, myPos.Z + 1000.0);
                det.result = DetonateMessage.ResultType.DETONATION;
            }

            myFire = null;
            myExConn.sendMessage(det);
        }

        public void munitionTick() {
            // The comparison is strictly greater, so a munition due at 13.0 detonates only on a
            // step whose clock is past 13.0.
            if (myFire != null && myExConn.clock.simTime > myDetonateTime) {
                detonateMunition();
            }
        }

        private void emissionsTick(double dt) {
            if (myEmissionsEnabled) {
                myEmitterPub.tick(dt);
                myBeamPub.tick(dt);
            }
        }

        /// <summary>
        /// Switches emissions on or off; the publishers are created or disposed in the two helpers
        /// below.
        /// </summary>
        public void toggleEmissions() {
            if (myEmissionsEnabled) {
                disableEmissions();
            } else {
                enableEmissions();
            }
        }

        /// <summary>
        /// The guard stops a second enable from replacing live publishers. The beam is linked to
        /// the emitter through emitterIdNumber 1, and both are linked to this aircraft through its
        /// id.
        /// </summary>
        private void enableEmissions() {
            if (!myEmissionsEnabled) {
                System.Console.WriteLine("Emissions enabled.");
                myEmissionsEnabled = true;

                // Create emitter
                myEmitterPub = new EmitterPublisher(myExConn);
                myEmitterPub.esr.emitterIdNumber = 1;
                myEmitterPub.esr.hostGlobalIdentifier = myESR.id;
                myEmitterPub.esr.hostEntityIdentifier = myESR.id;
                // Mount emitter up near the nose (which is roughly on the x-axis).
                myEmitterPub.esr.relativePosition = new Vector3f(6.4f, 0.0f, 0.0f);
                myEmitterPub.esr.emitterName = 0;
                myEmitterPub.esr.emitterFunction = 5;
                // The event id is built by getNextEventId from the connection's counter and this
                // entity's identifier.
                myEmitterPub.esr.eventId = getNextEventId();

                // Create beam
                myBeamPub = new BeamPublisher(myExConn);
                myBeamPub.bsr.beamIdNumber = 1;
                myBeamPub.bsr.emitterIdNumber = myEmitterPub.esr.emitterIdNumber;
                myBeamPub.bsr.hostGlobalIdentifier = myESR.id;
                myBeamPub.bsr.beamFunction = 0;
                myBeamPub.bsr.frequency = 5.0f;
                myBeamPub.bsr.frequencyRange = 5000.0f;
                myBeamPub.bsr.ERP = 70.0f;
                myBeamPub.bsr.azimuthCenter = 0.0f;
                myBeamPub.bsr.elevationCenter = 0.349066f;
                myBeamPub.bsr.azimuthSweep = 0.0523599f;
                myBeamPub.bsr.elevationSweep = 0.523599f;
            }
        }

        /// <summary>
        /// Clears the flag, then disposes and drops both publishers; emissionsTick checks the flag,
        /// so it never reaches the nulls.
        /// </summary>
        private void disableEmissions() {
            if (myEmissionsEnabled) {
                System.Console.WriteLine("Emissions disabled.");
                myEmissionsEnabled = false;
                myBeamPub.Dispose();
                myBeamPub = null;
                myEmitterPub.Dispose();
                myEmitterPub = null;
            }
        }

        /// <summary>
        /// Only logs the fire; any damage is decided when the matching detonation arrives.
        /// </summary>
        internal void processFireMessage(Message m) {
            FireMessage fire = m as FireMessage;

            Console.WriteLine("Fire Message received from entity " + fire.firingId + " targeting entity " + fire.targetId + ".");
        }

        /// <summary>
        /// Runs for each detonation delivered by the connection; a lethal one calls reactToDamage.
        /// </summary>
        public void processDetonationMessage(Message m) {
            DetonateMessage det = m as DetonateMessage;

            Console.WriteLine("Received Detonation!\n");

            // Check if this entity should get an update from the detonate message:
            if (checkDetonation(det) != 0) reactToDamage(); // if detonation occurred near enough
        }

        /// <summary>
        /// Example: a counter value of 7 followed by the identifier text gives "7" with that text
        /// appended.
        /// </summary>
        private String getNextEventId() {
            return myExConn.nextEventId().ToString() + myESR.entityIdentifier;
        }

        /// <summary>
        /// Writes the static field, so every VehicleSim uses the new range from then on.
        /// </summary>
        public void setLethalDetonationRange(double range) {
            theLethalDetonationRange = range;
        }

        /// <summary>
        /// Also static: it changes the flight time for munitions fired afterwards by any
        /// VehicleSim.
        /// </summary>
        public void setMunitionFlightTime(double time) {
            theMunitionFlightTime = time;
        }
    }
}
