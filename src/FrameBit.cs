/*
 * Describes one bit of a 64-bit frame for a bit map: its original byte and offset, its forward and
 * backward buffer numbers, the owning signal and its data-type code. Flags mark a signal's least
 * and most significant bit and its pick-list start bit. BitString and BitXML format the bit as a
 * text line or an XML element. DataType turns codes 1–6 into the same names DBCSignal's summary
 * lists.
 */
using System;
using System.Windows.Forms;

namespace DBC2PCK
{
	internal class FrameBit
	{
		public string SignalName;
		public int OrigByte;
		public int OrigOffset;
		public int CANBuffFwID;
		public int CANBuffBwID;
		public int CANDataType;
		public bool LSBit;
		public bool MSBit;
		public bool StartBitPK;

		public string BitString
		{
			get
			{
				// An empty string is returned only when OrigID is 0 and no signal owns the bit.
				// Byte 0 offset 0 still prints when a signal is set.
				if (OrigID == 0 && SignalName == null)
				{
					return "";
				}
				else
				{
					string bitinfo="";
					// For byte 2 offset 5, the line starts with [21 (2,5)], followed by the
					// forward and backward numbers, the signal name and the type name.
					bitinfo="[" + OrigID.ToString() + " (" + OrigByte.ToString() + "," + OrigOffset.ToString() + ")] [" + CANBuffFwID.ToString() + "] [" + CANBuffBwID.ToString() + "]";
					bitinfo=bitinfo+"  " + SignalName;
					bitinfo=bitinfo + " | " + DataType;
					if (LSBit)
						bitinfo=bitinfo+" | LSBit";
					if (MSBit)
						bitinfo=bitinfo+" | MSBit";
					if (StartBitPK)
						bitinfo=bitinfo+" | PCKStartBit";
					return bitinfo;
				}
			}
		}

		public string BitXML
		{
			get
			{
				if (OrigID == 0 && SignalName == null)
				{
					return "";
				}
				else
				{
					string bitinfo="";
					bitinfo="<FrameBit origid='" + OrigID.ToString() + "'\r\n" + 
						"                   origbyte='" + OrigByte.ToString() + "'\r\n" + 
						"                   origoffset='" + OrigOffset.ToString() + "'\r\n" + 
						"                   CANBuffFwID='" + CANBuffFwID.ToString() + "'\r\n" + 
						"                   CANBuffBwID='" + CANBuffBwID.ToString() + "'\r\n" ;
					// Each flag is written as an attribute only when it is true.
					if (LSBit)
						bitinfo=bitinfo+"                  lsbit='true'\r\n";
					if (MSBit)
						bitinfo=bitinfo+"                  msbit='true'\r\n";
					if (StartBitPK)
						bitinfo=bitinfo+"                  pkstartbit='true'\r\n";
					bitinfo=bitinfo +		"                   signalname='" + SignalName + "'\r\n" +
						"                   datatype='" + DataType + "'/>";
					return bitinfo;
				}
			}
		}


        public string DataType
        {
            get
            {
                switch (CANDataType)
                {
                    // 0 means no type and gives an empty string. Codes outside 0–6, such as -99,
                    // fall to Unknown.
                    case 0:
                        return "";
                    case 1:
                        return "MSBUInt";
                    case 2:
                        return "LSBUInt";
                    case 3:
                        return "MSBSInt";
                    case 4:
                        return "LSBSInt";
                    case 5:
                        return "MSBIEEE4";
                    case 6:
                        return "LSBIEEE4";
                    default:
                        return "Unknown";
                }
            }
        }

		public int OrigID
		{
			// For example, byte 2 with offset 5 gives 5 + 16 = 21.
			get
			{
				//          Byte * 8 + origoffset
				return OrigOffset + (8 * OrigByte);
			}
		}
	}
}
