/*
 * These tests drive the f18 aircraft simulation directly through its f18Init and VehicleSim
 * classes over DIS exercise connections on local ports, with a second connection on the same port
 * watching what the aircraft publishes. vehicle builds a simulator from default settings, and tick
 * advances time in fixed 0.05 s steps. The tests cover settings read from the command line and a
 * config file, the turn flown from the reference point, firing and detonation against another
 * entity, emitter and beam toggling, and destruction by a detonation. Each test opens its own port
 * number.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using lorsaRen;
using Xunit;

namespace Tests
{
    // f18 stops at its licence check; these begin behind it, through its own classes
    public class F18Tests
    {
        /// <summary>
        /// Reference point in degrees that the reflected aircraft position is compared against, to
        /// two decimal places.
        /// </summary>
        static readonly double refLat = 35.69976, refLon = -121.326577;

        /// <summary>
        /// Builds the simulator from an f18Init with no arguments, so every setting is a default;
        /// the reference point is converted to radians, and the entity id is fixed at "1:2:1",
        /// which the tests look up and expect in fire messages; rel is the list the simulator reads
        /// other entities from.
        /// </summary>
        static f18.VehicleSim vehicle(ExerciseConnection conn, ReflectedEntityList rel)
        {
            var init = new f18.f18Init(new string[0], "f18");
            var sim = new f18.VehicleSim(MathHelper.DegreesToRadians(init.refLatitude), MathHelper.DegreesToRadians(init.refLongitude),
                                         conn, rel, "1:2:1", new EntityType(init.entityTypeString), init.name, init.markings,
                                         init.deadReckonAlgorithm, init.haveArtParts);
            // Places the vehicle with the initial position, speed, heading, turn radius, pitch and
            // roll from the same init object before any simTick runs.
            sim.init(init.initialPosition, init.initialSpeed, init.initialHeading, init.initialTurnRadius,
                     init.initialPitch, init.autoRoll, init.initialRoll);
            return sim;
        }

        /// <summary>
        /// Each step moves the connection clock's sim time first, then drains pending messages,
        /// then steps the vehicle, so incoming messages are handled before the step that sees them;
        /// 20 steps are 1 s of sim time.
        /// </summary>
        static void tick(ExerciseConnection conn, f18.VehicleSim sim, int count)
        {
            for (int i = 0; i < count; i++)
            {
                conn.clock.setSimTime(conn.clock.simTime + 0.05);
                conn.drainInput(-1.0);
                sim.simTick(0.05);
            }
        }

        [Fact]
        public void InitTakesEntityTypeAndMarkingsFromTheCommandLine()
        {
            // -T sets the entity type string and --f18Markings sets the markings.
            var init = new f18.f18Init(new[] { "-T", "1:2:225:1:3:0:0", "--f18Markings", "TEST-F18" }, "f18");
            Assert.Equal("1:2:225:1:3:0:0", init.entityTypeString);
            Assert.Equal("TEST-F18", init.markings);

            // a config file named on the command line is read; the command line still wins
            string file = Path.Combine(Path.GetTempPath(), "f18-test-config.xml");
            // The file sets markings, a different entity type and autoRoll 0; the assertions
            // expect the file's markings, the command line's -T type, and autoRoll read as false.
            File.WriteAllText(file, "<VR-Link-F18><settings><f18Markings>FILE-F18</f18Markings>" +
                "<entityTypeStr>1:2:225:1:1:0:0</entityTypeStr><autoRoll>0</autoRoll><disConnection /></settings></VR-Link-F18>");
            init = new f18.f18Init(new[] { "-c", file, "-T", "1:2:225:1:3:0:0" }, "f18");
            Assert.Equal("FILE-F18", init.markings);
            Assert.Equal("1:2:225:1:3:0:0", init.entityTypeString);
            Assert.False(init.autoRoll);
        }

        [Fact]
        public void AircraftFliesItsTurnAtTheReferencePoint()
        {
            // Same port for both: conn publishes the aircraft and watcher reflects it.
            using var conn = VrLinkTests.connect(39301);
            using var watcher = VrLinkTests.connect(39301);
            var seen = new ReflectedEntityList(watcher);
            var sim = vehicle(conn, new ReflectedEntityList(conn));

            // A single step publishes the first entity state; drainUntil then waits up to 5 s for
            // it to arrive.
            tick(conn, sim, 1);
            Assert.True(VrLinkTests.drainUntil(watcher, () => seen.entities.Any()));
            var ent = seen.findEntity("1:2:1");
            Assert.Equal("DEMO-VRL-F18", ent.esr.markingText);
            var geo = new GeodeticCoord();
            geo.setFromGeocentric(ent.esr.worldPosition);
            Assert.Equal(refLat, geo.lat * 180 / Math.PI, 2);
            Assert.Equal(refLon, geo.lon * 180 / Math.PI, 2);
            // The default aircraft is expected at 1230 m altitude, moving at 40 m/s, with markings
            // DEMO-VRL-F18.
            Assert.Equal(1230.0, geo.alt, 0);
            Assert.Equal(40.0, ent.esr.worldVelocity.Length, 2);

            // the heading turns at speed / radius
            double heading = sim.euler.psi;
            tick(conn, sim, 20);
            // Turn rate is speed over radius: 40 / -250 = -0.16 rad/s, and 20 steps of 0.05 s are
            // 1 s, so heading drops 0.16 rad; ModPerZero wraps into [0, 2π), e.g. a start of 0
            // gives about 6.1232.
            Assert.Equal(MathHelper.ModPerZero(heading + 20 * 0.05 * 40.0 / -250.0, 2 * Math.PI), sim.euler.psi, 6);
        }

        [Fact]
        public void FiresAtTheNearestEntityAndDetonatesAfterTheFlightTime()
        {
            using var conn = VrLinkTests.connect(39302);
            using var other = VrLinkTests.connect(39302);
            var sim = vehicle(conn, new ReflectedEntityList(conn));
            var target = new EntityPublisher(other);
            target.esr.id = "1:3:1";
            // The target sits at the reference point at altitude 0, below the aircraft.
            target.esr.worldPosition = new GeodeticCoord(MathHelper.DegreesToRadians(refLat), MathHelper.DegreesToRadians(refLon), 0).getGeocentric();
            FireMessage fire = null;
            DetonateMessage det = null;
            other.addMessageHandler(FireMessage.theName, m => fire = (FireMessage)m);
            other.addMessageHandler(DetonateMessage.theName, m => det = (DetonateMessage)m);
            // One publish of the target, then firing waits until the simulator's own list holds
            // it, since the fire message's targetId must be 1:3:1.
            target.tick(0.05);
            Assert.True(VrLinkTests.drainUntil(conn, () => sim.Rel.entities.Any()));

            sim.fireMunition();
            Assert.True(VrLinkTests.drainUntil(other, () => fire != null));
            Assert.Equal("1:2:1", fire.firingId);
            Assert.Equal("1:3:1", fire.targetId);

            // 70 steps advance 3.5 s of sim time, within which the detonation is expected on the
            // target with an entity-impact result.
            tick(conn, sim, 70);
            Assert.True(VrLinkTests.drainUntil(other, () => det != null));
            Assert.Equal("1:3:1", det.targetId);
            Assert.Equal(DetonateMessage.ResultType.ENTITYIMPACT, det.result);
        }

        [Fact]
        public void EmissionsArePublishedAndRemovedWhenToggled()
        {
            using var conn = VrLinkTests.connect(39303);
            using var watcher = VrLinkTests.connect(39303);
            var emitters = new ReflectedEmitterList(watcher);
            var beams = new ReflectedBeamList(watcher);
            // The f18.f18 class is created through reflection with its non-public constructor, and
            // its non-public init is invoked with the watcher connection; the console lines
            // asserted below are what it prints for emitter and beam discovery and removal.
            object callbacks = Activator.CreateInstance(typeof(f18.VehicleSim).Assembly.GetType("f18.f18", true), true);
            callbacks.GetType().GetMethod("init", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(callbacks, new object[] { watcher });
            var sim = vehicle(conn, new ReflectedEntityList(conn));

            var output = new StringWriter();
            TextWriter stdout = Console.Out;
            // Console output is captured here; finally restores the original writer even when an
            // assertion fails.
            Console.SetOut(output);
            try
            {
                // The first toggle enables emissions, and one step publishes emitter 1 and beam 1
                // on entity 1:2:1 with ERP 70; the second toggle removes both without any further
                // step.
                sim.toggleEmissions();
                tick(conn, sim, 1);
                Assert.True(VrLinkTests.drainUntil(watcher, () => emitters.findEmitter("1:2:1", 1) != null && beams.findBeam("1:2:1", 1, 1) != null));
                Assert.Equal(70.0f, beams.findBeam("1:2:1", 1, 1).bsr.ERP);
                sim.toggleEmissions();
                Assert.True(VrLinkTests.drainUntil(watcher, () => !emitters.emitters.Any() && !beams.beams.Any()));
            }
            finally
            {
                Console.SetOut(stdout);
            }
            string text = output.ToString();
            Assert.Contains("Emissions enabled.", text);
            Assert.Contains("New emitter received: EmitterDiscoveryMessage entity id: 1:2:1.", text);
            Assert.Contains("New beam received: BeamDiscoveryMessage entity id: 1:2:1.", text);
            Assert.Contains("Emitter removed received: EmitterRemovedMessage entity id: 1:2:1.", text);
            Assert.Contains("Beam removed received: BeamRemovedMessage entity id: 1:2:1.", text);
        }

        [Fact]
        public void DetonationOnTheAircraftDestroysIt()
        {
            using var conn = VrLinkTests.connect(39304);
            using var other = VrLinkTests.connect(39304);
            var sim = vehicle(conn, new ReflectedEntityList(conn));
            // A detonation whose targetId is the aircraft's id; draining conn delivers it to the
            // simulator.
            other.sendMessage(new DetonateMessage { firingId = "1:3:1", targetId = "1:2:1", result = DetonateMessage.ResultType.ENTITYIMPACT });

            Assert.True(VrLinkTests.drainUntil(conn, () => sim.isDestroyed));
            Assert.Equal(DamageState.DESTROYED, sim.ESR.damageState);
            Assert.Equal(0.0, sim.speed);
            // Five further steps must leave velocity at zero.
            tick(conn, sim, 5);
            Assert.Equal(0.0, sim.vel.Length);
        }
    }
}
