/*
 * Converts a whole DBC file into pick lists and an optional report. All work happens in the
 * constructor: it reads the file, cuts it into message blocks (a BO_ header line and the SG_ lines
 * under it) for DBCMessage, applies the SIG_VALTYPE_ lines to their signals, numbers duplicate
 * aliases and descriptions, then writes the pick list(s) with DBCMessage.PickLines and the report
 * with DBCMessage.TextSummary. Failures are caught and collected in the error text, so callers read
 * ConvertErrors, ConvertWarnings and ConvertSummary rather than catching exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace DBC2PCK
{
    class DBCFile
    {
        private List<DBCMessage> myMessages = new List<DBCMessage>();  // every message block of the DBC file, in file order
        private int myNumDBCMsg;             // the number of message blocks found in the DBC file
        private int myNumSignals;            // the number of signals written to the pick list(s)
        private bool myHas11bIDs;            // at least one message of the pick list(s) has an 11-bit ID
        private bool myHas29bIDs;            // at least one message of the pick list(s) has a 29-bit ID
        private string myOutputFiles = "";   // The pick list file(s) written, one per line
        private string myConvertErrors = "";   // Errors of the conversion and of every message
        private string myConvertWarnings = ""; // Warnings of every message
        private string myConvertSummary = "";  // What the main window shows after the conversion

        //=======================================================================================================
        // DBCFile Constructor. Runs the whole conversion of theDBCPath into thePCKPath (and theReportPath when
        // it is not empty); theAppendMode appends to existing files instead of replacing them.
        //=======================================================================================================
        public DBCFile(string theDBCPath, int thePCKType, string thePCKPath, string theReportPath, string theVersion, bool theUseHex, bool theAppendMode, object sender, System.EventArgs e)
        {
            try
            {
                string[] DBCLines = File.ReadAllLines(theDBCPath);

                // A block starts at a "BO_ " line and takes the SG_ lines right under it; any other
                // line (blank, CM_, BA_, VAL_, SIG_VALTYPE_, BO_TX_BU_ ...) ends it. A block with no
                // signal is its header line alone, which DBCMessage reports as "NoSig".
                string MsgBlock = null;
                foreach (string StrLine in DBCLines)
                {
                    if (MsgBlock != null && StrLine.TrimStart().StartsWith("SG_ "))
                    {
                        MsgBlock = MsgBlock + "\r\n" + StrLine;
                        continue;
                    }
                    if (MsgBlock != null)
                        myMessages.Add(new DBCMessage(MsgBlock, thePCKType, this, e));
                    MsgBlock = StrLine.StartsWith("BO_ ") ? StrLine : null;
                }
                if (MsgBlock != null)
                    myMessages.Add(new DBCMessage(MsgBlock, thePCKType, this, e));
                myNumDBCMsg = myMessages.Count;

                // SIG_VALTYPE_ <id> <signal> : <n>; gives the signal its DBC value type (1 float, 2 double)
                foreach (string StrLine in DBCLines)
                {
                    if (!StrLine.StartsWith("SIG_VALTYPE_ "))
                        continue;
                    string[] LineChops = StrLine.Substring("SIG_VALTYPE_ ".Length).Split(" :;".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (DBCMessage tmpMsg in myMessages)
                    {
                        if (tmpMsg.Signals == null || tmpMsg.ExtID.ToString() != LineChops[0])
                            continue;
                        foreach (DBCSignal tmpSig in tmpMsg.Signals)
                        {
                            if (tmpSig.Name == LineChops[1])
                            {
                                tmpSig.DBCDataType = Convert.ToInt32(LineChops[2]);
                                tmpSig.DataRep = tmpSig.DBCDataType;
                            }
                        }
                    }
                }

                // Only the messages that are not multi-packet go into the pick list(s); in file
                // order, a signal whose alias or description is already taken gets the lowest
                // counter that makes it unique.
                List<DBCMessage> PickMessages = new List<DBCMessage>();
                List<string> TakenAliases = new List<string>();
                List<string> TakenDescriptions = new List<string>();
                foreach (DBCMessage tmpMsg in myMessages)
                {
                    if (tmpMsg.MultiPacket || tmpMsg.Signals == null)
                        continue;
                    PickMessages.Add(tmpMsg);
                    if (tmpMsg.IDType == DBC2PCK.ExtendedType)
                        myHas29bIDs = true;
                    else
                        myHas11bIDs = true;
                    foreach (DBCSignal tmpSig in tmpMsg.Signals)
                    {
                        while (TakenAliases.Contains(tmpSig.Alias))
                            tmpSig.DuplicateAlias++;
                        TakenAliases.Add(tmpSig.Alias);
                        while (TakenDescriptions.Contains(tmpSig.Description))
                            tmpSig.DuplicateDescription++;
                        TakenDescriptions.Add(tmpSig.Description);
                        myNumSignals++;
                    }
                }

                if (thePCKType == DBC2PCK.STDENHType)
                {
                    // Standard and Enhanced as applicable, and CRBasic Editor: three files from one base name
                    string BasePath = thePCKPath.Remove(thePCKPath.LastIndexOf('.'));
                    WritePickList(BasePath + ".PCK", DBC2PCK.CRBasicType, 0, PickMessages, theUseHex, theAppendMode, e);
                    if (myHas11bIDs)
                        WritePickList(BasePath + ".11LST", DBC2PCK.StandardType, DBC2PCK.StandardType, PickMessages, theUseHex, theAppendMode, e);
                    if (myHas29bIDs)
                        WritePickList(BasePath + ".29LST", DBC2PCK.ExtendedType, DBC2PCK.ExtendedType, PickMessages, theUseHex, theAppendMode, e);
                }
                else
                    WritePickList(thePCKPath, thePCKType, 0, PickMessages, theUseHex, theAppendMode, e);

                if (theReportPath != "")
                {
                    string ReportText = "--DBC2PCK v" + theVersion + "-- Conversion report of " + DateTime.Now.ToString() + "\r\n";
                    ReportText = ReportText + "Source DBC : " + theDBCPath + "\r\n";
                    ReportText = ReportText + "Picklist type (1:Std,2:Enh,3:CRB,4:IDD,5:GPK) : " + thePCKType + "\r\n";
                    ReportText = ReportText + "Output Picklist(s) :\r\n" + myOutputFiles + "\r\n";
                    foreach (DBCMessage tmpMsg in myMessages)
                        ReportText = ReportText + tmpMsg.TextSummary(this, e);
                    if (theAppendMode)
                        File.AppendAllText(theReportPath, ReportText);
                    else
                        File.WriteAllText(theReportPath, ReportText);
                }
            }
            catch (Exception er)
            {
                myConvertErrors = myConvertErrors + "***Error in DBCFile Constructor***\r\n" + er.ToString() + "\r\n";
            }

            // Read after the outputs are written, since PickLines and TextSummary add to them
            foreach (DBCMessage tmpMsg in myMessages)
            {
                myConvertErrors = myConvertErrors + tmpMsg.ParseErrors;
                myConvertWarnings = myConvertWarnings + tmpMsg.ParseWarnings;
            }

            myConvertSummary = "--DBC2PCK v" + theVersion + "--\r\n";
            myConvertSummary = myConvertSummary + "Source DBC : " + theDBCPath + "\r\n";
            myConvertSummary = myConvertSummary + "Output Picklist(s) :\r\n" + myOutputFiles;
            myConvertSummary = myConvertSummary + "Report file : " + theReportPath + "\r\n";
            myConvertSummary = myConvertSummary + myNumDBCMsg + " message(s) processed, " + myNumSignals + " signal(s) in the pick list(s)\r\n";
            if (myConvertErrors != "")
                myConvertSummary = myConvertSummary + "\r\n  -- Conversion Error(s) --\r\n" + myConvertErrors;
            if (myConvertWarnings != "")
                myConvertSummary = myConvertSummary + "\r\n  -- Conversion Warning(s) --\r\n" + myConvertWarnings;
        }

        //=================================================================================================
        // Write the pick-list lines of the given messages, of the given ID type only when theIDType is not 0
        // CALLED FROM : DBCFile Constructor
        //=================================================================================================
        private void WritePickList(string thePath, int thePCKType, int theIDType, List<DBCMessage> theMessages, bool theUseHex, bool theAppendMode, System.EventArgs e)
        {
            string PickListStr = "";
            foreach (DBCMessage tmpMsg in theMessages)
            {
                if (theIDType == 0 || tmpMsg.IDType == theIDType)
                    PickListStr = PickListStr + tmpMsg.PickLines(thePCKType, theUseHex, this, e);
            }
            if (theAppendMode)
                File.AppendAllText(thePath, PickListStr);
            else
                File.WriteAllText(thePath, PickListStr);
            myOutputFiles = myOutputFiles + "   " + thePath + "\r\n";
        }

        //===============================================================================
        // Get Accessors for the conversion results
        //===============================================================================
        public string ConvertSummary { get { return myConvertSummary; } }
        public string ConvertErrors { get { return myConvertErrors; } }
        public string ConvertWarnings { get { return myConvertWarnings; } }
        public int NumDBCMsg { get { return myNumDBCMsg; } }
        public bool Has11bIDs { get { return myHas11bIDs; } }
        public bool Has29bIDs { get { return myHas29bIDs; } }
    }
}
