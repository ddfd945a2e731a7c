/*
 * Turns a raw datagram into a typed PDU wrapper. The constructor fills a table mapping each PDU
 * type byte to the static create method of one wrapper class. createPdu then reads the type byte
 * from the datagram and calls the matching creator. Because the table is built once per factory,
 * one instance can be reused for every incoming datagram.
 */
using System.Collections.Generic;

namespace DIS {

  public class PduFactory {

    /// <summary>
    /// This is the signature shared by every registered create method. Each takes the received
    /// datagram and returns its wrapper.
    /// </summary>
    public delegate Pdu PduCreator( Datagram d );

    /// <summary>
    /// Keyed by the type byte. It is filled only in the constructor and afterwards only read by
    /// createPdu.
    /// </summary>
    private Dictionary<byte, PduCreator> myCreators = new Dictionary<byte, PduCreator>();

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated key, so each type code may be
    /// registered only once. Adding a new PDU class means adding one line here with an unused code.
    /// </summary>
    public PduFactory() {
      myCreators.Add(15, AcknowledgePdu.create);
      myCreators.Add(16, ActionRequestPdu.create);
      myCreators.Add(56, ActionRequestReliablePdu.create);
      myCreators.Add(17, ActionResponsePdu.create);
      myCreators.Add(55, AcknowledgeReliablePdu.create);
      myCreators.Add(57, ActionResponseReliablePdu.create);
      myCreators.Add(33, AggregateStatePdu.create);
      myCreators.Add(45, ArealObjectStatePdu.create);
      myCreators.Add(72, AttributePdu.create);
      myCreators.Add(4, CollisionPdu.create);
      myCreators.Add(66, CollisionElasticPdu.create);
      myCreators.Add(22, CommentPdu.create);
      myCreators.Add(62, CommentReliablePdu.create);
      myCreators.Add(51, CreateEntityReliablePdu.create);
      myCreators.Add(20, DataPdu.create);
      myCreators.Add(18, DataQueryPdu.create);
      myCreators.Add(24, DesignatorPdu.create);
      myCreators.Add(3, DetonationPdu.create);
      myCreators.Add(68, DirectedEnergyFirePdu.create);
      myCreators.Add(23, ElectronicEmissionsPdu.create);
      myCreators.Add(69, EntityDamageStatusPdu.create);
      myCreators.Add(1, EntityStatePdu.create);
      myCreators.Add(67, EntityStateUpdatePdu.create);
      myCreators.Add(41, EnvironmentalProcessPdu.create);
      myCreators.Add(31, IntercomSignalPdu.create);
      myCreators.Add(32, IntercomControlPdu.create);
      myCreators.Add(26, SignalPdu.create);
      myCreators.Add(65, RecordQueryReliablePdu.create);
      myCreators.Add(44, LinearObjectStatePdu.create);
      myCreators.Add(36, IsPartOfPdu.create);
      myCreators.Add(61, EventReportReliablePdu.create);
      myCreators.Add(13, StartResumePdu.create);
      myCreators.Add(60, DataReliablePdu.create);
      myCreators.Add(5, ServiceRequestPdu.create);
      myCreators.Add(58, DataQueryReliablePdu.create);
      myCreators.Add(11, CreateEntityPdu.create);
      myCreators.Add(53, StartResumeReliablePdu.create);
      myCreators.Add(52, RemoveEntityReliablePdu.create);
      myCreators.Add(43, PointObjectStatePdu.create);
      myCreators.Add(40, MinefieldResponseNackPdu.create);
      myCreators.Add(59, SetDataReliablePdu.create);
      myCreators.Add(21, EventReportPdu.create);
      myCreators.Add(30, SeesPdu.create);
      myCreators.Add(25, TransmitterPdu.create);
      myCreators.Add(10, RepairResponsePdu.create);
      myCreators.Add(12, RemoveEntityPdu.create);
      myCreators.Add(54, StopFreezeReliablePdu.create);
      myCreators.Add(9, RepairCompletePdu.create);
      myCreators.Add(7, ResupplyReceivedPdu.create);
      myCreators.Add(6, ResupplyOfferPdu.create);
      myCreators.Add(27, ReceiverPdu.create);
      myCreators.Add(14, StopFreezePdu.create);
      myCreators.Add(37, MinefieldStatePdu.create);
      myCreators.Add(2, FirePdu.create);
      myCreators.Add(29, UaPdu.create);
      myCreators.Add(19, SetDataPdu.create);
      myCreators.Add(206, RelativeLocationPdu.create);
      myCreators.Add(220, DiGuyPdu.create);
      myCreators.Add(222, AerodromePdu.create);
      myCreators.Add(221, MetocPdu.create);
      myCreators.Add(223, RunwayPdu.create);
      myCreators.Add(224, TimeAndDatePdu.create);
    }

    public Pdu createPdu(Datagram d) {
      // Byte 2 of the datagram header holds the type code. For example, 1 selects
      // EntityStatePdu.create and 33 selects AggregateStatePdu.create.
      byte type = d.bytes[2];
      PduCreator creator = null;
      if (myCreators.TryGetValue(type, out creator)) {
        return creator(d);
      }
      // Unregistered type codes fall back to a plain Pdu over the same datagram rather than
      // failing.
      return new Pdu(d);
    }
  }
}
