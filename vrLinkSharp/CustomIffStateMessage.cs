/// <summary>
/// Extends the IFF state message with a 7-by-4 table of flags and three 16-bit mode codes. The
/// table has one row per IFF mode and one column per kind: enabled, damaged, malfunctioning and on.
/// Callers name a mode by its numeric Dt constant or by a character, and both routes go through
/// GetModeIndex, which maps the constant to a row via ModeToIndexMap and yields -1 for anything
/// unmapped. serialize writes the table row by row and then the codes after the base fields,
/// deserialize reads them back in that order, and messageSize counts the same 34 extra bytes.
/// </summary>
public class CustomIffStateMessage : IffStateMessage
{
    public static string theName { get { return theFullName; } }
    /// <summary>
    /// Its values 0 to 3 are the column indexes into myModeParameterStatusValues, so their order
    /// fixes the column layout on the wire.
    /// </summary>
    public enum DtModeOrParameterKind { Enabled, IsDamaged, IsMalfunctioning, IsOn };

    public const int DtMode1 = 0x01;
    public const int DtMode2 = 0x02;
    public const int DtMode3A = 0x03;
    public const int DtMode4 = 0x04;
    public const int DtMode5 = 0x05;
    public const int DtModeC = 0x43;
    public const int DtModeS = 0x53;
    /// <summary>
    /// DtIffSoviet and DtIffTCAS have no entry in ModeToIndexMap, so the int overloads log them and
    /// do nothing.
    /// </summary>
    public const int DtIffSoviet = 0x64;
    public const int DtIffTCAS = 0x6E;

    /// <summary>
    /// Accepts only '1', '2', '3' (Mode 3A), '4', 'C' and 'S'; any other character, including '5',
    /// logs and returns with no change. A status outside 0 to 3 is dropped silently. For example,
    /// ('C', 3, true) maps DtModeC 0x43 to row 5 and sets column 3, IsOn.
    /// </summary>
    public virtual void SetModeOrParameterVal(char type, int status, bool onOff)
    {
        int typeId = -1;
        switch (type)
        {
            case '1':
                typeId = GetModeIndex(DtMode1);
                break;
            case '2':
                typeId = GetModeIndex(DtMode2);
                break;
            case '3':
                typeId = GetModeIndex(DtMode3A);
                break;
            case '4':
                typeId = GetModeIndex(DtMode4);
                break;
            case 'C':
                typeId = GetModeIndex(DtModeC);
                break;
            case 'S':
                typeId = GetModeIndex(DtModeS);
                break;
            default:
                System.Console.WriteLine(string.Format("Invalid type {0} passed to SetModeOrParameterVal", type));
                return;
        }
        if (typeId >= 0 && status >= 0 && status < 4)
        {
            myModeParameterStatusValues[typeId, status] = onOff;
        }
    }

    /// <summary>
    /// Takes a Dt constant instead of a character, so DtMode5 can be reached here. An unmapped
    /// value logs inside GetModeIndex, and the write is skipped.
    /// </summary>
    public virtual void SetModeOrParameterVal(int type, int status, bool onOff)
    {

        int typeId = GetModeIndex(type);
        if (typeId >= 0 && status >= 0 && status < 4)
        {
            myModeParameterStatusValues[typeId, status] = onOff;
        }
    }

    /// <summary>
    /// Uses the same character mapping as the setter. An unknown character or an out-of-range
    /// status yields false, which callers cannot tell apart from a stored false.
    /// </summary>
    public virtual bool GetModeOrParameterVal(char type, int status)
    {
        int typeId = -1;
        switch (type)
        {
            case '1':
                typeId = GetModeIndex(DtMode1);
                break;
            case '2':
                typeId = GetModeIndex(DtMode2);
                break;
            case '3':
                typeId = GetModeIndex(DtMode3A);
                break;
            case '4':
                typeId = GetModeIndex(DtMode4);
                break;
            case 'C':
                typeId = GetModeIndex(DtModeC);
                break;
            case 'S':
                typeId = GetModeIndex(DtModeS);
                break;
            default:
                System.Console.WriteLine(string.Format("Invalid type {0} passed to GetModeOrParameterVal", type));
                return false;
        }
        // The array is indexed only after both indexes pass their checks, so bad input returns
        // false instead of throwing.
        return typeId >= 0 && status >= 0 && status < 4 && myModeParameterStatusValues[typeId, status];
    }

    public virtual bool GetModeOrParameterVal(int type, int status)
    {
        int typeId = GetModeIndex(type);
        return typeId >= 0 && status >= 0 && status < 4 && myModeParameterStatusValues[typeId, status];
    }

    /// <summary>
    /// Each named helper below fixes one column and forwards to the matching int or char overload.
    /// </summary>
    public virtual void SetModeEnabled(int modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.Enabled, onOff);
    }
    public virtual bool ModeEnabled(int modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.Enabled);
    }

    public virtual void SetModeEnabled(char modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.Enabled, onOff);
    }
    public virtual bool ModeEnabled(char modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.Enabled);
    }

    public virtual void SetModeIsMalfunctioning(int modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsMalfunctioning, onOff);
    }
    public virtual bool ModeIsMalfunctioning(int modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsMalfunctioning);
    }

    public virtual void SetModeIsMalfunctioning(char modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsMalfunctioning, onOff);
    }
    public virtual bool ModeIsMalfunctioning(char modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsMalfunctioning);
    }

    public virtual void SetModeIsDamaged(int modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsDamaged, onOff);
    }
    public virtual bool ModeIsDamaged(int modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsDamaged);
    }

    public virtual void SetModeIsDamaged(char modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsDamaged, onOff);
    }
    public virtual bool ModeIsDamaged(char modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsDamaged);
    }

    public virtual void SetModeIsOn(int modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsOn, onOff);
    }
    public virtual bool ModeIsOn(int modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsOn);
    }

    public virtual void SetModeIsOn(char modeType, bool onOff)
    {
        SetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsOn, onOff);
    }
    public virtual bool ModeIsOn(char modeType)
    {
        return GetModeOrParameterVal(modeType, (int) DtModeOrParameterKind.IsOn);
    }

    /// <summary>
    /// Valid indexes are 0 to 2. Anything else logs and returns 0, the same value an unset code
    /// has.
    /// </summary>
    public virtual ushort ModeCode(int modeCodeNum)
    {
        if (modeCodeNum < 0 || modeCodeNum >= IFF_MODE_CODE_SIZE)
        {
            System.Console.WriteLine(string.Format("Querying for invalid mode {0}", modeCodeNum));
            return 0;
        }
        return myModeCode[modeCodeNum];
    }

    /// <summary>
    /// An out-of-range index logs and leaves every code unchanged.
    /// </summary>
    public virtual void SetModeCode(int modeCodeNum, ushort val)
    {
        if (modeCodeNum < 0 || modeCodeNum >= IFF_MODE_CODE_SIZE)
        {
            System.Console.WriteLine(string.Format("Attempting to set invalid mode {0}", modeCodeNum));
            return;
        }
        myModeCode[modeCodeNum] = val;
    }

    public const string theFullName = "CustomIffStateMessage";
    public CustomIffStateMessage() : base()
    {
        myName = theFullName;
        // Clears all 28 flags and the three codes. The bounds 7 and 4 must match the array's
        // dimensions.
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                myModeParameterStatusValues[i, j] = false;
            }
        }
        for (int j = 0; j < IFF_MODE_CODE_SIZE; j++)
        {
            myModeCode[j] = 0;
        }
    }

    protected override int messageSize()
    {
        // 7 * 4 flags at one byte each plus three ushorts gives 28 + 6 = 34 bytes beyond the base
        // size.
        return base.messageSize() + 7 * 4 * sizeof(System.Boolean) + IFF_MODE_CODE_SIZE * sizeof(ushort);
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        // Rows are written in order, with the mode index outside and the kind inside; deserialize
        // reads them back in that same order.
        for (int i = 0; i < 7; i++) {
            for (int j = 0; j < 4; j++) {
                writer.Write(myModeParameterStatusValues[i,j]);
            }
        }
        for (int j = 0; j < IFF_MODE_CODE_SIZE; j++)
        {
            writer.Write(myModeCode[j]);
        }
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        for (int i = 0; i < 7; i++) {
            for (int j = 0; j < 4; j++) {
                myModeParameterStatusValues[i,j] = reader.ReadBoolean();
            }
        }
        for (int j = 0; j < IFF_MODE_CODE_SIZE; j++)
        {
            myModeCode[j] = reader.ReadUInt16();
        }
    }

    /// <summary>
    /// Sets both the length of myModeCode and the bound that ModeCode, SetModeCode and the
    /// serialize loops check, so changing it changes the wire size.
    /// </summary>
    public const int IFF_MODE_CODE_SIZE = 3;
    // IFF Mode Code
    private ushort[] myModeCode = new ushort[IFF_MODE_CODE_SIZE];

    /// <summary>
    /// Maps each supported Dt constant to a row from 0 to 6. The seven entries must stay in step
    /// with the first dimension of myModeParameterStatusValues.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<int, int> ModeToIndexMap = new System.Collections.Generic.Dictionary<int, int>
    {
        {DtMode1, 0},
        {DtMode2, 1},
        {DtMode3A, 2},
        {DtMode4, 3},
        {DtMode5, 4},
        {DtModeC, 5},
        {DtModeS, 6},
    };
        
    /// <summary>
    /// Returns the row for a Dt constant, or logs and returns -1, which every caller treats as a
    /// skipped write or a false result.
    /// </summary>
    private int GetModeIndex(int mode)
    {
        int index;
        if (ModeToIndexMap.TryGetValue(mode, out index))
        {
            return index;
        }
        else
        {
            System.Console.WriteLine(string.Format("Invalid mode {0} passed to GetModeIndex", mode));
            return -1;
        }
    }

    // 2D bool array sized to handle all our DtModes, and each mode has 4 states
    private bool[,] myModeParameterStatusValues = new bool[7, 4];
}
