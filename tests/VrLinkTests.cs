/*
 * Shared helpers open DIS connections and drain them until a condition holds; the other test
 * classes use both. The tests publish an entity, a transmitter and an emitter on one connection
 * and check that a second connection on the same port reflects and then removes them. Further
 * tests check dead reckoning and smoothing by worked numbers, and round trips between geodetic,
 * geocentric and topographic coordinates.
 */
using System;
using System.Linq;
using lorsaRen;
using Xunit;

namespace Tests
{
    public class VrLinkTests
    {
        /// <summary>
        /// A DIS connection on the given port; the tests open two on one port, one to publish and
        /// one to reflect.
        /// </summary>
        public static ExerciseConnection connect(int port)
        {
            return new ExerciseConnection(new DisExerciseConnectionInitializer { port = port });
        }

        // drains the connection until the condition holds (or the time passes)
        public static bool drainUntil(ExerciseConnection conn, Func<bool> condition, double seconds = 5)
        {
            // Wall-clock deadline; each pass drains for up to 0.02 s, and the condition is checked
            // once more at the end, so timing out returns false instead of throwing.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
                conn.drainInput(0.02);
            return condition();
        }

        [Fact]
        public void PublishedEntityIsReflectedAndRemoved()
        {
            using var pubConn = connect(39101);
            using var subConn = connect(39101);
            var list = new ReflectedEntityList(subConn);
            var pub = new EntityPublisher(pubConn);
            pub.esr.id = "1:2:3";
            pub.esr.entityIdentifier = "1:2:3";
            pub.esr.type = new EntityType("1:2:225:1:9:0:0");
            pub.esr.markingText = "VR-Link";
            pub.esr.worldPosition = new Vector3d(-2707000.5, -4353000.25, 3700000.0);
            // Exactly one propulsion system and one nozzle system are published.
            pub.esr.propulsionSystemsData.Add(new EntityStateMessage.PStruct { myEngineRMP = 1000f });
            pub.esr.vectoringNozzleSystemsData.Add(new EntityStateMessage.VNStruct { myVerticalDeflectionAngle = 5f });
            pub.tick(0.05);

            Assert.True(drainUntil(subConn, () => list.entities.Any()));
            var ent = list.findEntity("1:2:3");
            Assert.Equal("1:2:225:1:9:0:0", ent.esr.type.ToString());
            Assert.Equal("VR-Link", ent.esr.markingText);
            Assert.Equal("1:2:3", ent.esr.entityIdentifier);
            Assert.Equal(-2707000.5, ent.esr.worldPosition.X, 3);
            Assert.Equal(3700000.0, ent.esr.worldPosition.Z, 3);

            // changed engine and nozzle readings update the one system of each
            pub.esr.propulsionSystemsData[0].myEngineRMP = 2000f;
            pub.esr.vectoringNozzleSystemsData[0].myVerticalDeflectionAngle = 10f;
            pub.tick(0.05);
            Assert.True(drainUntil(subConn, () => ent.esr.propulsionSystemsData.Any(p => p.myEngineRMP == 2000f)));
            // Single checks that the update replaced the one system's reading rather than adding a
            // second.
            Assert.Single(ent.esr.propulsionSystemsData);
            Assert.Equal(10f, Assert.Single(ent.esr.vectoringNozzleSystemsData).myVerticalDeflectionAngle);

            // a handler for a universal class is removed again
            int updates = 0;
            MessageDelegate onTank = m => updates++;
            Message tank = new UniversalHlaObjStateMessage { objClass = "Tank" };
            // The handler is registered only for objClass "Tank", and dispatchMessage delivers
            // locally without the network; after removal the second dispatch doesn't reach it, so
            // updates stays 1.
            subConn.addMessageHandler(UniversalHlaObjStateMessage.theName, onTank, "Tank");
            subConn.dispatchMessage(ref tank);
            subConn.removeMessageHandler(UniversalHlaObjStateMessage.theName, onTank, "Tank");
            subConn.dispatchMessage(ref tank);
            Assert.Equal(1, updates);

            // Dispose sends the removal that empties the subscriber's list.
            pub.Dispose();
            Assert.True(drainUntil(subConn, () => !list.entities.Any()));
        }

        [Fact]
        public void PublishedTransmitterIsReflectedAndRemoved()
        {
            using var pubConn = connect(39102);
            using var subConn = connect(39102);
            var list = new ReflectedTransmitterList(subConn);
            var pub = new transmitterPublisher(pubConn);
            pub.tsr.hostGlobalIdentifier = "1:2:3";
            pub.tsr.radioId = 4;
            pub.tsr.power = 12.5f;
            pub.tick(0.05);

            Assert.True(drainUntil(subConn, () => list.transmitters.Any()));
            // Transmitters are found by host id plus radio id.
            Assert.Equal(12.5f, list.findTransmitter("1:2:3", 4).esr.power);

            pub.Dispose();
            Assert.True(drainUntil(subConn, () => !list.transmitters.Any()));
        }

        [Fact]
        public void PublishedEmitterIsReflectedAndRemoved()
        {
            using var pubConn = connect(39103);
            using var subConn = connect(39103);
            var list = new ReflectedEmitterList(subConn);
            var pub = new EmitterPublisher(pubConn);
            pub.esr.hostGlobalIdentifier = "1:2:3";
            pub.esr.emitterIdNumber = 1;
            pub.esr.emitterName = 42;
            pub.tick(0.05);

            Assert.True(drainUntil(subConn, () => list.emitters.Any()));
            Assert.Equal(42, list.findEmitter("1:2:3", 1).esr.emitterName);

            pub.Dispose();
            Assert.True(drainUntil(subConn, () => !list.emitters.Any()));
        }

        [Fact]
        public void DeadReckonerExtrapolatesPositionAndOrientation()
        {
            var dr = new DeadReckoner();
            // With Rvw, position is p + v t + ½ a t²: at t = 2, x = 1000 + 20 = 1020, y = 2000 +
            // ½·2·4 = 2004, z = 3000 − 10 = 2990; heading is 0.1 · 2 = 0.2.
            dr.algorithm = DeadReckonTypes.Rvw;
            dr.setLocation(new Vector3d(1000.0, 2000.0, 3000.0), 0.0);
            dr.setVelocity(new Vector3f(10.0f, 0.0f, -5.0f), 0.0);
            dr.setAcceleration(new Vector3f(0.0f, 2.0f, 0.0f), 0.0);
            dr.setOrientation(TaitBryan.Zero, 0.0);
            dr.setRotationalVelocity(new Vector3f(0.0f, 0.0f, 0.1f), 0.0);

            Vector3d pos = dr.approxLocation(2.0);
            Assert.Equal(1020.0, pos.X, 6);
            Assert.Equal(2004.0, pos.Y, 6);
            Assert.Equal(2990.0, pos.Z, 6);
            TaitBryan ori = dr.approxEuler(2.0);
            Assert.Equal(0.2, ori.psi, 6);
            Assert.Equal(0.0, ori.theta, 6);
            Assert.Equal(0.0, ori.phi, 6);

            // with orientation smoothing started, a jump in heading is smoothed over the smoothing period (1 s)
            var sm = new Smoother();
            sm.algorithm = DeadReckonTypes.Rvw;
            sm.lastSetOriTime = 0.0;
            sm.setOrientation(TaitBryan.Zero, 0.0);
            sm.setRotationalVelocity(new Vector3f(0.0f, 0.0f, 0.1f), 0.0);
            sm.setOrientation(new TaitBryan(0.3, 0.0, 0.0), 1.0);
            // At t = 1.5 the old track gives 0.15 and the new one 0.3 + 0.1·0.5 = 0.35; halfway
            // through the 1 s smoothing period that blends to 0.25.
            Assert.Equal(0.25, sm.approxEuler(1.5).psi, 6);

            // dead reckoning switched off and on again starts from the last state set
            var esr = new EntityStateRepository();
            esr.useDeadReckoner(false);
            esr.worldPosition = new Vector3d(5.0, 6.0, 7.0);
            esr.useSmoother(true);
            // Position set while dead reckoning is off is still read back after the smoother is
            // switched on.
            Assert.Equal(6.0, esr.worldPosition.Y, 6);

            // Real time is expected within 2 s of the current Unix time in seconds.
            Assert.InRange(Clock.absRealTime() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -2.0, 2.0);
        }

        [Fact]
        public void GeodeticAndTopographicConversionsRoundTrip()
        {
            double lat = MathHelper.DegreesToRadians(35.69976), lon = MathHelper.DegreesToRadians(-121.326577);
            var geo = new GeodeticCoord(lat, lon, 100.0);
            Vector3d geoc = geo.getGeocentric();
            // WGS-84 value of that point
            Assert.Equal(-2696068.35, geoc.X, 2);
            Assert.Equal(-4429623.45, geoc.Y, 2);
            Assert.Equal(3701247.66, geoc.Z, 2);

            var back = new GeodeticCoord();
            back.setFromGeocentric(geoc);
            Assert.Equal(lat, back.lat, 9);
            Assert.Equal(lon, back.lon, 9);
            Assert.Equal(100.0, back.alt, 4);

            // the origin's topographic frame: x north, y east, z down
            var geocToTopo = CoordinateTransform.geocToTopoTransform(lat, lon);
            Vector3d topo = geocToTopo.coordTrans(geoc);
            // The point is 100 m above the origin and z points down, so z is −100 with no
            // northward offset.
            Assert.Equal(-100.0, topo.Z, 4);
            Assert.Equal(0.0, topo.X, 4);
            var topoToGeoc = CoordinateTransform.inverse(geocToTopo);
            // 1000 m along topographic x must land north: higher latitude, same longitude.
            Vector3d north = topoToGeoc.coordTrans(new Vector3d(1000.0, 0.0, 0.0));
            var northGeo = new GeodeticCoord();
            northGeo.setFromGeocentric(north);
            Assert.True(northGeo.lat > lat);
            Assert.Equal(lon, northGeo.lon, 9);
            // a level body heading east in the topographic frame keeps that heading
            TaitBryan geocOri = topoToGeoc.eulerTrans(new TaitBryan(Math.PI / 2, 0.0, 0.0));
            TaitBryan topoOri = geocToTopo.eulerTrans(geocOri);
            Assert.Equal(Math.PI / 2, topoOri.psi, 9);
            Assert.Equal(0.0, topoOri.theta, 9);
        }
    }
}
