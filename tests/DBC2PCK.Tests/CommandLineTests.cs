/*
 * The command-line jobs (C1-C7), through Program.Main as `DBC2PCK.exe ARGS` runs it, on a copy of
 * samples/sample.dbc, and the pick-list rules they rest on.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace DBC2PCK.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void C1_DbcAlone_WritesPckAndTheListsOfTheIdsPresent_WithoutReportOrWindow()
        {
            string dbc = UI.Sample();
            string b = UI.Base(dbc);

            // No window opens when only the DBC path is given, and the outputs match the
            // STDENHType branch of DBCFile: .PCK, .11LST and .29LST from one base name, and no
            // .txt report.
            var windows = UI.Answer(() => UI.RunMain(dbc), f => f.Close());

            Assert.Empty(windows);
            Assert.False(File.Exists(b + ".txt"));
            string[] pck = File.ReadAllLines(b + ".PCK");
            // All 8 lines go into .PCK, while .11LST gets the 5 from 11-bit messages and .29LST
            // the 3 from 29-bit ones, since that branch filters by ID type.
            Assert.Equal(8, pck.Length);
            // In these lines, DBC start bit 0 of a 16-bit LSB-first signal appears as 57, and the
            // alias is the signal name cut to 12 characters, as in WheelSpeedFr.
            Assert.Contains("EngineData_EngineSpeed=&H200,11,2,57,16,EngineSpeed,0.125,0,rpm", pck);
            Assert.Contains("WheelSpeeds_WheelSpeedFrontLeft=&HCFFEFFE,29,1,49,16,WheelSpeedFr,0.01,0,km/h", pck);
            Assert.Equal(new[] {
                "&HEngineData_EngineSpeed,2,0,0,0,0,0,2,57,16,EngineSpeed,0.125,0,rpm",
                "&HEngineData_CoolantTemp,2,0,0,0,0,0,4,41,8,CoolantTemp,1,-40,degC",
                "&HEngineData_OilPressure,2,0,0,0,0,0,1,25,16,OilPressure,0.1,0,kPa",
                "&HGearMux_GearMode,3,0,0,0,0,0,2,41,8,GearMode,1,0,None",
                "&HGearMux_GearRatio,3,0,0,0,0,0,2,33,16,GearRatio,0.001,0,None" }, File.ReadAllLines(b + ".11LST"));
            string[] enhanced = File.ReadAllLines(b + ".29LST");
            Assert.Equal(3, enhanced.Length);
            Assert.All(enhanced, l => Assert.StartsWith("&HWheelSpeeds_", l));
            // 255,239,254 are the bytes FF, EF, FE of the WheelSpeeds ID 0xCFFEFFE.
            Assert.Contains(",3,0,0,255,239,254,", enhanced[0]);
        }

        [Fact]
        public void C1_AnIdTypeThatIsAbsent_GetsNoList()
        {
            string dbc = UI.Sample();
            // With a single 11-bit message, .11LST gets its one line and no .29LST is created,
            // because DBCFile writes each list only when myHas11bIDs or myHas29bIDs is set.
            File.WriteAllText(dbc, "BO_ 256 Only11: 8 ECU1\n SG_ Sig : 0|8@1+ (1,0) [0|255] \"\" ECU2\n");

            UI.RunMain(dbc);

            Assert.Single(File.ReadAllLines(UI.Base(dbc) + ".11LST"));
            Assert.False(File.Exists(UI.Base(dbc) + ".29LST"));
        }

        [Fact]
        public void C2_DecimalFormat_WritesDecimalIdsBesideTheInput()
        {
            string dbc = UI.Sample();
            // Under a culture whose decimal separator is a comma, the file's 0.125 stays 0.125
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { UI.RunMain(dbc, "DCRB"); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            string[] pck = File.ReadAllLines(UI.Base(dbc) + ".PCK");
            // DCRB writes IDs in decimal, so &H200 becomes 512 and &HCFFEFFE becomes 218099710;
            // only the .PCK is written.
            Assert.Contains("EngineData_EngineSpeed=512,11,2,57,16,EngineSpeed,0.125,0,rpm", pck);
            Assert.Contains("WheelSpeeds_AmbientTemp=218099710,29,6,25,32,AmbientTemp,1,0,degC", pck);
            Assert.False(File.Exists(UI.Base(dbc) + ".11LST"));
        }

        [Fact]
        public void C2_Granite_KeepsMessagesUpTo64Bytes_WithByteCountOrderSignAndDbcType()
        {
            string dbc = UI.Sample();

            UI.RunMain(dbc, "5");

            string[] gpk = File.ReadAllLines(UI.Base(dbc) + ".GPK");
            // Type 5 keeps the 16-byte LongMessage, which the other types skip as multi-packet, so
            // the .GPK has 9 lines against the .PCK's 8.
            Assert.Equal(9, gpk.Length);
            Assert.Contains("WheelSpeeds_AmbientTemp=&HCFFEFFE,29,8,True,True,1,32,32,AmbientTemp,1,0,degC", gpk);
            Assert.Contains("GearMux_GearRatio_m1=&H300,11,6,True,False,0,8,16,GearRatio_m1,0.001,0,None", gpk);
            Assert.Contains("LongMessage_LongSignal=&H18FEF1FE,29,16,True,False,0,0,8,LongSignal,1,0,None", gpk);
        }

        [Fact]
        public void C3_Autoname_WritesOutputAndReport_AndAppendsTheLog_WithoutWindow()
        {
            string dbc = UI.Sample();
            string dir = Path.GetDirectoryName(dbc);
            string cwd = Directory.GetCurrentDirectory();
            // The log is read from dir, which is the current directory during both runs; the old
            // directory comes back in finally whatever the runs do.
            Directory.SetCurrentDirectory(dir);
            try
            {
                var windows = UI.Answer(() => { UI.RunMain(dbc, "CRB", "autoname"); UI.RunMain(dbc, "CRB", "autoname"); }, f => f.Close());
                Assert.Empty(windows);
            }
            finally { Directory.SetCurrentDirectory(cwd); }

            // After two autoname runs the .PCK still has 8 lines and the report 5 message
            // summaries, so both are rewritten, while the log holds two conversions, so it is
            // appended.
            Assert.Equal(8, File.ReadAllLines(UI.Base(dbc) + ".PCK").Length);
            string report = File.ReadAllText(UI.Base(dbc) + ".txt");
            Assert.Equal(5, report.Split(new[] { "---Start of Text Summary of a DBC Message---" }, 0).Length - 1);
            Assert.Contains("Name of the Message : LongMessage", report);
            string log = File.ReadAllText(Path.Combine(dir, "stdout.txt"));
            Assert.Equal(2, log.Split(new[] { "*** Beginning picklist conversion" }, 0).Length - 1);
            Assert.Contains("-- 5 message(s) processed --", log);
            // The log names LongMessage as multi-packet or too large, which is why the .PCK keeps
            // only 8 lines.
            Assert.Contains("MultiPackBytes or Too Large : The Message \"LongMessage\"", log);
        }

        [Fact]
        public void C4_ExplicitPaths_ThenAppend_KeepsTheOldLines()
        {
            string dbc = UI.Sample();
            string dir = Path.GetDirectoryName(dbc);
            string output = Path.Combine(dir, "out.29LST");

            UI.RunMain(dbc, "Enh", output, Path.Combine(dir, "report.txt"), Path.Combine(dir, "log.txt"));
            string[] first = File.ReadAllLines(output);
            // The APND: prefix appends to the named output, so after the second run the file holds
            // the first 8 lines twice.
            UI.RunMain(dbc, "Enh", "APND:" + output);

            // Only type 4 filters by ID type, so the Enh list holds all 8 signals, the 11-bit ones
            // included, and the report warns about message 512.
            Assert.Equal(8, first.Length);
            Assert.Equal(first.Concat(first), File.ReadAllLines(output));
            Assert.Contains("29v11 : The Message ID 512", File.ReadAllText(Path.Combine(dir, "report.txt")));
            Assert.Contains("Output Picklist is : " + output, File.ReadAllText(Path.Combine(dir, "log.txt")));
        }

        [Fact]
        public void C5_SourceWithoutDot_ShowsTheInputParameterErrors()
        {
            string summary = null;
            var windows = UI.Answer(() => UI.RunMain("nodot", "CRB"), f => { summary = ((frmConvSummary)f).Summary; f.Close(); });

            // A source path without a dot fails the argument check before any conversion, and the
            // error window echoes each argument.
            Assert.Equal(new[] { "frmConvSummary:DBC Conversion Errors -- v" + UI.Version }, windows);
            Assert.Contains("--- Input parameter error(s) ---", summary);
            Assert.Contains("Argument #1: nodot\r\nArgument #2: CRB\r\n", summary);
        }

        [Fact]
        public void C6_MissingDbc_ShowsTheErrors_OrLogsThem_AndWritesNothing()
        {
            string dir = Path.GetDirectoryName(UI.Sample());
            string dbc = Path.Combine(dir, "missing.dbc");
            string summary = null;

            var windows = UI.Answer(() => UI.RunMain(dbc, "CRB"), f => { summary = ((frmConvSummary)f).Summary; f.Close(); });
            // Given a log path, the same missing file puts its errors in the log and opens no
            // window, as the single window counted below shows.
            UI.RunMain(dbc, "CRB", Path.Combine(dir, "out.PCK"), "", Path.Combine(dir, "log.txt"));

            Assert.Single(windows);
            Assert.StartsWith("Errors or Warnings during the conversion of " + dbc, summary);
            Assert.Contains("FileNotFoundException", summary);
            Assert.Contains("  -- Conversion Error(s) --\r\n***Error in DBCFile Constructor***", File.ReadAllText(Path.Combine(dir, "log.txt")));
            // File.ReadAllLines throws inside the DBCFile constructor before any WritePickList
            // call, so apart from the log no list or report is created.
            Assert.Equal(new[] { "log.txt", "sample.dbc" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void C7_Ssc_OpensTheSingleSignalCalculator()
        {
            var windows = UI.Answer(() => UI.RunMain("SSC"), f => f.Close());

            // SSC as the only argument opens just the Single Signal Calculator.
            Assert.Equal(new[] { "VisFrameMap:Single Signal Calculator" }, windows);
        }
    }
}
