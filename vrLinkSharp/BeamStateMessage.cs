using System;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// Full state of one beam: the discovery fields, then its characteristics, type, event id and jam
/// targets.
/// </summary>
public class BeamStateMessage : Message
{

    /// <summary>
    /// Written as a 4-byte int, so the negative RegularBeam round-trips as -1.
    /// </summary>
    public enum BeamType
    {
        JamBeam = 0,
        RadarBeam = 1,
        /// <summary>
        /// Shares the value 1 with RadarBeam, so after deserialize the two cannot be told apart.
        /// </summary>
        TrackBeam = (RadarBeam),
        RegularBeam = -1
    }


    // the function which the beam is performing
    public enum BeamFunc { BeamFuncOther = 0,
                           /// <summary>
                           /// Sent as a 4-byte int; numbers beyond 17 read from the wire still cast
                           /// into BeamFunc without error.
                           /// </summary>
                           BeamFuncSearch = 1,
                           BeamFuncHeightFinder = 2,
                           BeamFuncAcquisition = 3,
                           BeamFuncTracking = 4,
                           BeamFuncAcquisitionAndTracking = 5,       
BeamFuncCommandGuidance = 6,   
BeamFuncIllumination = 7,   
BeamFuncRangeOnlyRadar = 8,   
BeamFuncMissileBeacon = 9,   
BeamFuncMissileFuze = 10,   
BeamFuncActiveRadarMissileSeeker = 11,   
BeamFuncJammer = 12,   
BeamFuncIFF = 13,   
BeamFuncNavWeather = 14,   
BeamFuncMeteorological = 15,   
BeamFuncDataTransmission = 16,   
BeamFuncNavDirectionalBeacon = 17,   
};


    public const string theFullName = "BeamStateMessage";

    public static string theName { get { return theFullName; } }

    // the identifier of the simulation entity whose beam this is
    private string myHostGlobalIdentifier = "";
    public string hostGlobalIdentifier
    {
        get { return myHostGlobalIdentifier; }
        set { myHostGlobalIdentifier = value; }
    }



    // --- begin beam characterstic information ---

    // index of this beam in the host's beam array on the simulation side
    // (poor unique id for the beam, as a rule)
    private UInt16 myEmbeddedIndex = 0;
    public UInt16 embeddedIndex
    {
        get { return myEmbeddedIndex; }
        set { myEmbeddedIndex = value; }
    }

    // ID of the beam parameter set used for this beam, which identifies what kind of 
    // beam it is by pointing to the particular set of characteristics
    private Byte myBeamIdNumber = 0;
    public Byte beamIdNumber
    {
        get { return myBeamIdNumber; }
        set { myBeamIdNumber = value; }
    }

    


    private float myAzimuthCenter = 0;
    public float azimuthCenter
    {
        get { return myAzimuthCenter; }
        set { myAzimuthCenter = value; }
    }
    private float myAzimuthSweep = 0;
    public float azimuthSweep
    {
        get { return myAzimuthSweep; }
        set { myAzimuthSweep = value; }
    }
    // the function the beam is performing
    private BeamFunc myBeamFunction = 0;
    public BeamFunc beamFunction
    {
        get { return myBeamFunction; }
        set { myBeamFunction = value; }
    }
    // whether the beam is on or off...?
    private Byte myBeamStatus = 0;
    public Byte beamStatus
    {
        get { return myBeamStatus; }
        set { myBeamStatus = value; }
    }
    // ??? -- seems to always be 0
    private UInt16 myBeamParameterIndex = 0;
    public UInt16 beamParameterIndex
    {
        get { return myBeamParameterIndex; }
        set { myBeamParameterIndex = value; }
    }
    // center of beam in terms of elevation
    private float myElevationCenter = 0;
    public float elevationCenter
    {
        get { return myElevationCenter; }
        set { myElevationCenter = value; }
    }
    // sweep width of elevation sweep
    private float myElevationSweep = 0;
    public float elevationSweep
    {
        get { return myElevationSweep; }
        set { myElevationSweep = value; }
    }
    // effective radiated power of the beam
    private float myERP = 0;
    public float ERP
    {
        get { return myERP; }
        set { myERP = value; }
    }
    // frequency of the beam -- what band?
    private float myFrequency = 0;
    public float frequency
    {
        get { return myFrequency; }
        set { myFrequency = value; }
    }
    // range of the beam
    private float myFrequencyRange = 0;
    public float frequencyRange
    {
        get { return myFrequencyRange; }
        set { myFrequencyRange = value; }
    }
    // pulses per second of the beam
    private float myPRF = 0;
    public float PRF
    {
        get { return myPRF; }
        set { myPRF = value; }
    }
    // width of the beam
    private float myPulseWidth = 0;
    public float pulseWidth
    {
        get { return myPulseWidth; }
        set { myPulseWidth = value; }
    }
    // ??? (time?)
    private float mySweepSync = 0;
    public float sweepSync
    {
        get { return mySweepSync; }
        set { mySweepSync = value; }
    }
    // relates to "mode" in FalconView "SET_ELEC_ATTACK_DATA" action 
    // there "mode" is just 0 or 1, but I think this pojects up higher 
    // (since we would then really have 0...2^32 - 1 valid jamming 
    // sequences)
    private uint myJammingModeSequence = 0;
    public uint jammingModeSequence
    {
        get { return myJammingModeSequence; }
        set { myJammingModeSequence = value; }
    }

    // flags whether the beam is a high density beam
    private Boolean myHighDensity = false;
    public Boolean highDensity
    {
        get { return myHighDensity; }
        set { myHighDensity = value; }
    }

    // specifies the type of beam
    private BeamType myBeamType = BeamType.JamBeam;
    public BeamType beamType
    {
        get { return myBeamType; }
        set { myBeamType = value; }
    }

    // identifier of an event used in the generation of the beam
    // (seems to ALWAYS be just 0 -- implies it isn't used or populated,
    // so should probably not cause any trouble)
    private string myEventId = "";
    public string eventId
    {
        get { return myEventId; }
        set { myEventId = value; }
    }

    // list of target tracks that this beam is trying to jam
    private List<string> myTrackJamTargets = new List<string>();
    public List<string> trackJamTargets
    {
        get { return myTrackJamTargets; }
        set { myTrackJamTargets = value; }
    }

    // constructor...gotta set our name
    public BeamStateMessage()
    {
        myName = BeamStateMessage.theFullName;
    }

    // calculate the serialized size (in bytes) of this message
    protected override int messageSize() {
        // Fixed-width fields total 59 bytes: ten floats (40), two UInt16 (4), three single bytes
        // (3), two enum ints (8) and one uint (4); strings and the target count come on top.
        int n = base.messageSize();

        // two because 16-bit counter is used in encoding
        n += (System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier);

        n += sizeof(UInt16); // myEmbeddedIndex
        n += sizeof(Byte);   // myBeamIdNumber
        n += sizeof(float);  // myAzimuthCenter
        n += sizeof(float);  // myAzimuthSweep
        n += sizeof(int);    // myBeamFunction
        n += sizeof(Byte);   // myBeamStatus
        n += sizeof(UInt16); // myBeamParameterIndex
        n += sizeof(float);  // myElevationCenter
        n += sizeof(float);  // myElevationSweep
        n += sizeof(float);  // myERP
        n += sizeof(float);  // myFrequency
        n += sizeof(float);  // myFrequencyRange
        n += sizeof(float);  // myPRF
        n += sizeof(float);  // myPulseWidth
        n += sizeof(float);  // mySweepSync
        n += sizeof(uint);   // myJammingModeSequence
        // BinaryWriter writes a bool as one byte, read back by ReadBoolean.
        n += sizeof(Byte);   // myHighDensity (just a boolean)

        n += sizeof(int);      // myBeamType
        n += (System.Text.Encoding.Unicode.GetByteCount(myEventId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myEventId);
        n += sizeof(int);       // myTrackJamTargets.Count

        for(int i=0; i<myTrackJamTargets.Count; i++)
            n += (System.Text.Encoding.Unicode.GetByteCount(myTrackJamTargets[i]) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myTrackJamTargets[i]);
        

        return n;
    }

    // serialize the information into a binary form
    protected override void serialize(ref BinaryWriter writer) {
        // Every write here has a matching read in deserialize at the same position; a new field
        // belongs in both places and in messageSize.
        base.serialize(ref writer);

        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        writer.Write(myBeamIdNumber);
        writer.Write(myAzimuthCenter);
        writer.Write(myAzimuthSweep);
        // Enums go out as ints and come back through a cast with no range check.
        writer.Write((int)myBeamFunction);
        writer.Write(myBeamStatus);
        writer.Write(myBeamParameterIndex);
        writer.Write(myElevationCenter);
        writer.Write(myElevationSweep);
        writer.Write(myERP);
        writer.Write(myFrequency);
        writer.Write(myFrequencyRange);
        writer.Write(myPRF);
        writer.Write(myPulseWidth);
        writer.Write(mySweepSync);
        writer.Write(myJammingModeSequence);
        writer.Write(myHighDensity);

        writer.Write((int)myBeamType);
        // An empty event id still costs one prefix byte.
        writer.Write(myEventId);
        // The target count precedes the targets; zero writes only the 4-byte count.
        writer.Write(myTrackJamTargets.Count);

        for (int i = 0; i < myTrackJamTargets.Count; i++)
            writer.Write(myTrackJamTargets[i]);
    }

    // deserialize the information from a binary form
    protected override void deserialize(ref BinaryReader reader) {
        base.deserialize(ref reader);

        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        myBeamIdNumber = reader.ReadByte();
        myAzimuthCenter = reader.ReadSingle();
        myAzimuthSweep = reader.ReadSingle();
        myBeamFunction = (BeamStateMessage.BeamFunc)reader.ReadInt32();
        myBeamStatus = reader.ReadByte();
        myBeamParameterIndex = reader.ReadUInt16();
        myElevationCenter = reader.ReadSingle();
        myElevationSweep = reader.ReadSingle();
        myERP = reader.ReadSingle();
        myFrequency = reader.ReadSingle();
        myFrequencyRange = reader.ReadSingle();
        myPRF = reader.ReadSingle();
        myPulseWidth = reader.ReadSingle();
        mySweepSync = reader.ReadSingle();
        myJammingModeSequence = reader.ReadUInt32();
        // Any non-zero byte reads back as true.
        myHighDensity = reader.ReadBoolean();

        myBeamType = (BeamType)reader.ReadInt32();
        myEventId = reader.ReadString();

        // Targets are appended to the current list; a count of zero or less leaves it unchanged.
        int cnt = reader.ReadInt32();
        for(int i=0; i<cnt; i++)
        {
            string tmp = reader.ReadString();
            myTrackJamTargets.Add(tmp);
        }
    }

}
