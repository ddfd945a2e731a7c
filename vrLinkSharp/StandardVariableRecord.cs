/*
 * Abstract contract for a typed record. Subclasses expose a record type, write themselves, load
 * from network data given a length and status code, report padded and unpadded sizes, and clone.
 */
namespace lorsaRen;

public abstract class StandardVariableRecord 
{
    public abstract uint recordType();
    public abstract void setRecordType(uint recordType);
    public abstract void writeRecord();
    public enum StandardVariableRetCode
    {
        StandardVariableValid,
	    StandardVariableBadLength,
	    StandardVariableBadId,
	    StandardVariableBadIndex
    }
    public abstract void setFromNet(uint length, StandardVariableRetCode retCode);
    public abstract uint unpaddedNetsize();
    public abstract uint netSize();
    public abstract StandardVariableRecord clone();
}
