/*
 * Parses one signal line of the database file into name, bit layout, scaling, limits, units and
 * client list, and derives the bit and byte positions a pick list needs. The constructor does all
 * parsing and collects failures in a parse-error text instead of throwing, so a partly parsed
 * signal still produces summaries. File bit numbers become a forward 64-to-1 buffer index, its
 * negative -1-to-64 twin, byte indices, and work-buffer positions after BitShift is applied. Alias
 * and Description are rebuilt on every read from the parent message's type and name and from
 * duplicate counters the caller sets.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DBC2PCK
{
	internal class DBCSignal
	{
        // part of a PCK pick list
        private string  myName;
        private int     myStartBit;
        private int     myNumBits;
        /// <summary>
        /// 0 for integer when the bit layout parsed, 2 when it could not be parsed. CANDataType
        /// treats every non-zero value as a float.
        /// </summary>
        private int     myDataRep;
		private int     myDBCDataType;
        private bool    myLSBFirst;
        /// <summary>
        /// Cleared by the constructor; when true, both summaries add a byte-order warning.
        /// </summary>
        private bool    myByteOrderWarning = false;
        private bool    mySigned;
        private float   myMult;
        private float   myOffset;
        private float   myMinVal;  // minimum signal value allowed
        private float   myMaxVal;  // maximum signal value allowed
        private string  myUnits;
        private string  myClientDevices;  // CAN clients using the signal (comment)
        private string  mySignalStr;
        /// <summary>
        /// Null until the first failure is recorded. Both summaries test for null to decide whether
        /// to emit an error section, and each entry ends in \r\n.
        /// </summary>
        private string  myParseErrors;
        /// <summary>
        /// 0 means the alias is unique; a value n &gt; 0 is appended to the alias as its number.
        /// </summary>
        private int     myDuplicateAlias; //indicates if is a duplicate alias and if so what number duplicate
        private const int MAX_ALIAS_LENGTH = 12;
        /// <summary>
        /// Used instead of MAX_ALIAS_LENGTH when the parent's PCKType is 5.
        /// </summary>
        private const int MAX_GPK_ALIAS_LENGTH = 34;

        /// <summary>
        /// Same scheme as myDuplicateAlias, but appended to Description, which has no length limit.
        /// </summary>
        private int myDuplicateDescription; //indicates if is a duplicate description and if so what number duplicate

        private DBCMessage myParent = null;
        /// <summary>
        /// Defaults to 0, so the work-buffer positions equal the CAN-buffer positions until
        /// BitShift is set.
        /// </summary>
        private int myBitShift = 0;

		public DBCSignal(string theSignalStr, object sender, EventArgs e)
		{
            // sender must be the owning DBCMessage. This cast sits outside the try, so any other
            // type throws to the caller, and Alias and Description later read PCKType and Name
            // from this parent.
            myParent = (DBCMessage)sender;
            mySignalStr = theSignalStr;
            // The ':' word normally sits at index 2; a multiplexer marker moves it to 3, and every
            // later field is read relative to this index.
            int index = 2;
            try
            {
                //break the signal text into its constituent parts
                theSignalStr = theSignalStr.TrimStart(" ".ToCharArray());
                // Splitting on single spaces turns a double space into an empty word. Example line
                // ` SG_ EngineSpeed : 24|16@1+ (0.125,0) [0|8031.875] "rpm" ECU1,ECU2` gives SG_,
                // EngineSpeed, :, 24|16@1+, (0.125,0), [0|8031.875], "rpm", ECU1,ECU2.
                string[] words = theSignalStr.Split(" ".ToCharArray());
                
                // Words[0] = SG_
                // Words[1] = SignalName
                // Words[2] = : or multiplexer designator such as m10 or M  
                myName = words[1];
                // If no word is ':', the index runs past the array and the catch records the
                // exception as a parse error.
                while (words[index] != ":")
                {
                    index++;
                }
                // Applies only to PCKType 5 with exactly one word before ':'. For example, Temp m3
                // becomes Temp_m3, so multiplexed signals sharing a name stay distinct.
                if (myParent.PCKType == DBC2PCK.EditorType && index == 3) // GPK
                {          
                    // Extended Multiplexing Designator, attach it to the signal name to make it unique
                    myName = myName + "_" + words[2];
                }

                // 3. Process datarep 
                if (words[index + 1].Contains("@"))
                {
                    this.myDataRep = 0; // Integer
                    // 3.2 Get the startbit and numbits
                    string[] strBuff = words[index + 1].Split("|".ToCharArray());
                    // For 24|16@1+, start bit 24 comes from the text before '|' and 16 bits from
                    // the text between '|' and '@'. ToInt16 throws for values above 32767, which
                    // lands in the catch.
                    myStartBit= Convert.ToInt16(strBuff[0]);  // The bit that starts
                    strBuff = strBuff[1].Split("@".ToCharArray());
                    myNumBits = Convert.ToInt16(strBuff[0]); // Num bits
                    // The first character after '@' selects the order: '1' means LSB first
                    // (Intel), anything else MSB first. The second character '-' means signed, and
                    // '+' or anything else unsigned.
                    myLSBFirst    = strBuff[1].Substring(0, 1) == "1" ? true : false;
                    myByteOrderWarning = false;
                    mySigned = strBuff[1].Substring(1, 1) == "-"? true : false;
                }
                else
                {
                    myDataRep = 2; // Other
                    // Start bit, bit count, order and sign keep their default zero or false
                    // values. Parsing still goes on to read scaling, limits and units.
                    myParseErrors = myParseErrors + "Cannot identify StartBit, NumBits, LSBFirst, and Signed (no @ symbol)\r\n";
                }

                // (0.125,0) splits at the comma into multiplier 0.125 and offset 0 once the
                // brackets are stripped.
                string[] tblAry = words[index + 2].Split(",".ToCharArray());
                myMult   = Convert.ToSingle(tblAry[0].Replace("(", ""), CultureInfo.InvariantCulture);
                myOffset = Convert.ToSingle(tblAry[1].Replace(")", ""), CultureInfo.InvariantCulture);

                // Process Units
                // If we have a unit of measure and if it is in 3 or more parts
                // We have to put it back together again

                tblAry = words[index + 3].Split("|".ToCharArray());
                // [0|8031.875] splits at '|' into minimum 0 and maximum 8031.875.
                myMinVal = Convert.ToSingle(tblAry[0].Replace("[", ""), CultureInfo.InvariantCulture);
                myMaxVal = Convert.ToSingle(tblAry[1].Replace("]", ""), CultureInfo.InvariantCulture);

                // A unit may contain spaces and so span several words. The scan stops at the first
                // word that ends in a quote: "km h" arrives as "km and h" and is rejoined as km h.
                int unitEndLoc = index + 4;
                while (words[unitEndLoc].EndsWith("\"") == false)
                {
                    unitEndLoc++;
                }
                for (int i = (index + 4); i <= unitEndLoc; i++)
                {
                     // myUnits starts null, and C# concatenation treats null as an empty string,
                     // so the first pass needs no special case.
                     myUnits = myUnits + words[i].Replace("\"", "") + " ";
                }

                myUnits = myUnits.TrimEnd(' ');
                // An empty quoted unit ("") strips to an empty string and is reported as None.
                if (myUnits == "")
                    myUnits = "None";

                // CAN Clients using this signal
                // These are CAN devices that generate or are posed to generate, consume, 
                // or arbitrate this signal.
                myClientDevices =  words[unitEndLoc + 1];
                // A double space after the unit leaves an empty word here, so the client list is
                // taken from the next word.
                if (words[unitEndLoc + 1] == "")
                    myClientDevices = words[unitEndLoc + 2]; //Some have a space between " and "  
            }
            catch (Exception ex)
            {
                // Fields parsed before the failure keep their values and later ones keep their
                // defaults. The full exception text is appended to the error list.
                myParseErrors = myParseErrors + "***Error in DBCSignal Constructor***\r\n" + ex.ToString() + "\r\n";
            }
		}

        /// <summary>
        /// Builds the human-readable block for one signal from the parsed fields and the derived
        /// Alias, Description, bit, byte and data-type values. If any read throws, the text built
        /// so far is returned with the exception appended.
        /// </summary>
        public string TextSummary(object sender, EventArgs e)
        {
            string Summary = "";
            try
            {
                Summary = "---DBC Signal Start---\r\n";
                Summary = Summary + "The Raw Signal Text : " + mySignalStr + "\r\n";
                Summary = Summary + "The Signal Name : " + myName + "\r\n";
                Summary = Summary + "Picklist Alias : " + Alias + "\r\n";
                Summary = Summary + "Picklist Description : " + Description + "\r\n";
                Summary += " *** Bit Mapping Section *** \r\n";
                Summary = Summary + "                                The DBC Start Bit :  " + myStartBit.ToString() + "\r\n";
                Summary = Summary + "                               The Number of Bits :  " + myNumBits.ToString() + "\r\n";
                Summary = Summary + "         The CANBuff Positive (64 to 1) Start Bit :  " + StartBitCBFw.ToString() + "\r\n";
                Summary = Summary + "        The CANBuff Positive (64 to 1) Ending Bit :  " + EndBitCBFw.ToString() + "\r\n";
                Summary = Summary + "       The CANBuff Negative (-1 to -64) Start Bit : " + StartBitCBBw.ToString() + "\r\n";
                Summary = Summary + "      The CANBuff Negative (-1 to -64) Ending Bit : " + EndBitCBBw.ToString() + "\r\n";
                Summary = Summary + "                           The CANBuff Start Byte :  " + StartByteCB.ToString() + "\r\n";
                Summary = Summary + "                             The CANBuff End Byte :  " + EndByteCB.ToString() + "\r\n";
                Summary = Summary + "       The CANBuff to WorkingBuff Bit Shift Value :  " + BitShift.ToString() + "\r\n";
                Summary = Summary + "        The WorkBuff Positive (64 to 1) Start Bit :  " + StartBitWBFw.ToString() + "\r\n";
                Summary = Summary + "       The WorkBuff Positive (64 to 1) Ending Bit :  " + EndBitWBFw.ToString() + "\r\n";
                Summary = Summary + "      The WorkBuff Negative (-1 to -64) Start Bit : " + StartBitWBBw.ToString() + "\r\n";
                Summary = Summary + "     The WorkBuff Negative (-1 to -64) Ending Bit : " + EndBitWBBw.ToString() + "\r\n";
                // The pick-list start bits are the work-buffer start bits, repeated under a second
                // heading.
                Summary = Summary + "    The CSI-Picklist Positive (64 to 1) Start Bit :  " + StartBitWBFw.ToString() + "\r\n";
                Summary = Summary + "  The CSI-Picklist Negative (-1 to -64) Start Bit : " + StartBitWBBw.ToString() + "\r\n";
                Summary += " *** Bit Mapping Section (END) *** \r\n";
                Summary =  Summary + "Numeric Representation (0=integer,1=float,2=other) : " + myDataRep.ToString() + "\r\n";
                Summary =  Summary + "LSBFirst:Byte Conv. (True=LSB first/Intel, False=MSB first/Motorola) : " + myLSBFirst.ToString() + "\r\n";
                if (myByteOrderWarning)
                {
                    Summary = Summary + "Byte Order Warning : End bit in opposite direction of convention.\r\n";
                }
                Summary =  Summary + "Signed Representation (True=signed, False=unsigned) : " + mySigned.ToString() + "\r\n";
                // CANDataType is computed on each read and may append to the parse errors, which
                // are only printed after it.
                Summary =  Summary + "Picklist Datatype (1=MSBUInt,2=LSBUInt,3=MSBSInt,4=LSBSInt,5=MSBIEEE4,6=LSBIEEE4 ) : " + CANDataType.ToString() + "\r\n";
                Summary =  Summary + "The Multiplier : " + myMult.ToString() + "\r\n";
                Summary =  Summary + "The Offset : " + myOffset.ToString() + "\r\n";
                Summary =  Summary + "Minimum signal value allowed : " + myMinVal.ToString() + "\r\n";
                Summary =  Summary + "Maximum signal value allowed : " + myMaxVal.ToString() + "\r\n";
                Summary =  Summary + "The Units of Measure : " + myUnits + "\r\n";
                Summary =  Summary + "CAN Clients using this Signal value : " + myClientDevices + "\r\n";
                if (myParseErrors != null)  
                    Summary =  Summary + "***Signal Parsing Error(s) : " + myParseErrors;
                Summary += "---DBC Signal End---\r\n";
            }

            catch (Exception ex)
            {
                Summary =  Summary + "***Error in DBCSignal.TextSummary\r\n***" + ex.ToString() + "\r\n";
            }
            return Summary;
        }


        /// <summary>
        /// Builds a DBCSignal XML element for one signal. Values go between single quotes as they
        /// stand, and the raw signal line is kept as element text. bitshift is read from the field,
        /// and the pick-list start bits are the work-buffer ones.
        /// </summary>
        public string XMLSummary(object sender, EventArgs e)
        {
            string Summary = "";
            try
            {
                Summary = "        <DBCSignal \r\n";
                Summary =  Summary + "                name='" + myName + "'\r\n";
                Summary =  Summary + "                alias='" + Alias + "'\r\n";
                Summary =  Summary + "                descr='" + Description + "'\r\n";
                Summary =  Summary + "                dbcStartBit='" + myStartBit.ToString() + "'\r\n";
                Summary =  Summary + "                numbits='" + myNumBits.ToString() + "'\r\n";
                Summary =  Summary + "                bitshift='" + myBitShift.ToString() + "'\r\n";
                Summary =  Summary + "                startbitpkfw='" + StartBitWBFw.ToString() + "'\r\n";
                Summary =  Summary + "                startbitpkbw='" + StartBitWBBw.ToString() + "'\r\n";
                Summary =  Summary + "                numrep='" + myDataRep.ToString() + "'\r\n";
                Summary =  Summary + "                LSBFirst='" + myLSBFirst.ToString() + "'\r\n";
                Summary =  Summary + "                signed='" + mySigned.ToString() + "'\r\n";
                Summary =  Summary + "                pkdatatype='" + CANDataType.ToString() + "'\r\n";
                Summary =  Summary + "                mult='" + myMult.ToString() + "'\r\n";
                Summary =  Summary + "                offset='" + myOffset.ToString() + "'\r\n";
				Summary =  Summary + "                minallow='" + myMinVal.ToString() + "'\r\n";
				Summary =  Summary + "                maxallow='" + myMaxVal.ToString() + "'\r\n";
                Summary =  Summary + "                units='" + myUnits + "' >\r\n";
                if (myByteOrderWarning)
                {
                    Summary = Summary + "            <BOWarning>End bit in opposite direction of convention</BOWarning>\r\n";
                }
                Summary =  Summary + "                <CANClients>" + myClientDevices + "</CANClients>\r\n";
                if (myParseErrors != null)
                    Summary =  Summary + "             <ParseErrors>" + myParseErrors.Replace("&", "&amp;") + "</ParseErrors>";
                Summary = Summary + "                <RawSignal>" + mySignalStr + "</RawSignal>\r\n";
                Summary = Summary + "        </DBCSignal>\r\n";
            }

            catch (Exception ex)
            {
                Summary = Summary + "<Error.DBCSignal.XMLSummary>\r\n" + ex.ToString() + "\r\n<Error.DBCSignal.XMLSummary>\r\n";
            }
            return Summary;
        }


        /// <summary>
        /// Maps a file bit number to the forward index: byte 0 covers 64..57 and byte 7 covers
        /// 8..1, with a byte's bit 7 highest. For example, bit 0 gives 65 − (0 + 8) = 57, bit 7
        /// gives 64, bit 24 gives 65 − (24 + 8) = 33, and bit 39 gives 65 − (32 + 1) = 32.
        /// </summary>
        public int DBC2BuffFw(int theDBCBit)
        {
            // Convert a DBC bit number to a CANBuff Forward value (64 to 1)
            return (65 - ((theDBCBit / 8 * 8) + (8 - (theDBCBit % 8))));
        }
        /// <summary>
        /// Turns the forward index into the backward one: 64 becomes -1 and 1 becomes -64.
        /// </summary>
        public int Fw2Bw(int theFwBit)
        {
            return (theFwBit - 65);
        }
        /// <summary>
        /// Takes the digit count of myDuplicateAlias (1 up to 9, 2 up to 99, 3 up to 999, 4 above)
        /// and parses that many trailing characters of theAlias. It returns 0 when they are not
        /// numeric. For example, a counter of 12 and the name Speed07 parse "07" to 7.
        /// </summary>
        public int EndNum(string theAlias)
        {
            //get the number of digits at the end of the alias that are duplicates
            int digit = 1;
            if (myDuplicateAlias > 9)
            {
                if (myDuplicateAlias > 99)
                {
                    if (myDuplicateAlias > 999)
                    {
                        digit = 4;
                    }
                    else
                    {
                        digit=3;
                    }
                }
                else
                {
                    digit=2;
                }
            }

            int endnum =0;
            if (int.TryParse(theAlias.Substring(theAlias.Length-digit),out endnum))
            {
                return endnum;
            }
            else
            {
                return 0;
            }
        }

        public string Name
        {
            get
            {
                return myName;
            }
            set
            {
                myName = value;
            }
        }

        /// <summary>
        /// Computed on each read. Without a counter, the name is cut to the limit (12, or 34 when
        /// PCKType is 5). With a counter, the name is cut just enough that name plus counter fits
        /// the limit.
        /// </summary>
        public string Alias
        {
            get
            {
                int maxlength = MAX_ALIAS_LENGTH;
                if (myParent.PCKType == DBC2PCK.EditorType) // This is a GPK has a larger character limit
                    maxlength = MAX_GPK_ALIAS_LENGTH;

                if (myDuplicateAlias > 0)
                {
                    if (myName.Length > maxlength)
                    {
                        // For a name over the limit, room is made for the counter.
                        // WheelSpeedFrontLeft with counter 3 and limit 12 gives WheelSpeedF + 3 =
                        // WheelSpeedF3.
                        return myName.Substring(0, maxlength - myDuplicateAlias.ToString().Length) + myDuplicateAlias.ToString();
                    }
                    else
                    {
                        if (myName.Length + myDuplicateAlias.ToString().Length > maxlength)
                        {
                            // When the name fits but the name plus counter does not, a trailing
                            // digit of the name becomes the tens place of the number. EngineTemp01
                            // with counter 2 reads endnum 1, appends 12, and keeps 12 − (12 + 2 −
                            // 12) = 10 characters, giving EngineTemp12. BrakePedalSw with counter
                            // 2 gives BrakePedalS2.
                            int endnum = EndNum(myName);
                            int appendnum = myDuplicateAlias;
                            if (endnum > 0)
                            {
                                appendnum = myDuplicateAlias + 10 * endnum;
                            }
                            return myName.Substring(0, myName.Length - (myName.Length + appendnum.ToString().Length - maxlength)) + appendnum.ToString();
                        }
                        else
                        {
                            // For example, EngineTemp1 (11 characters) with counter 2 fits
                            // exactly: EngineTemp12.
                            return myName + myDuplicateAlias.ToString();
                        }
                    }
                }
                else
                {
                    if (myName.Length > maxlength)
                    {
                        return myName.Substring(0, maxlength);
                    }
                    else
                    {
                        return myName;
                    }
                }
            }
        } 

		public int StartBit
		{
			get
			{
				return myStartBit;
			}
			set
			{
				myStartBit = value;
			}
		}

        public int BitShift
        {
            get
            {
                return myBitShift;
            }
            set
            {
                myBitShift = value;
            }
        }
		// CANBuff Forward (64 to 1) StartBit
		public int StartBitCBFw
		{
			// In the file, an Intel start bit is the least significant bit, so its forward index
			// is the start. A Motorola start bit is the most significant bit, so the start is
			// NumBits − 1 lower. For example, Motorola start 7 with 16 bits gives 64 − 16 + 1 =
			// 49.
			get
			{
				// Intel = StartBit + NumBits - 1 (convert)
				// Motorola = StartBit (convert)

				if (myLSBFirst == true)
				{
					return DBC2BuffFw(myStartBit);
				}
				else
				{
					return DBC2BuffFw(myStartBit) - myNumBits + 1;
				}
			}
		}

        // CANBuff Backward (-1 to -64) StartBit
		public int StartBitCBBw
		{
			get
			{
				return Fw2Bw(StartBitCBFw);
			}
		}
        // Work Buffer (After Bit Shift) Forward (64 to 1) StartBit
        public int StartBitWBFw
        {
            get
            {
                // With BitShift 8, a CAN-buffer start of 49 becomes 41 in the work buffer.
                return StartBitCBFw - myBitShift;
            }
        }
        // Work + Bit Shift Backward (-1 to -64) StartBit
        public int StartBitWBBw
        {
            get
            {
                return Fw2Bw(StartBitWBFw);
            }
         } 
        public int  StartByteCB
        {
            get
            {
                    // A forward index maps to a byte by 7 − (fw − 1) / 8: 64..57 gives byte 0 and
                    // 8..1 gives byte 7. The lower of the start and end bytes is returned. For
                    // Intel start 24 with 16 bits, start 33 is byte 3 and end 32 is byte 4, so the
                    // result is 3.
                    int x = 7 - (StartBitCBFw-1) / 8;
                    int y = 7 - (EndBitCBFw-1) / 8;
                    if (x < y)
                        return x;
                    else
                        return y;
            }
        }

        public int EndBitCBFw
        {
            // Mirror of StartBitCBFw. For Intel start 24 with 16 bits, the last file bit 39 maps
            // to 32, so the start and end (33 and 32) fall in adjacent bytes. For Motorola, the
            // end is the converted start bit itself, 64 in the example above.
            get
            {
                // Intel =StartBit (convert)
                // Motorola StartBit + NumBits - 1 (convert)

                if (myLSBFirst == true)
                {
                    return DBC2BuffFw(myStartBit + myNumBits - 1);
                }
                else
                {
                    return DBC2BuffFw(myStartBit);
                }
            }
        }

		public int EndBitCBBw
		{
			get
			{
				return Fw2Bw(EndBitCBFw);
			}
		} 

        public int EndBitWBFw
        {
            get
            {
                return EndBitCBFw - myBitShift;
            }
        }

        public int EndBitWBBw
        {
            get
            {
                return Fw2Bw(EndBitWBFw);
            }
        }

        public int EndByteCB
        {						
            get
            {
                    // Same byte mapping as StartByteCB, but the higher byte is returned: 4 in the
                    // Intel example.
                    int x = 7 - (StartBitCBFw-1) / 8;
                    int y = 7 - (EndBitCBFw-1) / 8;
                    if (x > y)
                        return x;
                    else
                        return y;
            }
        }


        // Bit representation information
        // NumBits, Numeric Rep (integer,float,other), LSBFirst, Signed/Unsigned

        public int NumBits
        {
            get
            {
                return myNumBits;
            }
            set
            {
                myNumBits = value;
            }
        }
        /// <summary>
        /// Numeric Representation (integer, float, or other)
        /// </summary>
        public int DataRep
        {
            get
            {
                return myDataRep;
            }
            set
            {
                myDataRep = value;
            }
        }
        
        public bool LSBFirst
        {
            get
            {
                return myLSBFirst;
            }
            set
            {
                myLSBFirst = value;
            }
            
        }

        public bool ByteOrderWarning
        {
            get 
            {
                return myByteOrderWarning;
            }
        }
        public bool Signed
        {
            get
            {
                return mySigned;
            }
            set
            {
                mySigned = value;
            }
        }

        /// <summary>
        /// Integers map to 1–4 by order and sign: LSB first gives 2 unsigned or 4 signed, MSB first
        /// gives 1 unsigned or 3 signed. Any other DataRep, including 2 after a failed parse, is
        /// treated as an IEEE float: 6 for LSB first, 5 for MSB first.
        /// </summary>
        public int CANDataType
        {
            get
            {
                try
                {
                    if (myDataRep == 0) // Integer
                    {
                        if (myLSBFirst == true)
                        // LSBFirst
                        {
                            if (mySigned == true)
                            {
                                return 4; // LSBSInt
                            }
                            else
                            {
                                return 2; // LSBUInt
                            }
                        }

                        else // MSBFirst
                        {
                            if (mySigned == true)
                            {
                                return 3; // MSBSInt
                            }
                            else
                            {
                                return 1; // MSBUInt
                            }
                        }								
                    }
                    else
                    {
                        // Float
                        if (myLSBFirst == true) // LSBFirst
                        {                   
                            return 6;
                        }
                        else // MSBFirst
                        {
                            return 5;
                        }
                    }                    
                }

                catch (Exception ex)
                {
                    // Records the exception and returns -99, which FrameBit.DataType would show as
                    // Unknown.
                    myParseErrors = myParseErrors + "***Error in CANDataType Property Get***\r\n" + ex.ToString() + "\r\n";
                    return -99;
                }
            }
        }
		/// <summary>
		/// Stored apart from CANDataType, which derives its code only from DataRep, LSBFirst and
		/// Signed.
		/// </summary>
		public int DBCDataType
		{
			get
			{
				return myDBCDataType;
			}
			set
			{
				myDBCDataType = value;
			}
		}
        //Scaling related
        public float Mult
        {
            get
            {
                return myMult;
            }
            set
            {
                myMult = value;
            }
        }
        public float Offset
        {
            get
            {
                return myOffset;
            }
            set
            {
                myOffset = value;
            }
        }
        public float MinVal
        {
            get
            {
                return myMinVal;
            }
            set
            {
                myMinVal = value;
            }
        }
        public float MaxVal
        {
            get
            {
                return myMaxVal;
            }
            set
            {
                myMaxVal = value;
            }
        }

        //Metadata
        public string Units
        {
            get
            {
                return myUnits;
            }
            set
            {
                myUnits = value;
            }
        }
        public string ClientDevices
        {
            get
            {
                return myClientDevices;
            }
            set
            {
                myClientDevices = value;
            }
        }


        public string SignalStr
        {
            get
            {
                return mySignalStr;
            }
            set
            {
                mySignalStr = value;
            }
        }

        /// <summary>
        /// The caller assigns this counter; Alias reads it on every get, so changes take effect at
        /// once.
        /// </summary>
        public int DuplicateAlias
        {
            get
            {
                return myDuplicateAlias;
            }
            set
            {
                myDuplicateAlias = value;
            }
        }

        public int DuplicateDescription
        {
            get
            {
                return myDuplicateDescription;
            }
            set
            {
                myDuplicateDescription = value;
            }
        }

        public string Description
        {
            get
            {
                // The parent message name and the signal name are joined with '_', and no length
                // limit applies. For example, a message EngineData with counter 2 gives
                // EngineData_EngineSpeed2.
                if (myDuplicateDescription > 0)
                {
                    return myParent.Name + "_" + myName + myDuplicateDescription.ToString();
                }
                else
                {
                    return myParent.Name + "_" + myName;
                }
            }
        }

    }
}
