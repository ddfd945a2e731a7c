namespace lorsaRen;

using System;
/// <summary>
/// transmitterPublisher is intended to be a helper class for
/// providing basic publishing implementations for 
/// TransmitterStateMessages.  This basic implementation does not
/// filter the update based on DIS conformance requirements for
/// message heart-beat, which is allowed to be as often as once
/// every 10 seconds. To do so, make sure tick() is
/// only called once per second or less.  tick() may also be overloaded
/// to provide whatever functionality is desired.
/// </summary>
public class transmitterPublisher 
{
    private ExerciseConnection myExConn; 
    /// <summary>
    /// Created here and exposed through tsr; callers set its values before tick or Dispose.
    /// </summary>
    private TransmitterStateRepository mytsr = new TransmitterStateRepository();

    /// <summary>
    /// Constructs a basic transmitterPublisher.
    /// </summary>
    /// <param name="exConn">Exercise Connection to publish on.</param>
    public transmitterPublisher(ExerciseConnection exConn) 
    {
        // This connection is used for both state and removal sends.
        myExConn = exConn;
    }

    /// <summary>
    /// Returns the member transmitter state repository.
    /// </summary>
    public TransmitterStateRepository tsr
    {
        get { return mytsr; }
    }
    /// <summary>
    /// Basic Tick method with no optimization or filtering.  For 
    /// DIS compliance with the TransmitterStateMessage, the message
    /// heart-beat time cannot exceed one transmission every 10 seconds.
    /// </summary>
    /// <param name="dt">The change in time since it was last called.</param>
    public void tick(double dt)
    {
        TransmitterStateMessage sm = mytsr.getStateMessage();
        // Each call sends one message, so the send rate equals how often tick is called.
        myExConn.sendMessage(sm);
    }

    /// <summary>
    /// Dispose is called when a publisher is disposed.  It
    /// signals a removal via the ExerciseConnection's SendMessage
    /// method that the transmitter has left the Environment.
    /// </summary>
    public void Dispose()
    {
        TransmitterRemovedMessage rm = new TransmitterRemovedMessage();
        // The removal takes its ids from tsr, so they must still be set when Dispose runs.
        rm.hostGlobalIdentifier= tsr.hostGlobalIdentifier;
        // radioId is carried in embeddedIndex alongside the host identifier.
        rm.embeddedIndex = tsr.radioId;
        myExConn.sendMessage(rm);
    }
}
