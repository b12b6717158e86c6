/*
 * The Single Signal Calculator (S1) and the conversion rules that every job rests on, through
 * VisFrameMap and DBCFile as the program creates them.
 */
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DBC2PCK.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Puts the block into txtDBCMessage, clicks Calculate and returns txtSigSummary, the way a
        /// user drives the form.
        /// </summary>
        static string Calculate(VisFrameMap theForm, string theBlock)
        {
            UI.Find<TextBox>(theForm, "txtDBCMessage").Text = theBlock;
            UI.Button(theForm, "Calculate").PerformClick();
            return UI.Find<TextBox>(theForm, "txtSigSummary").Text;
        }

        // The bit numbers of the map's marked cells, and the texts of the cells that carry a mark
        static int[] Marked(VisFrameMap theForm)
        {
            // A cell counts as marked when its BackColor is not SystemColors.Window; the bit
            // number is the text before the first space, since the LSB and MSB marks follow it.
            return Enumerable.Range(0, 64).Select(i => UI.Find<Label>(theForm, "lblBit" + i))
                .Where(l => l.BackColor != SystemColors.Window).Select(l => int.Parse(l.Text.Split(' ')[0])).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void S1_Calculate_ShowsTheLastSignal_AndMarksTheFramesBits()
        {
            var frm = new VisFrameMap();
            // The form is shown first, since PerformClick does nothing on a button that cannot be
            // selected.
            frm.Show();

            // EngineSpeed takes bits 0 to 15 and CoolantTemp bits 16 to 23, so bits 0 to 23 are
            // marked, with LSB at 0 and 16 and MSB at 15 and 23; CoolantTemp comes last, so the
            // summary is about it.
            string summary = Calculate(frm, "BO_ 512 EngineData: 8 ECU1\r\n SG_ EngineSpeed : 0|16@1+ (0.125,0) [0|8031.875] \"rpm\" ECU2\r\n SG_ CoolantTemp : 16|8@1- (1,-40) [-40|215] \"degC\" ECU2");
            var cells = Enumerable.Range(0, 64).Select(i => UI.Find<Label>(frm, "lblBit" + i).Text).ToList();

            Assert.StartsWith("== Summary for DBCSignal EngineData_CoolantTemp ==", summary);
            Assert.Contains("SDM-CAN Data Type : 4  (Signed Integer, LSB first)", summary);
            // DBC start bit 16 becomes 41 here, just as 0 became 57 in the pick lists.
            Assert.Contains("SDM-CAN Start Bit : 41 [-24]\r\n  Number of Bits : 8", summary);
            Assert.Equal(Enumerable.Range(0, 24), Marked(frm));
            Assert.Equal(new[] { "0 LSB", "15 MSB", "16 LSB", "23 MSB" }, cells.Where(c => c.Contains(' ')).OrderBy(c => int.Parse(c.Split(' ')[0])));
            // The first row is byte 0, read from bit 7 down to bit 0.
            Assert.Equal(new[] { "7", "6", "5", "4", "3", "2", "1", "0 LSB" }, cells.Take(8));
            frm.Close();
        }

        [Fact]
        public void S1_NoSignalMultiPacketOrUnreadable_ShowTheMessagesOwnText_AndMarkNothing()
        {
            var frm = new VisFrameMap();
            frm.Show();

            // A signal is marked first, so the empty maps that follow show that the reset loop
            // cleared it.
            Calculate(frm, "BO_ 512 EngineData: 8 ECU1\r\n SG_ EngineSpeed : 0|16@1+ (0.125,0) [0|8031.875] \"rpm\" ECU2");
            string noSignal = Calculate(frm, "BO_ 1024 Heartbeat: 8 ECU1");
            int[] noSignalMarks = Marked(frm);
            // 16 bytes make the message multi-packet, so FrameMap is skipped and nothing is
            // marked.
            string multiPacket = Calculate(frm, "BO_ 1025 Long: 16 ECU1\r\n SG_ LongSignal : 0|8@1+ (1,0) [0|255] \"\" ECU1");
            int[] multiPacketMarks = Marked(frm);
            Calculate(frm, "BO_ 512 EngineData: 8 ECU1\r\n SG_ EngineSpeed : 0|16@1+ (0.125,0) [0|8031.875] \"rpm\" ECU2");
            // An empty block and an unparsable ID both end in the catch and also leave parse
            // errors.
            string empty = Calculate(frm, "");
            int[] emptyMarks = Marked(frm);
            string unreadable = Calculate(frm, "BO_ 12x Bad: 8 ECU1");
            int[] unreadableMarks = Marked(frm);
            frm.Close();

            Assert.StartsWith("No Signals available in Message : Heartbeat (ID:1024) [0x400]", noSignal);
            Assert.Contains("NoSig : The Message \"Heartbeat\"", noSignal);
            Assert.StartsWith("Multi-Packet Messages Not Supported", multiPacket);
            Assert.Empty(noSignalMarks);
            Assert.Empty(multiPacketMarks);
            foreach (string summary in new[] { empty, unreadable })
            {
                Assert.Contains("***Error in VisFrameMap.btnCalculate_Click***", summary);
                Assert.Contains("***Message Parsing Error(s)***", summary);
            }
            Assert.Empty(emptyMarks);
            Assert.Empty(unreadableMarks);
        }

        [Fact]
        public void CollidingAliasesAndDescriptions_GetNumbers_AndLinesAfterTheMessagesAreNoSignals()
        {
            string dbc = UI.Sample();
            string pck = UI.Base(dbc) + ".PCK";
            // All four signals share the 12-character alias WheelSpeedFr, and message 2 repeats
            // message 1's description; the CM_ and BO_TX_BU_ lines end block 2 and start no block.
            File.WriteAllText(dbc,
                "BO_ 1 Body: 8 ECU1\n" +
                " SG_ WheelSpeedFrontLeft : 0|16@1+ (1,0) [0|1] \"\" ECU2\n" +
                " SG_ WheelSpeedFrontRight : 16|16@1+ (1,0) [0|1] \"\" ECU2\n" +
                " SG_ WheelSpeedFrontAxle : 32|16@1+ (1,0) [0|1] \"\" ECU2\n" +
                "BO_ 2 Body: 8 ECU1\n" +
                " SG_ WheelSpeedFrontLeft : 0|16@1+ (1,0) [0|1] \"\" ECU2\n" +
                "CM_ SG_ 2 WheelSpeedFrontLeft \"comment\";\n" +
                "BO_TX_BU_ 2 : ECU1;\n");

            var file = new DBCFile(dbc, DBC2PCK.CRBasicType, pck, "", "1", true, false, null, null);

            // Traced through the counting loop: Right finds WheelSpeedFr taken and gets F1, Axle
            // finds Fr and F1 taken and gets F2, the second Left gets F3, and its description
            // Body_WheelSpeedFrontLeft, already taken, gets 1.
            Assert.Equal(new[] {
                "Body_WheelSpeedFrontLeft=&H1,11,2,57,16,WheelSpeedFr,1,0,None",
                "Body_WheelSpeedFrontRight=&H1,11,2,41,16,WheelSpeedF1,1,0,None",
                "Body_WheelSpeedFrontAxle=&H1,11,2,25,16,WheelSpeedF2,1,0,None",
                "Body_WheelSpeedFrontLeft1=&H2,11,2,57,16,WheelSpeedF3,1,0,None" }, File.ReadAllLines(pck));
            Assert.Equal(2, file.NumDBCMsg);
            Assert.Equal("", file.ConvertErrors);
        }

        [Fact]
        public void MessageXml_IsWellFormed_WhenTheByteAnalysisWasSkipped()
        {
            var msg = new DBCMessage("BO_ 512 EngineData: 8 ECU1\r\n SG_ EngineSpeed : 0|16@1+ (0.125,0) [0|8031.875] \"rpm\" ECU2", DBC2PCK.EditorType, null, null);

            // With type 5 the XML summary still parses, and emptybyte is an empty attribute.
            XElement xml = XElement.Parse(msg.XMLSummary(null, null));

            Assert.Equal("EngineSpeed", xml.Element("DBCSignal").Attribute("name").Value);
            Assert.Equal("", xml.Attribute("emptybyte").Value);
        }

        [Fact]
        public void MessageErrors_ReachTheErrorText_AndTheSummary()
        {
            string dbc = UI.Sample();
            // The ID 12x fails number parsing, and Short declares 6 bytes while Late starts at bit
            // 48, which is byte 6.
            File.WriteAllText(dbc,
                "BO_ 12x Bad: 8 ECU1\n" +
                "BO_ 3 Short: 6 ECU1\n" +
                " SG_ Late : 48|8@1+ (1,0) [0|1] \"\" ECU2\n");

            var file = new DBCFile(dbc, DBC2PCK.StandardType, UI.Base(dbc) + ".11LST", "", "1", true, false, null, null);

            Assert.Contains("***Error in DBCMessage Constructor***\r\nSystem.FormatException", file.ConvertErrors);
            Assert.Contains("Message Short indicates byte [6] not used, but at least one signal uses it.", file.ConvertErrors);
            Assert.Contains("  -- Conversion Error(s) --\r\n" + file.ConvertErrors, file.ConvertSummary);
            // Bad adds no line, yet Short's error does not stop its signal, whose start bit 48
            // appears as 9.
            Assert.Equal(new[] { "&HShort_Late,0,0,0,0,0,3,2,9,8,Late,1,0,None" }, File.ReadAllLines(UI.Base(dbc) + ".11LST"));
        }
    }
}
