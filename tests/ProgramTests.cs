/*
 * These tests run the talk and listen example programs inside the test process against DIS
 * connections on local ports. talk's entry point runs on a background task with a port argument
 * while the test drains its own connection, checking the entity it publishes, a fire message and
 * the final removal. listen's class is created through reflection and hooked to a connection; its
 * printed lines for a published entity and transmitter are then checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using lorsaRen;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void TalkPublishesItsEntityAtTheOriginOnTheGivenPort()
        {
            using var conn = VrLinkTests.connect(39201);
            var list = new ReflectedEntityList(conn);
            FireMessage fire = null;
            conn.addMessageHandler(FireMessage.theName, m => fire = (FireMessage)m);

            // The entry point is found by assembly name and invoked with "-P 39201" on a
            // thread-pool task, so the test can keep draining its connection meanwhile.
            Task talk = Task.Run(() => Assembly.Load("talk").EntryPoint.Invoke(null, new object[] { new[] { "-P", "39201" } }));

            // Waits until both talk's entity and its fire message have arrived.
            Assert.True(VrLinkTests.drainUntil(conn, () => list.entities.Any() && fire != null));
            var ent = list.entities.Single();
            Assert.Equal("VR-Link", ent.esr.markingText);
            Assert.Equal("1:2:225:1:9:0:0", ent.esr.type.ToString());
            Assert.Equal(ent.esr.id, fire.firingId);
            var geo = new GeodeticCoord();
            geo.setFromGeocentric(ent.esr.worldPosition);
            Assert.Equal(35.69976, geo.lat * 180 / Math.PI, 2);
            Assert.Equal(-121.326577, geo.lon * 180 / Math.PI, 2);
            Assert.Equal(100.0, geo.alt, 0);
            // Expected start is the same reference point at 100 m altitude, moving at 20 m/s.
            Assert.Equal(20.0, ent.esr.worldVelocity.Length, 3);

            // Up to 30 s for talk to finish and for its entity to leave the list.
            Assert.True(VrLinkTests.drainUntil(conn, () => talk.IsCompleted && !list.entities.Any(), 30));
        }

        [Fact]
        public void ListenReportsNewEntitiesAndTransmitters()
        {
            using var listenConn = VrLinkTests.connect(39202);
            using var pubConn = VrLinkTests.connect(39202);
            // listen_Sharp.listen has a non-public constructor and init; init receives listenConn,
            // and its handlers print the lines checked below.
            Type listenType = Assembly.Load("listen").GetType("listen_Sharp.listen", true);
            object listen = Activator.CreateInstance(listenType, true);
            listenType.GetMethod("init", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(listen, new object[] { listenConn });
            var entities = new ReflectedEntityList(listenConn);
            var transmitters = new ReflectedTransmitterList(listenConn);

            var epub = new EntityPublisher(pubConn);
            epub.esr.id = "1:2:3";
            epub.esr.entityIdentifier = "1:2:3";
            epub.esr.markingText = "talk";
            var tpub = new transmitterPublisher(pubConn);
            tpub.tsr.hostGlobalIdentifier = "1:2:3";
            tpub.tsr.radioId = 7;

            var output = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                epub.tick(0.05);
                tpub.tick(0.05);
                // The outcome here is judged by the printed lines, not by this call's return
                // value.
                VrLinkTests.drainUntil(listenConn, () => entities.entities.Any() && transmitters.transmitters.Any());
            }
            finally
            {
                Console.SetOut(stdout);
            }
            string text = output.ToString();
            Assert.Contains("New Entity received: EntityDiscoveryMessage entity id: 1:2:3.", text);
            Assert.Contains("Entity state received: EntityStateMessage entity id: 1:2:3.", text);
            // The transmitter discovery line prints the radio id, 7, as its entity id.
            Assert.Contains("New Transmitter received: TransmitterDiscoveryMessage entity id: 7.", text);
            Assert.Contains("Transmitter globalId:1:2:3.", text);
        }
    }
}
