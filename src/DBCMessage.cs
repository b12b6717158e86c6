/*
 * Parses one DBC message block (a BO_ header line followed by SG_ signal lines) into an ID, J1939
 * fields, a byte count and a list of DBCSignal objects, then renders that state as pick-list
 * lines, a text report, XML or a 64-bit frame map. All analysis happens in the constructor. It
 * reads the header, builds the signals and checks signal bounds, then runs FindEmptyBytes,
 * FindShiftBytes and SetBitShifts in that order, each reading the array the one before it filled.
 * The output methods only read this state, except BufferMap, which rebuilds myBuffMap on every
 * FrameMap or FrameMapXML call. Each method catches its own failures and appends them to
 * myParseErrors, and doubtful input adds lines to myParseWarnings, so callers read those strings
 * rather than catching exceptions.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

namespace DBC2PCK
{
    /// <summary>
    /// A message whose byte count exceeds maxNumBytes, or whose signals fail CheckSignalBoundaries,
    /// is kept but treated as multi-packet: it gets no byte analysis, and its signals are left out
    /// of the summaries.
    /// </summary>
    class DBCMessage
    {
        /// <summary>
        /// Equals myExtID with every bit above the low 29 removed when myExtID is 0x20000000 or
        /// more, and equals myExtID otherwise; Priority, SourceAddress and the J1939 accessors all
        /// decode this value, not myExtID.
        /// </summary>
        private uint myID;                  // This is the 11-bit ID of the message, or lower 11 bits of 29-bit message 
        private uint myExtID;               // This is the 29-bit DBC version of the message identifier (if 11-bit, high bits are all 0)
        private string myName;              // Name of the message, as per the name parameter (BO_) in the DBC message block
        /// <summary>
        /// Taken from the header; the constructor replaces 0 with 8 when the message has signals,
        /// and FindShiftBytes only shifts when this is below 8.
        /// </summary>
        private int myNumBytes;             // the number of usable bytes in buffer
        private string mySourceDevice;      // name of source device that sends the message
        /// <summary>
        /// For oversized messages no signal objects are built, so this counts the SG_ lines
        /// directly instead of mirroring mySignals.Count.
        /// </summary>
        private int myNumSignals;           // the number of signals within this message
        /// <summary>
        /// Created only when the header's byte count is within maxNumBytes, so it stays null for
        /// oversized messages; TextSummary, XMLSummary and LastSigSummary test that bound before
        /// walking it.
        /// </summary>
        private List<DBCSignal> mySignals;  // all of the signal objects within this message
        private string myWholeMsgStr;       // The full raw text of this message
        private string myMsgHeaderStr;      // The raw text of the message header in the DBC file
        /// <summary>
        /// Compared against the DBC2PCK constants; several checks use myPCKType &lt;
        /// DBC2PCK.EditorType to select the fixed 8-byte formats.
        /// </summary>
        private int myPCKType;              // Pick-list type, 1 = 11-bit, 2 = 29-bit, 3 = CRBasic Editor (PCK), 4 = Standard and Enhanced, 5 = Granite, Shortcut (GPK)
        /// <summary>
        /// Raised to 64 in the constructor when myPCKType is EditorType, but the byte-analysis
        /// arrays below still always have 8 entries.
        /// </summary>
        private int maxNumBytes = 8;        // Maximum number of bytes used for picklist conversion.

        /// <summary>
        /// Chosen from the size of the header ID: anything of 2048 or more cannot fit in 11 bits
        /// and counts as extended, so 512 is standard and 0x98FEF100 is extended.
        /// </summary>
        private int myIDType;               // 1 = 11-bit (Standard), 2 = 29-bit (Extended, also Enhanced)

        /// <summary>
        /// Grows for the whole life of the object: output methods such as TextSummary and PickLines
        /// can append to it after construction.
        /// </summary>
        private string myParseErrors = "";   // Errors or exceptions that happened when reading the message
        private string myParseWarnings = ""; // Warnings that might indicate messages that might be translated improperly.

        /// <summary>
        /// Filled by FindEmptyBytes with 8 entries; stays null when the constructor skips that pass
        /// (EditorType, oversized or out-of-bounds messages).
        /// </summary>
        private bool[] myByteEmpty;     // Indicates whether each byte that can be used for signals is empty or used.
        /// <summary>
        /// Per byte: -1 means the byte lies past myNumBytes and is dropped, -99 means a signal uses
        /// a byte past myNumBytes, and any other value is the number of bytes it moves forward.
        /// Null in the same cases as myByteEmpty.
        /// </summary>
        private int[] myByteShift;      // Indicates how many bytes each byte must be shifted by to get the active bytes 

        /// <summary>
        /// Rebuilt from scratch on every BufferMap call, so BuffMap returns whichever map, shifted
        /// or unshifted, was produced last.
        /// </summary>
        private FrameBit[] myBuffMap;  // Buffer Map for the message, used to calculate the CAN Buffer Frame

        /// <summary>
        /// Lets callers tell a declared 8-byte message apart from one whose byte count of 0 was
        /// replaced by 8.
        /// </summary>
        private bool myZeroAssumedEight;   // Flag to indicate when bytes was parsed as zero, assming 8.

        /// <summary>
        /// Set by CheckSignalBoundaries and never cleared; once true, the message reports itself as
        /// multi-packet and skips the byte-shift passes.
        /// </summary>
        private bool SignalsOutOfBounds; // Flag for signals that are out of bounds based number of bytes.

        //=======================================================================================================
        // DBCMessage Constructor. parses the text of a single message from the DBC file to initialize this class.
        //=======================================================================================================
        public DBCMessage(string theWholeMsgStr, int thePCKType, object sender, System.EventArgs e)
        {
            //=================================================================================================
            // A DBC file structure consists of a number of messages, where each message has a header line and a number of signals
            // The first line of a DBC message is the message header line, and all of the data in the DBC file after that
            // until the next [newline]BO_ [space] is a series of signal lines
            //=================================================================================================
            string StrLine;         // Single line being evaluated
            string[] LineChops;     // Used to break lines into small chunks based on the space character delimiter

            myWholeMsgStr = theWholeMsgStr;     // Set the string with the whole message to the whole message (yes, obvious)
            myPCKType = thePCKType;             // Store the picklist type for conversion with this message

            myZeroAssumedEight = false;

            //=============================================================================================
            // Constructor is called per message.. this first finds the header line.
            // The header follows this format : BO_[space]_ID_[space]_Name_[space]_NumBytes_[space]_CAN_Device_
            // EXAMPLE : BO_ 512 EEC1: 8 Vector__XXX
            //=============================================================================================
            try
            {
                // Lines are read one at a time, so the header is recognised by its BO_ prefix, and
                // every line containing SG_ becomes a signal wherever it sits in the block.
                StringReader TheMsgReader = new StringReader(theWholeMsgStr);

                // by default the max number of bytes for a message is 8, but if it is the scripting editor format,
                // then it can be 64 instead.
                if (myPCKType == DBC2PCK.EditorType)
                    maxNumBytes = 64;

                // Peek returns -1 at the end of the string, which ends the loop after the last
                // line.
                while (TheMsgReader.Peek() >= 0)
                {
                    StrLine = TheMsgReader.ReadLine();

                    // Split the line into text chunks based on space delimiter
                    if (StrLine.StartsWith("BO_"))
                    {
                        // Saved so the no-signals check below can compare it with the whole block
                        // text.
                        myMsgHeaderStr = StrLine;
                        // Splitting on single spaces means fields are found by position; 'BO_ 512
                        // EEC1: 8 Vector__XXX' splits into BO_, 512, EEC1:, 8 and Vector__XXX.
                        LineChops = StrLine.Split(" ".ToCharArray());
                        // Get the message ID, message Name and number of bytes

                        myExtID = System.Convert.ToUInt32(LineChops[1]);
                        // Removes the colon that normally ends the name; when the colon stands as
                        // its own token instead, the check below moves the later fields one place
                        // right.
                        myName = (LineChops[2]).Replace(":", "");

                        // mod becomes 1 for a header such as 'BO_ 512 EEC1 : 8 Vector__XXX', where
                        // the colon occupies LineChops[3] and the byte count moves to
                        // LineChops[4].
                        int mod = 0;
                        if (LineChops[3] == ":") mod = 1;
                        // A non-numeric count makes Convert.ToInt16 throw, which lands in the
                        // catch below before mySignals is created.
                        myNumBytes = System.Convert.ToInt16(LineChops[3 + mod]);
                        mySourceDevice = LineChops[4 + mod];

                        // IDs of 0x20000000 or more have bits set above the low 29; the remainder
                        // keeps only the 29-bit identifier, so 0x98FEF100 becomes 0x18FEF100.
                        if (myExtID >= 0x20000000)
                        {
                            myIDType = DBC2PCK.ExtendedType;
                            myID = myExtID % 0x20000000;  // THis is for PGN values
                        }
                        else
                        {
                            // An ID of 2048 or more cannot be written in 11 bits, so it is treated
                            // as extended even with no high bits set.
                            if (myExtID >= 2048)
                                myIDType = DBC2PCK.ExtendedType;
                            else
                                myIDType = DBC2PCK.StandardType;
                            myID = myExtID;
                        }

                        // Only messages within the byte limit get diagnostics and a signal list;
                        // larger ones are reported once, and their signals are only counted.
                        if (myNumBytes <= maxNumBytes)
                        {
                            // Diagnostics for over/understated ID types

                            if ((myPCKType == DBC2PCK.StandardType) && (myIDType == DBC2PCK.ExtendedType))
                                myParseWarnings = myParseWarnings +
                                    "11v29 : The Message ID " + myID.ToString() + ", Ext:" + myExtID.ToString() + " (" + myName + ") may not be a proper 11-bit identifier. Is it 29-bit ?\r\n";

                            // These two warnings flag a mismatch between the chosen output type
                            // and the ID type detected above; they do not change myIDType.
                            if ((myPCKType == DBC2PCK.ExtendedType) && (myIDType == DBC2PCK.StandardType))
                                myParseWarnings = myParseWarnings +
                                    "29v11 : The Message ID " + myID.ToString() + " (" + myName + ") may not be a proper 29-bit identifier. Is it 11-bit ?\r\n";

                            // The block equals its header only when no lines follow it, so this
                            // catches messages that declare no signals.
                            if (myWholeMsgStr == myMsgHeaderStr)
                                myParseWarnings = myParseWarnings +
                                    "NoSig : The Message \"" + myName + "\" (ExtID:" + myExtID.ToString() + ") [0x" + this.HexExtID + "] contains no Signals\r\n";

                            mySignals = new List<DBCSignal>();
                        }
                        else
                        {
                            // mySignals is left null here, which is why later steps test the byte
                            // count before touching it.
                            myParseWarnings = myParseWarnings +
                                "MultiPackBytes or Too Large : The Message \"" + myName + "\" (ExtID:" + myExtID.ToString() + ") is a multi-packet message or is too large and will be ignored. Number of bytes: "+myNumBytes+"\r\n";
                        }
                    }

                    // The null check matters because this runs after the header branch on the same
                    // line; a signal line is matched by 'SG_ ' anywhere in it, not only at the
                    // start.
                    if (StrLine != null && StrLine.Contains("SG_ "))
                    {
                        // If message is within bounds, add it.

                        if (myNumBytes <= maxNumBytes)
                        {
                            // The signal is built from the whole line with this message passed in,
                            // and the count is refreshed after each add.
                            mySignals.Add(new DBCSignal(StrLine, this, e));      // There is a signal in this line. Create a new signal object with the remainder of the line
                            myNumSignals = mySignals.Count;
                        }
                        else
                            myNumSignals++;
                    }

                }

                // Bounds are checked only for the fixed 8-byte formats; for EditorType,
                // SignalsOutOfBounds stays false.
                if (myPCKType < DBC2PCK.EditorType)
                    CheckSignalBoundaries();

                // One out-of-bounds signal turns the whole message into a multi-packet one: the
                // byte passes below are skipped, and myByteEmpty and myByteShift stay null.
                if (SignalsOutOfBounds)
                {
                    myParseWarnings = myParseWarnings +
                        "MultiPackSig or Too Large : The Message \"" + myName + "\" (ExtID:" + myExtID.ToString() + ") is a multi-packet message or is too large and will be ignored. Signals were out of bounds.\r\n";
                }
                else
                {
                    // The zero-to-eight substitution comes after CheckSignalBoundaries, which
                    // tested against maxNumBytes rather than myNumBytes, so it does not change
                    // that result.
                    if (myNumBytes <= maxNumBytes)
                    {
                        // mySignals exists here because myNumBytes already passed the bound in the
                        // test above.
                        if (myNumBytes == 0 && mySignals.Count > 0) // A message of length 0 that has signals is ambiguous and is assumed 8.
                        {
                            myParseWarnings = myParseWarnings +
                                "ZeroToEight : The Message " + myName + " gave its size as 0 bytes but was assumed to have a size of 8 bytes (no shifting)\r\n";

                            // With 8 bytes, FindShiftBytes leaves every shift at 0, which is the
                            // 'no shifting' the warning promises.
                            myNumBytes = 8;
                            myZeroAssumedEight = true;
                        }

                        // These three passes must run in this order: FindShiftBytes reads
                        // myByteEmpty, and SetBitShifts reads myByteShift.
                        if (myPCKType < DBC2PCK.EditorType)
                            FindEmptyBytes(this, e);       // Identify unused bytes in the buffer, used for calculating shifted values
                        if (myPCKType < DBC2PCK.EditorType)
                            FindShiftBytes(this, e);       // Calculate the necessary shift
                        if (myPCKType < DBC2PCK.EditorType)
                            SetBitShifts(this, e);         // Convert shift to bits and assign to signals

                        // The signals raise their own byte-order flags; the message only collects
                        // them into its warnings.
                        foreach (DBCSignal tmpSig in mySignals)
                        {
                            if (tmpSig.ByteOrderWarning)
                                myParseWarnings = myParseWarnings + "Byte Order Warning in Signal " + tmpSig.Name + ": End bit in opposite direction of convention.\r\n";
                        }
                    }
                }

            }
            catch (Exception er)
            {
                // Any exception stops parsing where it occurred, so fields set after that point
                // keep their defaults.
                myParseErrors = myParseErrors + "***Error in DBCMessage Constructor***\r\n" + er.ToString() + "\r\n";
            }
        }


        //=================================================================================================
        // Find out which bytes of the working buffer are empty and what would be shifted to fill them
        // CALLED FROM : DBCMessage Constructor
        //=================================================================================================
        public void FindEmptyBytes(object sender, System.EventArgs e)
        {
            try
            {
                // Always 8 entries, matching the fixed 8-byte formats that run this pass.
                myByteEmpty = new bool[8];
                // Initialize all to empty
                for (int i = 0; i < 8; i++)
                    myByteEmpty[i] = true;

                // Check each byte for signals, make it used if it has a signal in it
                foreach (DBCSignal tmpSig in mySignals)
                {
                    // StartByteCB and EndByteCB are used as inclusive byte indexes; an index above
                    // 7 throws and is reported through this method's catch, and the constructor
                    // goes on to the next pass.
                    for (int i = tmpSig.StartByteCB; i <= tmpSig.EndByteCB; i++)
                        myByteEmpty[i] = false;
                }
            }
            catch (Exception er)
            {
                myParseErrors = myParseErrors + "***Error in DBCMessage.FindEmptyBytes***\r\n" + er.ToString() + "\r\n";
            }
        }


        //=================================================================================================
        // Calculate how many bytes each byte of the working buffer must be shifted so that we can 
        // simplify the working buffer, get rid of any unused bytes.. basically squeeze out the unused bytes
        // CALLED FROM : DBCMessage Constructor
        //=================================================================================================
        public void FindShiftBytes(object sender, System.EventArgs e)
        {
            // Counts the empty bytes at the end of the frame, past myNumBytes.
            int TmpUnusedFrontCount = 0;
            try
            {
                // A fresh all-zero array, so an 8-byte message ends with every shift at 0.
                myByteShift = new int[8];
                // Initialize shift to 0 (byte is already within the front filled bytes
                for (int i = 0; i < 8; i++)
                    myByteShift[i] = 0;


                // Only worry about shifting if there is a possibility of empty bytes at the end :
                // that is, the number of bytes is less than the maximum
                if (myNumBytes < 8)
                {
                    // first, go through the unused bytes at the end and mark the shift as -1 (shifted out)
                    for (int i = myNumBytes; i < 8; i++)
                    {
                        // Depends on FindEmptyBytes having run first; a null myByteEmpty throws
                        // into the catch.
                        if (myByteEmpty[i])
                        {
                            // -1 marks a byte that will be dropped; it is counted so the kept
                            // bytes can be moved forward by that amount.
                            myByteShift[i] = -1;
                            TmpUnusedFrontCount++;
                        }
                        else
                        {
                            // mark internal errors and errors with correct Message Byte number

                            myByteShift[i] = -99;
                            // The -99 and this error mark a byte past the declared length that a
                            // signal still uses; it is not counted in the shift.
                            myParseErrors = myParseErrors +
                                "Message " + myName + " indicates byte [" + i + "] not used, but at least one signal uses it.\r\n";

                        }
                    }

                    // Once the extra empty bytes are determined, fill in the shift information.. for each used byte in the working buffer
                    // NOTE: there are no unused in between bytes for CAN data.. CAN is always left aligned so bytes are empty only at the end
                    for (int i = 0; i < myNumBytes; i++)
                    {
                        // Every kept byte gets the same shift: for myNumBytes = 6 with bytes 6 and
                        // 7 empty, the shifts are 2,2,2,2,2,2,-1,-1.
                        myByteShift[i] = TmpUnusedFrontCount;
                    }
                }
            }
            catch (Exception er)
            {
                myParseErrors = myParseErrors + "***Error in DBCMessage.FindShiftBytes***\r\n" + er.ToString() + "\r\n";
            }
        }


        // Take the calculated shift from Find Shift Bytes and apply it as a bit shift for each signal
        public void SetBitShifts(object sender, System.EventArgs e)
        {
            try
            {
                foreach (DBCSignal msig in mySignals)
                {
                    // Byte shift becomes bit shift, so a shift of 2 bytes gives BitShift 16. All
                    // kept bytes share one shift, so every byte a signal covers assigns the same
                    // value.
                    for (int i = msig.StartByteCB; i <= msig.EndByteCB; i++)
                    {
                        // Bytes marked -1 or -99 are skipped, so a signal lying wholly in such
                        // bytes keeps the BitShift it already had.
                        if (myByteShift[i] >= 0)
                            msig.BitShift = 8 * myByteShift[i];
                    }
                }
            }
            catch (Exception er)
            {
                myParseErrors = myParseErrors + "***Error in DBCMessage.SetBitShifts***\r\n" + er.ToString() + "\r\n";
            }
        }

        //=============================================================================================
        // Returns a string that contains lines of text for this message, suitable for picklist creation
        // NOTE: Does not add a line for the message header (using this class merely as equivalent of a function)
        // Picklist Structure : SName,MsgID,Priority,Reserved,DataPge,PDUFmt,PDUSpec,SrcAddr,DataType,StartBit,NoBits,Mult,Offset,Unit.
        // Picklist Structure v2: SName,MsgID,DLC,LSBFirst,Signed,DataType,startbit,NumBits,Mult,Offset,Unit
        //=============================================================================================
        public string PickLines(int GivenPCKType, bool asHex, object sender, System.EventArgs e)
        {
            string PickListStr = "";
            string PickListStrSigPart;
            // Holds the message-level part shared by every signal line; its contents depend on
            // GivenPCKType, and it stays empty for a type that none of the branches below match.
            string PickListStrMsgPart = "";

            try
            {
                // Once the type is determined (11 or 29-bit) Use it to convert into a picklist line
                // 11-bit : There is no priority or source address.. there is just an 11-bit id
                //    ASAP Parameters .. very simple, same CAN ID for all signals in message, same # bytes in message
                //    Since SDM does not (at the moment) have direct 8-byte support, there is no constant amount to shift bits
                // 29-bit (Extended) : There are 6 parameters, constant to every signal in a message

                if ((GivenPCKType == DBC2PCK.CRBasicType) || (GivenPCKType == DBC2PCK.EditorType))
                {
                    // For the CRBasic and editor formats the ID is written as '&H' plus uppercase
                    // hex, or in decimal, then tagged with 29 or 11, so ID 512 with asHex gives
                    // '&H200,11'.
                    if (asHex)
                        PickListStrMsgPart = "&H" + this.HexID;
                    else
                        PickListStrMsgPart = myID.ToString();

                    if (myIDType == DBC2PCK.ExtendedType)
                        PickListStrMsgPart = PickListStrMsgPart + ",29";
                    else
                        PickListStrMsgPart = PickListStrMsgPart + ",11";
                }

                // Standard pick lists carry priority and source address from myID, with the four
                // J1939 fields written as 0, so ID 512 gives '2,0,0,0,0,0'.
                if (GivenPCKType == DBC2PCK.StandardType)
                {
                    PickListStrMsgPart = this.Priority.ToString() + ",0,0,0,0," + this.SourceAddress.ToString();
                }

                // For myID 0x18FEF100 this produces '6,0,0,254,241,0'.
                if (GivenPCKType == DBC2PCK.ExtendedType)
                    // Priority,Reserved,DataPage,PDUFormat,PDUSpecific,SourceAddr
                    PickListStrMsgPart = this.Priority.ToString() + "," + this.Reserved.ToString() + "," + this.DataPage.ToString() + "," + this.PDUFormat.ToString() + "," + this.PDUSpecific.ToString() + "," + this.SourceAddress.ToString();

                foreach (DBCSignal tmpSig in mySignals)
                {
                    // The description starts each line; the '&H' prefix is added to it only for
                    // the comma-separated formats.
                    PickListStrSigPart = tmpSig.Description;
                    if (asHex && (GivenPCKType != DBC2PCK.CRBasicType) && (GivenPCKType != DBC2PCK.EditorType))
                        PickListStrSigPart = "&H" + PickListStrSigPart;
                        
                    // CRBasic and editor lines separate the description with '=', the other
                    // formats with ','.
                    if ((GivenPCKType == DBC2PCK.CRBasicType) || (GivenPCKType == DBC2PCK.EditorType))
                        PickListStrSigPart = PickListStrSigPart + "=";
                    else
                        PickListStrSigPart = PickListStrSigPart + ",";

                    PickListStr = PickListStr + PickListStrSigPart + PickListStrMsgPart + ",";

                    // Editor lines carry the byte count, byte order, sign, DBC data type and the
                    // raw DBC start bit; the other formats use the CAN data type and StartBitWBFw.
                    if (GivenPCKType == DBC2PCK.EditorType)
                        PickListStr = PickListStr + myNumBytes.ToString() + "," + tmpSig.LSBFirst + "," + tmpSig.Signed + "," + 
                            tmpSig.DBCDataType + "," + tmpSig.StartBit.ToString() + ",";
                    else
                        PickListStr = PickListStr + tmpSig.CANDataType.ToString() + "," + tmpSig.StartBitWBFw.ToString() + ",";

                    // Every format ends with bit count, alias, multiplier, offset and units,
                    // giving one CRLF-terminated line per signal.
                    PickListStr = PickListStr + tmpSig.NumBits.ToString() + "," + tmpSig.Alias + "," + tmpSig.Mult.ToString(CultureInfo.InvariantCulture) + "," + tmpSig.Offset.ToString(CultureInfo.InvariantCulture) + "," + tmpSig.Units + "\r\n";
                }
            }
            catch (Exception er)
            {
                // The marker also goes into the returned string, so partial output ends with a
                // visible error line.
                PickListStr = PickListStr + "Error in DBCMessage.PickLines\r\n";
                myParseErrors = myParseErrors + "***Error in DBCMessage.PickLines***\r\n" + er.ToString() + "\r\n";
            }

            return (PickListStr);
        }


        //=============================================================
        // Returns a string that contains a text summary of this message
        //=============================================================
        public string TextSummary(object sender, System.EventArgs e)
        {
            string SummaryText = "";

            try
            {
                // Summary Header
                SummaryText = "---Start of Text Summary of a DBC Message---\r\n";

                // General Message Information
                SummaryText = SummaryText + "The Raw Message Header Text : " + myMsgHeaderStr + "\r\n";

                SummaryText = SummaryText + "Name of the Message : " + myName + "\r\n";

                // Both the decimal and hex forms use myID, so for extended messages the full DBC
                // number is printed separately below.
                SummaryText = SummaryText + "CAN RX ID of the Message : " + myID.ToString() + "\r\n";
                SummaryText = SummaryText + "CAN RX ID of the Message (Hex) : " + this.HexID + "\r\n";
                if (myIDType == DBC2PCK.ExtendedType)
                {
                    SummaryText = SummaryText + "DBC ID (Ext) of the Message : " + myExtID.ToString() + "\r\n";
                    SummaryText = SummaryText + "DBC ID (Ext) of the Message (Hex) : " + this.HexExtID + "\r\n";
                }

                SummaryText = SummaryText + "Detected Message ID Type (1=11-bit,2=29-bit) : " + myIDType.ToString() + "\r\n";

                SummaryText = SummaryText + "Number of Indicated Bytes Used : " + myNumBytes.ToString() + "\r\n";
                SummaryText = SummaryText + "CAN Device Generating The Message (source) : " + mySourceDevice + "\r\n";

                // The signal count is shown only for messages within the byte limit.
                if (myNumBytes <= maxNumBytes)
                    SummaryText = SummaryText + "Number of Signals Contained Within The Message : " + myNumSignals.ToString() + "\r\n";

                // Code output type so that the sub-elements are calculated.

                SummaryText = SummaryText + "Output type for the Picklist : ";
                // Only a recognised myPCKType adds a description and line break after the label;
                // any other value adds nothing.
                if (myPCKType == DBC2PCK.StandardType)
                    SummaryText = SummaryText + "Standard, 11-bit (*.11LST)\r\n";
                if (myPCKType == DBC2PCK.ExtendedType)
                    SummaryText = SummaryText + "Enhanced, 29-bit (*.29LST)\r\n";
                if (myPCKType == DBC2PCK.CRBasicType)
                    SummaryText = SummaryText + "CRBasic Editor (*.PCK)\r\n";
                if (myPCKType == DBC2PCK.STDENHType)
                    SummaryText = SummaryText + "Standard and Enhanced as applicable, and CRBasic Editor\r\n";
                if (myPCKType == DBC2PCK.EditorType)
                    SummaryText = SummaryText + "Granite, Shortcut (*.GPK) \r\n";
                

                // Priority is always printed; its formula depends on myIDType.
                SummaryText = SummaryText + "        Derived Priority : " + this.Priority + "\r\n";
                // The J1939 fields appear for 29-bit output, and for extended IDs unless the
                // output is the standard type.
                if ((myPCKType == DBC2PCK.ExtendedType) || ((myIDType == DBC2PCK.ExtendedType) && (myPCKType != DBC2PCK.StandardType)))
                {
                    SummaryText = SummaryText + "  Derived Reserved Value : " + this.Reserved + "\r\n";
                    SummaryText = SummaryText + "        Derived DataPage : " + this.DataPage + "\r\n";
                    SummaryText = SummaryText + "       Derived PDUFormat : " + this.PDUFormat + "\r\n";
                    SummaryText = SummaryText + "     Derived PDUSpecific : " + this.PDUSpecific + "\r\n";
                    SummaryText = SummaryText + "        Derived PGNValue : " + this.PGNValue + "\r\n";
                }

                SummaryText = SummaryText + "   Derived SourceAddress : " + this.SourceAddress + "\r\n";

                // Byte maps need the 8-byte analysis, so messages over 8 bytes or with
                // out-of-bounds signals get the Multi-Packet line instead.
                if ((myNumBytes <= 8) && !SignalsOutOfBounds)
                {
                    SummaryText = SummaryText + "---Byte Usage in the CAN Buffer---\r\n";
                    // myByteEmpty is null when the constructor skipped the byte passes, as for
                    // EditorType; the summary then logs an error to myParseErrors, which the error
                    // dump below includes.
                    if (myByteEmpty != null)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            if (myByteEmpty[i])
                                SummaryText = SummaryText + " Byte [" + i + "] is Empty.\r\n";
                            else
                                SummaryText = SummaryText + " Byte [" + i + "] is Used.\r\n";
                        }
                    }
                    else myParseErrors = myParseErrors + "***Byte Empty Error: No ByteEmpty info was calculated or available***\r\n";
                    SummaryText = SummaryText + "---(END) Byte Usage in the CAN Buffer---\r\n";

                    SummaryText = SummaryText + "---Byte Shifting from CAN to Working Buffers---\r\n";
                    if (myByteShift != null)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            // -1 is reported as removed; every other value, -99 included, is
                            // printed as a forward shift count.
                            if (myByteShift[i] == -1)
                                SummaryText = SummaryText + " Byte [" + i + "] will be Removed (Shifted Out). [" + myByteShift[i] + "]\r\n";
                            else
                                SummaryText = SummaryText + " Byte [" + i + "] will be shifted forward " + myByteShift[i] + " byte(s).\r\n";
                        }
                    }
                    else myParseErrors = myParseErrors + "***Byte Shift Error: No ByteShift was calculated or available***\r\n";

                    SummaryText = SummaryText + "---(END) Byte Shifting from CAN to Working Buffers---\r\n";

                    // Generate the buffer maps.
                    SummaryText = SummaryText + "#### Map of the CAN Buffer Frame for Message " + myName + " ####\r\n";
                    // FrameMap(false) maps the unshifted CAN buffer, and calling it rebuilds
                    // myBuffMap.
                    SummaryText = SummaryText + this.FrameMap(false, this, e);
                    SummaryText = SummaryText + "#### (END) Map of the CANBuffer Frame for Message " + myName + " ####\r\n";

                    // The working-buffer map is added only when myNumBytes is below 8, the only
                    // case in which FindShiftBytes produces nonzero shifts.
                    if (myNumBytes < 8)
                    {
                        SummaryText = SummaryText + "#### Map of the Working Buffer Frame for Message " + myName + " ####\r\n";
                        SummaryText = SummaryText + this.FrameMap(true, this, e);
                        SummaryText = SummaryText + "#### (END) Map of the Working Buffer Frame for Message " + myName + " ####\r\n";
                    }
                }
                else
                    SummaryText = SummaryText + "            Multi-Packet : " + this.MultiPacket + "\r\n";



                // Dump Parsing Errors (if there are any)
                if (myParseErrors != null && myParseErrors != "")
                    SummaryText = SummaryText + "***Message Parsing Error(s)***\r\n" + myParseErrors + "***(END) Message Parsing Error(s)***\r\n";

                if (myParseWarnings != null && myParseWarnings != "")
                    SummaryText = SummaryText + "***Message Parsing Warning(s)***\r\n" + myParseWarnings + "***(END) Message Parsing Warning(s)***\r\n";

                // Signal summaries test against maxNumBytes, so editor messages up to 64 bytes
                // still list their signals even though the byte maps above were skipped.
                if ((myNumBytes <= maxNumBytes) && !SignalsOutOfBounds)
                {
                    // Loop through all of the signals in this message and add the signal summary
                    int mycount = 1;
                    foreach (DBCSignal msig in mySignals)
                    {
                        // mycount numbers the signals from 1 in list order.
                        SummaryText = SummaryText + "=== Signal #" + mycount++ + " ===" +
                            msig.TextSummary(this, e);
                    }
                }

                // Summary Footer
                SummaryText = SummaryText + "---End of Text Summary of a DBC Message---\r\n\r\n";
            }
            catch (Exception er)
            {
                // The exception text goes into the report rather than into myParseErrors.
                SummaryText = SummaryText + "***Error in DBCMessage.TextSummary***\r\n" + er.ToString() + "\r\n";
            }

            return (SummaryText);
        }


        //=============================================================
        // Returns a string that contains an XML summary of this message
        //=============================================================
        public string XMLSummary(object sender, System.EventArgs e)
        {
            string SummaryText = "";

            try
            {
                // Builds one DBCMessage element with its attributes written one per line;
                // whichever branch runs below closes the opening tag with '>'.
                SummaryText = SummaryText + "   <DBCMessage\r\n";
                SummaryText = SummaryText + "       id='" + myID + "'\r\n";

                SummaryText = SummaryText + "       hexid='" + this.HexID + "'\r\n";

                if (myIDType == DBC2PCK.ExtendedType)
                {
                    SummaryText = SummaryText + "       idext='" + myExtID + "'\r\n";
                    SummaryText = SummaryText + "       hexidext='" + this.HexExtID + "'\r\n";
                }

                SummaryText = SummaryText + "       name='" + myName + "'\r\n";
                SummaryText = SummaryText + "       numbytes='" + myNumBytes + "'\r\n";

                SummaryText = SummaryText + "       idtypedetect='" + myIDType + "'\r\n";
                SummaryText = SummaryText + "       sourcedevice='" + mySourceDevice + "'\r\n";

                if (myNumBytes <= maxNumBytes)
                    SummaryText = SummaryText + "       numsignals='" + myNumSignals + "'\r\n";

                SummaryText = SummaryText + "       priority='" + this.Priority + "'\r\n";
                SummaryText = SummaryText + "       sourceaddr='" + this.SourceAddress + "'\r\n";

                // Uses the same condition as TextSummary to decide whether the J1939 attributes
                // appear.
                if ((myPCKType == DBC2PCK.ExtendedType) || ((myIDType == DBC2PCK.ExtendedType) && (myPCKType != DBC2PCK.StandardType)))
                {
                    SummaryText = SummaryText + "       reserved='" + this.Reserved + "'\r\n";
                    SummaryText = SummaryText + "       datapage='" + this.DataPage + "'\r\n";
                    SummaryText = SummaryText + "       pduformat='" + this.PDUFormat + "'\r\n";
                    SummaryText = SummaryText + "       pduspecific='" + this.PDUSpecific + "'\r\n";
                    SummaryText = SummaryText + "       pgnvalue='" + this.PGNValue + "'\r\n";
                }

                SummaryText = SummaryText + "       msgheader='" + myMsgHeaderStr + "'\r\n";
                SummaryText = SummaryText + "       pcktype='" + myPCKType + "'\r\n";

                // The byte lists are written only when the 8-byte analysis applies, and the
                // EmptyByte and ByteShift arrays they read exist only if the constructor ran its
                // byte passes; when it skipped them, as for EditorType, the lists stay empty.
                if ((myNumBytes <= 8) && !SignalsOutOfBounds)
                {
                    SummaryText = SummaryText + "       emptybyte='";
                    // Each flag becomes the first letter of True or False followed by ':', as in
                    // 'F:F:F:F:F:F:T:T:'.
                    if (this.EmptyByte != null)
                        for (int i = 0; i < 8; i++)
                            SummaryText = SummaryText + this.EmptyByte[i].ToString().Substring(0, 1) + ":";
                    SummaryText = SummaryText + "'\r\n";

                    SummaryText = SummaryText + "       byteshift='";
                    // Shifts are written the same way, as in '2:2:2:2:2:2:-1:-1:'.
                    if (this.ByteShift != null)
                        for (int i = 0; i < 8; i++)
                            SummaryText = SummaryText + this.ByteShift[i].ToString() + ":";
                    SummaryText = SummaryText + "'>\r\n";


                    // Loop here
                    foreach (DBCSignal msig in mySignals)
                    {
                        // Each signal contributes its own XML inside the message element.
                        SummaryText = SummaryText + msig.XMLSummary(this, e);
                    }
                }
                else
                    SummaryText = SummaryText + "       multipacket='T'>\r\n";

                // Convert error parsing strings so far
                // MUST : Convert & to &amp when outputting XML
                if (myParseErrors != "")
                    SummaryText = SummaryText + "       <ParseErrors>" + myParseErrors.Replace("&", "&amp;") + "</ParseErrors>";

                SummaryText = SummaryText + "   </DBCMessage>\r\n";
            }
            catch (Exception er)
            {
                // The exception text is escaped for '&' in the same way as the error list.
                SummaryText = SummaryText + "   <Error.DBCMessage.XMLSummary>\r\n" + er.ToString().Replace("&", "&amp;") + "\r\n   </Error.DBCMessage.XMLSummary>\r\n";
            }

            return (SummaryText);
        }


        // (API) Get the Last Signal Summary
        public string LastSigSummary()
        {
            string RetVal;

            // Oversized messages have no signal list, so the bound is tested before mySignals is
            // read.
            if (myNumBytes <= maxNumBytes)
            {
                if (mySignals.Count > 0)
                {
                    // Only the last signal in the list is described.
                    DBCSignal tmpSig = mySignals[mySignals.Count - 1];

                    RetVal = "== Summary for DBCSignal " + myName + "_" + tmpSig.Name + " ==\r\n\r\n";
                    RetVal = RetVal + "  SDM-CAN Data Type : " + tmpSig.CANDataType;
                    // The four branches only choose the wording for byte order and sign.
                    if (tmpSig.LSBFirst)
                        if (tmpSig.Signed)
                            RetVal = RetVal + "  (Signed Integer, LSB first)\r\n";
                        else
                            RetVal = RetVal + "  (Unsigned Integer, LSB first)\r\n";
                    else
                        if (tmpSig.Signed)
                        RetVal = RetVal + "  (Signed Integer, MSB first)\r\n";
                    else
                        RetVal = RetVal + "  (Unsigned Integer, MSB first)\r\n";
                    // Shows the forward working-buffer start bit, then the backward one in
                    // brackets.
                    RetVal = RetVal + "  SDM-CAN Start Bit : " + tmpSig.StartBitWBFw + " [" + tmpSig.StartBitWBBw + "]\r\n";
                    RetVal = RetVal + "  Number of Bits : " + tmpSig.NumBits + "\r\n";
                    RetVal = RetVal + "  Number of Values : 1\r\n";
                    RetVal = RetVal + "  Alias : " + tmpSig.Alias + "\r\n";
                    RetVal = RetVal + "  Multiplier : " + tmpSig.Mult + "\r\n";
                    RetVal = RetVal + "  Offset : " + tmpSig.Offset + "\r\n";
                    RetVal = RetVal + "  Units : " + tmpSig.Units + "\r\n";
                    RetVal = RetVal + "\r\n== (END) Summary for DBCSignal " + myName + "_" + tmpSig.Name + " ==\r\n\r\n";
                }
                else // No Signals
                {
                    RetVal = "No Signals available in Message : " + myName + " (ID:" + myID + ") [0x" + this.HexID + "]";
                }
            }
            else // multi-packet
            {
                RetVal = "Multi-Packet Messages Not Supported";
            }

            return (RetVal);
        }


        //=============================================================================================
        // This method is the new buffer arrangment.. it considers that all data should be pushed forward
        // In this version, the buffer map needs to be recalculated every time it is called.  That should be fine since
        // this method is only called from FrameMap and FrameMapXML
        //=============================================================================================
        private void BufferMap(bool Shifted, object sender, System.EventArgs e)
        {
            int TmpStart, TmpEnd;

            // A fresh 64-entry map on every call, one FrameBit per bit of an 8-byte frame, so no
            // marks survive from an earlier shifted or unshifted build.
            myBuffMap = new FrameBit[64];
            for (int i = 0; i < 64; i++)
                myBuffMap[i] = new FrameBit();

            foreach (DBCSignal tmpSig in mySignals)
            {
                // LSB-first signals are given as a DBC start bit plus a length and converted bit
                // by bit below; MSB-first signals already carry backward-numbered start and end
                // positions.
                if (tmpSig.LSBFirst)
                {
                    if (Shifted)
                    {
                        // In the shifted map the range moves by BitShift, so StartBit 4 with
                        // BitShift 16 covers bits 20 to 19+NumBits.
                        TmpStart = tmpSig.StartBit + tmpSig.BitShift;
                        TmpEnd = tmpSig.StartBit + tmpSig.NumBits - 1 + tmpSig.BitShift;
                    }
                    else
                    {
                        TmpStart = tmpSig.StartBit;
                        TmpEnd = tmpSig.StartBit + tmpSig.NumBits - 1;
                    }

                }
                else
                {
                    if (Shifted)
                    {
                        // Unshifted Bw value converted to shifted fw value
                        TmpStart = tmpSig.StartBitWBBw;
                        TmpEnd = tmpSig.EndBitWBBw;
                    }
                    else
                    {
                        // NOTE : StartBitWBBw does not append the Byte Shift.. so have to convert
                        TmpStart = tmpSig.StartBitCBBw;
                        TmpEnd = tmpSig.EndBitCBBw;
                    }
                }

                // Walks each bit position of the signal; the range is inclusive, and if TmpEnd is
                // below TmpStart nothing is marked.
                for (int i = TmpStart; i <= TmpEnd; i++)
                {
                    int TmpBw;
                    // LSB-first positions pass through DBC2BuffFw and Fw2Bw to reach the backward
                    // numbering that MSB-first positions already use.
                    if (tmpSig.LSBFirst)
                        TmpBw = tmpSig.Fw2Bw(tmpSig.DBC2BuffFw(i));
                    else
                        TmpBw = i;

                    // Create a map where there is are 64 sets of incremental pairs that need to be sorted to 
                    // get a buffer frame
                    int TmpFw = -TmpBw - 1;
                    // Backward positions run from -1 to -64, so -TmpBw-1 gives array indexes 0 to
                    // 63, and a value outside that range leaves BufferMap with an exception. For
                    // TmpBw = -10: index 9, CANBuffFwID 55, OrigByte 1, OrigOffset 6.
                    myBuffMap[TmpFw].CANBuffBwID = TmpBw;
                    myBuffMap[TmpFw].CANBuffFwID = TmpBw + 65;
                    myBuffMap[TmpFw].OrigOffset = 7 - ((-TmpBw - 1) % 8);
                    myBuffMap[TmpFw].OrigByte = (-TmpBw - 1) / 8;
                    // A later signal covering the same bit overwrites the name and type stored by
                    // an earlier one.
                    myBuffMap[TmpFw].SignalName = tmpSig.Name;
                    myBuffMap[TmpFw].CANDataType = tmpSig.CANDataType;
                    // Single-bit signals get no start, LSBit or MSBit marks; for longer ones the
                    // first bit walked is marked as start and LSBit, and the last as MSBit.
                    if (tmpSig.NumBits > 1)
                    {
                        if (i == TmpStart)
                        {
                            myBuffMap[TmpFw].StartBitPK = true;
                            myBuffMap[TmpFw].LSBit = true;
                        }

                        if (i == TmpEnd)
                        {
                            myBuffMap[TmpFw].MSBit = true;
                        }
                    }
                }
            }
        }

        // API access to FrameMap for generator
        public string FrameMap(bool Shifted, object sender, System.EventArgs e)
        {
            int ByteRep;

            // The map is rebuilt before printing, so the Shifted argument decides which buffer is
            // shown.
            BufferMap(Shifted, this, e);

            string RetVal = "";
            RetVal = "Incoming Bit: [OrigBit (Byte,Offset)][BuffFW]";
            RetVal = RetVal + "[BuffBW] MsgName | DataType |";
            RetVal = RetVal + " {MSBit or LSBit} | {PckLst StartBit}  \r\n";

            // Bits are printed in array order, numbered 1 to 64 and eight to a byte, with each
            // line's text taken from FrameBit.BitString.
            for (int i = 0; i < 8; i++)
            {
                RetVal = RetVal + "-- Byte " + i + " --\r\n";

                for (int j = 0; j < 8; j++)
                {
                    // ByteRep is the array index: byte 2, bit 3 is index 19 and is printed as 20.
                    ByteRep = (8 * i) + j;
                    RetVal = RetVal + (ByteRep + 1).ToString() + ": " +
                        myBuffMap[ByteRep].BitString + "\r\n";
                }
                RetVal = RetVal + "-- (END) Byte " + i + " --\r\n";
            }

            return (RetVal);
        }

        //=============================================================================================
        // This method returns an XML version of the buffer map for the shifted or unshifted buffer.
        //=============================================================================================
        public string FrameMapXML(bool Shifted, object sender, System.EventArgs e)
        {
            int ByteRep;

            BufferMap(Shifted, this, e);

            // The shifted attribute holds the first letter of True or False.
            string RetVal = "         <FrameMap shifted='" + Shifted.ToString().Substring(0, 1) + "'>\r\n";

            for (int i = 0; i < 8; i++)
            {
                RetVal = RetVal + "               <Byte id='" + i + "'>\r\n";

                for (int j = 0; j < 8; j++)
                {
                    ByteRep = (8 * i) + j;
                    // Bit ids are 1-based as in the text map, and the content comes from
                    // FrameBit.BitXML.
                    RetVal = RetVal + "                  <Bit id='" + (ByteRep + 1).ToString() + "'>" +
                        myBuffMap[ByteRep].BitXML + "\r\n";
                }
                RetVal = RetVal + "               </Byte>\r\n";
            }

            RetVal = RetVal + "         </FrameMap>\r\n";

            return (RetVal);
        }


        // Signal Comparer Function
        private static int CompSigsByName(DBCSignal x, DBCSignal y)
        {
            // Sorting with this puts null entries before any signal and otherwise orders by Name
            // using String.CompareTo, which compares by the current culture.
            if (x == null)
            {
                if (y == null)
                {
                    return 0; // If x is null and y is null they are equal
                }
                else
                {
                    return -1; // If x is null and y is not null, y is greater
                }
            }
            else
            {
                if (y == null)
                {
                    return 1; // If x is not null and y is null, x is greater
                }
                else
                // Compare by name
                {
                    return x.Name.CompareTo(y.Name);
                }
            }
        }


        //==============================================================================
        // Check if bit values are out of bounds of bytes if known.
        // Called from Message Constructor
        public void CheckSignalBoundaries()
        {
            try
            {
                // Stops at the first offending signal, and the flag is never reset, so one bad
                // signal marks the whole message.
                if (mySignals != null)
                {
                    if (mySignals.Count > 0)
                    {
                        foreach (DBCSignal msig in mySignals)
                        {
                            // With maxNumBytes 8, a start bit above 63 (such as 70) or more than
                            // 64 bits fails; forward working-buffer start or end positions below 1
                            // fail too.
                            if ((msig.StartBit > (maxNumBytes * 8 - 1)) || // Starting bit is outside of the bounds of bytes
                                (msig.NumBits > (maxNumBytes * 8)) || // Number of bits is larger than available bytes
                                (msig.EndBitWBFw < 1) ||
                                (msig.StartBitWBFw < 1))
                            {
                                SignalsOutOfBounds = true;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                myParseErrors = myParseErrors + "***Error in DBCMessage.CheckSignalBoundaries***\r\n" + er.ToString() + "\r\n";
            }
        }

        //===============================================================================
        // Get and Set Accessors for class parameters
        //===============================================================================
        public uint ID { get { return myID; } set { myID = value; } }
        /// <summary>
        /// Uppercase hex with no prefix, so 512 gives '200'; callers add the '&amp;H' or '0x'
        /// prefix.
        /// </summary>
        public string HexID
        {
            get
            {
                return String.Format("{0:X}", myID);
            }
        }

        //==============================================================================
        // ExtID
        // 29-bit identifier as given in the DBC file.
        //==============================================================================
        public uint ExtID { get { return myExtID; } set { myExtID = value; } }
        /// <summary>
        /// Same format for the undecoded header ID, so 0x98FEF100 gives '98FEF100'.
        /// </summary>
        public string HexExtID
        {
            get
            {
                return String.Format("{0:X}", myExtID);
            }
        }

        // Priority
        public uint Priority
        {
            get
            {
                // For standard IDs priority is myID / 256, the top three of 11 bits (512 gives 2);
                // for extended IDs it is bits 26 to 28 (0x18FEF100 gives 6). Any other type falls
                // back to the 11-bit rule.
                if (myIDType == DBC2PCK.StandardType)
                    return (myID / 256);
                else if (myIDType == DBC2PCK.ExtendedType)
                    return (myID / 0x4000000);
                else return (myID / 256);
            }
        }

        /// <summary>
        /// The low byte of myID, so 0x18FEF100 gives 0; for standard IDs it is the low 8 of the 11
        /// bits.
        /// </summary>
        public uint SourceAddress { get { return (myID % 256); } }

        public int Reserved
        {
            get
            {
                // Bit 25 of myID; 0x18FEF100 gives 0.
                return (System.Convert.ToInt16((myID / (0x1 << 25)) % 2));
            }
        }

        public int DataPage
        {
            get
            {
                // Bit 24 of myID; 0x18FEF100 gives 0.
                return (System.Convert.ToInt16((myID / ((1 << 24))) % 2));
            }
        }

        public int PDUFormat
        {
            get
            {
                // Bits 16 to 23 of myID; 0x18FEF100 gives 0xFE, which is 254.
                return (System.Convert.ToInt16((myID / 0x10000) % 0x100));
            }
        }

        public int PDUSpecific
        {
            get
            {
                // Bits 8 to 15 of myID; 0x18FEF100 gives 0xF1, which is 241.
                return (System.Convert.ToInt16(((myID % 0x10000) / 0x100)));
            }
        }

        public int PGNValue
        {
            get
            {
                // Combines only PDU format and PDU specific, without the data page or reserved
                // bits: 254 * 256 + 241 = 65265 for 0x18FEF100.
                return (PDUFormat * 256) + PDUSpecific;
            }
        }


        public string Name { get { return myName; } set { myName = value; } }
        /// <summary>
        /// Setting NumBytes does not rerun the byte passes; EmptyByte, ByteShift and the signals'
        /// bit shifts keep the values computed at construction.
        /// </summary>
        public int NumBytes { get { return myNumBytes; } set { myNumBytes = value; } }
        public string SourceDevice { get { return mySourceDevice; } set { mySourceDevice = value; } }
        public int NumSignals { get { return myNumSignals; } set { myNumSignals = value; } }
        /// <summary>
        /// Returns the list itself, so changes made through it affect all later output.
        /// </summary>
        public List<DBCSignal> Signals { get { return mySignals; } set { mySignals = value; } }
        public string WholeMsgStr { get { return myWholeMsgStr; } set { myWholeMsgStr = value; } }
        public string MsgHeaderStr { get { return myMsgHeaderStr; } set { myMsgHeaderStr = value; } }
        public int PCKType { get { return myPCKType; } }
        public int IDType { get { return myIDType; } }


        // Access for byte diagnostics
        public bool[] EmptyByte { get { return myByteEmpty; } }

        /// <summary>
        /// Returns the array itself, which is null when the constructor skipped the byte passes.
        /// </summary>
        public int[] ByteShift { get { return myByteShift; } }

        /// <summary>
        /// Null until FrameMap or FrameMapXML has run.
        /// </summary>
        public FrameBit[] BuffMap { get { return myBuffMap; } }

        public string ParseErrors { get { return myParseErrors; } }

        public string ParseWarnings { get { return myParseWarnings; } }

        /// <summary>
        /// True for messages over maxNumBytes or with out-of-bounds signals, the same two
        /// conditions that skip the byte analysis.
        /// </summary>
        public bool MultiPacket { get { return ((myNumBytes > maxNumBytes) || SignalsOutOfBounds); } }

        public bool ZeroAssumedEight { get { return myZeroAssumedEight; } }
    }
}
