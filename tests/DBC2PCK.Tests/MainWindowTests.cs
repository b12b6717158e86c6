/*
 * The main window's jobs (W1-W10), through the real forms under Xvfb; the modal windows they open
 * (summary, Overwrite/Append dialog, MessageBox, file and print dialogs) are answered from the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DBC2PCK.Tests
{
    /// <summary>
    /// Each test builds its own form, and those that write files get a fresh scratch folder from
    /// UI.Sample; every window a test opens must be closed by its handler, or the blocking call it
    /// came from never returns.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Show is non-modal, so this returns at once with the form open and the test thread free
        /// to drive it; callers close the form themselves.
        /// </summary>
        static frmDBC2PCK Open(string theDBCPath)
        {
            var frm = new frmDBC2PCK();
            frm.Show();
            UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text = theDBCPath;
            return frm;
        }

        /// <summary>
        /// Clicks the button captioned Convert inside UI.Answer, so each window the conversion
        /// opens (summary, dialog, message box) is passed to theHandler, and the result lists them
        /// in order as "Type:Title".
        /// </summary>
        static List<string> Convert(frmDBC2PCK theForm, Action<Form> theHandler)
        {
            return UI.Answer(() => UI.Button(theForm, "Convert").PerformClick(), theHandler);
        }

        [Fact]
        public void W1_Convert_WritesTheTypesFiles_AndShowsTheSummary()
        {
            string dbc = UI.Sample();
            // Drops the ".dbc" ending, leaving the prefix every output file shares, e.g.
            // ".../sample" for ".../sample.dbc".
            string b = UI.Base(dbc);
            var frm = Open(dbc);
            string summary = null;

            // The summary text is read from the form before it is closed, since the handler is the
            // only place the window is reachable.
            var windows = Convert(frm, f => { summary = ((frmConvSummary)f).Summary; f.Close(); });

            // Exactly one window appeared: the summary, with the program version in its title.
            Assert.Equal(new[] { "frmConvSummary:DBC Conversion Summary -- v" + UI.Version }, windows);
            // The summary lists each written file on its own line, indented three spaces and ended
            // by CRLF, in this order.
            Assert.Contains("   " + b + ".PCK\r\n   " + b + ".11LST\r\n   " + b + ".29LST\r\n", summary);
            Assert.Contains("Report file : " + b + ".txt", summary);
            Assert.Contains("5 message(s) processed, 8 signal(s)", summary);
            Assert.Contains("NoSig : The Message \"Heartbeat\"", summary);
            Assert.Contains("Name of the Message : EngineData", File.ReadAllText(b + ".txt"));

            // The second run forces the single GPK type and turns off hex and the report, so only
            // the .GPK file is new.
            UI.Find<CheckBox>(frm, "chkForcePCKType").Checked = true;
            UI.Find<RadioButton>(frm, "rbPCKGPK").Checked = true;
            UI.Find<CheckBox>(frm, "chkUseHex").Checked = false;
            UI.Find<CheckBox>(frm, "chkGenReport").Checked = false;
            Convert(frm, f => f.Close());
            frm.Close();

            // This line pins the exact GPK entry written for the EngineSpeed signal of EngineData.
            Assert.Contains("EngineData_EngineSpeed=512,11,8,True,False,0,0,16,EngineSpeed,0.125,0,rpm", File.ReadAllLines(b + ".GPK"));
        }

        [Fact]
        public void W2_ExistingOutput_AsksThenAppendsOverwritesOrCancels()
        {
            string dbc = UI.Sample();
            string list = UI.Base(dbc) + ".11LST";
            var frm = Open(dbc);
            // With the report off, the overwrite check concerns only the type files.
            UI.Find<CheckBox>(frm, "chkGenReport").Checked = false;
            string listed = null;
            // Runs one conversion: on the OverWrApnd dialog it records the label of existing files
            // and clicks the named button; any other window, such as the summary, is just closed.
            Func<string, List<string>> answer = choice => Convert(frm, f =>
            {
                if (f is OverWrApnd)
                {
                    listed = UI.Find<Label>(f, "lblExistingFiles").Text;
                    UI.Button(f, choice).PerformClick();
                }
                else
                    f.Close();
            });

            // A pre-existing pick list is what makes the conversion stop and ask.
            File.WriteAllText(list, "OLD LINE\r\n");
            answer("Append");
            string[] appended = File.ReadAllLines(list);
            // The file now exists again, so the dialog appears a second time; Overwrite replaces
            // the whole file.
            answer("Overwrite");
            string[] overwritten = File.ReadAllLines(list);
            File.WriteAllText(list, "KEEP\r\n");
            // Cancel must stop the conversion before any summary window opens.
            var cancelled = answer("Cancel");
            frm.Close();

            // The label names each existing file followed by its kind in brackets and a line
            // break.
            Assert.Equal(list + " (pick list)\r\n", listed);
            // Six lines: the old one kept first, then the five this conversion wrote.
            Assert.Equal(6, appended.Length);
            Assert.Equal("OLD LINE", appended[0]);
            // Overwrite leaves exactly what one conversion writes, which is the appended file
            // without its first line.
            Assert.Equal(appended.Skip(1), overwritten);
            Assert.Equal(new[] { "OverWrApnd:Existing Output File(s)" }, cancelled);
            Assert.Equal(new[] { "KEEP" }, File.ReadAllLines(list));
        }

        [Fact]
        public void W3_BadPaths_GiveTheirMessage_AndWriteNothing()
        {
            string dbc = UI.Sample();
            string dir = Path.GetDirectoryName(dbc);
            // The path without its .dbc ending is refused before anything is converted.
            var frm = Open(UI.Base(dbc));
            var messages = new List<string>();
            Action<Form> answer = f => { messages.Add(f.Text + ": " + UI.MessageText(f)); f.Close(); };

            Convert(frm, answer);
            UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text = dbc;
            UI.Find<CheckBox>(frm, "chkSpecOutPCK").Checked = true;
            // A name with no extension is refused as a file name.
            UI.Find<TextBox>(frm, "txtSpecOutPCK").Text = Path.Combine(dir, "out");
            Convert(frm, answer);
            // A folder that does not exist is refused as a path, a different message from the one
            // above.
            UI.Find<TextBox>(frm, "txtSpecOutPCK").Text = Path.Combine(dir, "missing", "out.PCK");
            Convert(frm, answer);
            frm.Close();

            Assert.Equal(new[] {
                "Invalid Filename: Invalid .DBC path and filename specified. Conversion aborted.",
                "Invalid Filename: Invalid generated pick list path and filename specified. Conversion aborted.",
                "Invalid Filename: Invalid generated pick list path specified. Conversion aborted." }, messages);
            // The scratch folder still holds only the sample, so none of the three attempts wrote
            // a file.
            Assert.Equal(new[] { dbc }, Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void W4_Browse_OpensOnTheBoxsFolderAndFile_AndTheChoiceLandsInTheBox()
        {
            string dbc = UI.Sample();
            string dir = Path.GetDirectoryName(dbc);
            File.Copy(dbc, Path.Combine(dir, "other.dbc"));
            var frm = Open(dbc);
            var shown = new List<string>();
            // Records the folder and file name the dialog opened on, then types other.dbc and
            // confirms with Open.
            Action<Form> pickOther = f =>
            {
                // Mono's file dialog: the folder in its DirComboBox, the file name in its last plain ComboBox
                ComboBox fileName = UI.All(f).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox));
                // The DirComboBox shows only the folder's own name, which is why the assertion
                // uses Path.GetFileName(dir).
                shown.Add(UI.All(f).Single(c => c.GetType().Name == "DirComboBox").Text + " | " + fileName.Text);
                fileName.Text = "other.dbc";
                UI.Button(f, "Open").PerformClick();
            };

            UI.Answer(() => UI.Find<Button>(frm, "btnBrowse").PerformClick(), pickOther);
            string chosen = UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text;

            // A bare name starts from the machine's WorkDir value
            Registry.LocalMachine.CreateSubKey(@"Software\Quatelor Scientific\DBC2PCK").SetValue("WorkDir", dir);
            // A bare file name has no folder, so the dialog must take one from WorkDir.
            UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text = "sample.dbc";
            UI.Answer(() => UI.Find<Button>(frm, "btnBrowse").PerformClick(), pickOther);
            string chosenFromWorkDir = UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text;
            frm.Close();

            // Both times the dialog opened on the scratch folder with sample.dbc, the second time
            // by way of WorkDir.
            Assert.Equal(new[] { Path.GetFileName(dir) + " | sample.dbc", Path.GetFileName(dir) + " | sample.dbc" }, shown);
            Assert.Equal(Path.Combine(dir, "other.dbc"), chosen);
            Assert.Equal(Path.Combine(dir, "other.dbc"), chosenFromWorkDir);
        }

        [Fact]
        public void W5_CloseAndExit_SaveTheLastDbc_ThatTheNextStartShows()
        {
            string dbc = UI.Sample();
            string other = Path.Combine(Path.GetDirectoryName(dbc), "other.dbc");
            var shown = new List<string>();
            // Application.Run blocks until the form closes, so the handler does all the work: it
            // records the path the form starts with, types a new one, then quits in the given way.
            Action<string, Action<frmDBC2PCK>> run = (path, quit) =>
            {
                var frm = new frmDBC2PCK();
                UI.Answer(() => Application.Run(frm), f =>
                {
                    shown.Add(UI.Find<TextBox>(f, "txtDBCFileAndPath").Text);
                    UI.Find<TextBox>(f, "txtDBCFileAndPath").Text = path;
                    quit((frmDBC2PCK)f);
                });
            };

            // Each run exercises one way to quit: the Close button, the Exit menu item, then
            // closing the window itself.
            run(dbc, f => UI.Button(f, "Close").PerformClick());
            run(other, f => UI.Menu(f, "E&xit").PerformClick());
            run(other, f => f.Close());

            // The first start is skipped because it shows whatever was saved before this test;
            // each later start shows the path the previous run saved.
            Assert.Equal(new[] { dbc, other }, shown.Skip(1));
            Assert.Equal(other, Registry.CurrentUser.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK").GetValue("LastDBC"));
            // Checks that the test run's home folder is a scratch folder under
            // /tmp/DBC2PCK.Tests/, where the saved settings are kept.
            Assert.StartsWith("/tmp/DBC2PCK.Tests/", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        [Fact]
        public void W6_UnspecifiedOutput_FollowsTheDbcPathAndTheTypeButtons()
        {
            // The path never has to exist; the output box is worked out from its text alone.
            var frm = Open("/data/car.dbc");
            var output = UI.Find<TextBox>(frm, "txtSpecOutPCK");
            var seen = new List<string> { output.Text };

            UI.Find<RadioButton>(frm, "rbPCKEnhanced").Checked = true;
            seen.Add(output.Text);
            UI.Find<RadioButton>(frm, "rbPCKCRBEditor").Checked = true;
            seen.Add(output.Text);
            UI.Find<RadioButton>(frm, "rbPCKGPK").Checked = true;
            seen.Add(output.Text);
            UI.Find<CheckBox>(frm, "chkSpecOutPCK").Checked = true;
            output.Text = "/data/mine.PCK";
            UI.Find<TextBox>(frm, "txtDBCFileAndPath").Text = "/data/bus.dbc";
            seen.Add(output.Text);
            UI.Find<CheckBox>(frm, "chkSpecOutPCK").Checked = false;
            seen.Add(output.Text);
            frm.Close();

            // Traced: car.dbc gives .11LST by default, Enhanced gives .29LST, CRBEditor .PCK, GPK
            // .GPK; a specified name survives a new DBC path, and unchecking recomputes it from
            // bus.dbc and the GPK type.
            Assert.Equal(new[] { "/data/car.11LST", "/data/car.29LST", "/data/car.PCK", "/data/car.GPK", "/data/mine.PCK", "/data/bus.GPK" }, seen);
        }

        [Fact]
        public void W7_W8_ToolsAndHelpMenus_OpenTheCalculatorAndAboutWithTheVersion()
        {
            var frm = Open("");
            string version = null;

            // Both menu items are clicked in one action, and the handler closes each window as it
            // appears, in this order.
            var windows = UI.Answer(() =>
            {
                UI.Menu(frm, "Single Signal Calculator").PerformClick();
                UI.Menu(frm, "About DBC2PCK").PerformClick();
            }, f =>
            {
                if (f is About)
                {
                    version = UI.Find<Label>(f, "lblVersion").Text;
                    UI.Button(f, "OK").PerformClick();
                }
                else
                    f.Close();
            });
            frm.Close();

            Assert.Equal(new[] { "VisFrameMap:Single Signal Calculator", "About:About DBC2PCK" }, windows);
            Assert.Equal("Version " + UI.Version, version);
        }

        [Fact]
        public void W9_TheBuildLeavesTheHelpFileBesideTheExe_WithTopics100And200_ThatTheHelpMenuOpens()
        {
            string testBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string root = testBin;
            // Walks up from the test output folder until a folder holding src is found.
            while (!Directory.Exists(Path.Combine(root, "src")))
                root = Path.GetDirectoryName(root);
            // The configuration name is the folder above the test binary folder, so the program's
            // build output is looked up under the same configuration.
            string config = Path.GetFileName(Path.GetDirectoryName(testBin));
            string chm = Path.Combine(root, "src", "bin", config, "net48", "DBC2PCK.chm");
            // Copied into the scratch folder so that the .ali file chmls writes lands there too.
            string copy = Path.Combine(Path.GetDirectoryName(UI.Sample()), "DBC2PCK.chm");
            File.Copy(chm, copy);

            // chmls writes the map beside the help file, as DBC2PCK.ali
            Process.Start(new ProcessStartInfo("chmls", "extractalias \"" + copy + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            string[] map = File.ReadAllLines(Path.ChangeExtension(copy, ".ali"));
            var frm = Open("");
            var windows = UI.Answer(() => UI.Menu(frm, "DBC2PCK Help").PerformClick(), f => f.Close());
            frm.Close();

            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(chm), "DBC2PCK.exe")));
            // The alias map holds exactly two topics, 100 and 200.
            Assert.Equal(2, map.Length);
            Assert.Matches("^helpid100=.*/program.htm$", map[0]);
            Assert.Matches("^helpid200=.*/mainwindow.htm$", map[1]);
            Assert.Empty(windows);  // Mono's Help.ShowHelp shows nothing
        }

        [Fact]
        public void W10_SummaryPrintsOnAsManyPagesAsItNeeds_AndResizeLaysOutTheBoxAndButtons()
        {
            var frm = new frmConvSummary();
            // Two hundred lines are more than one printed page holds.
            frm.Summary = string.Join("\r\n", Enumerable.Range(1, 200).Select(i => "Summary line " + i));
            frm.Show();
            var doc = (PrintDocument)UI.Field(frm, "docToPrint");
            // PreviewPrintController renders the pages to images instead of sending them to a
            // printer.
            doc.PrintController = new PreviewPrintController();
            var pages = new List<string>();
            string rest = frm.Summary;
            // At each page event stringToPrint holds the text still left, so the part of rest no
            // longer in it is what the page took.
            doc.PrintPage += (s, e) =>
            {
                string after = (string)UI.Field(frm, "stringToPrint");
                pages.Add(rest.Substring(0, rest.Length - after.Length));
                rest = after;
            };

            UI.Answer(() => UI.Button(frm, "Print...").PerformClick(), f => UI.Button(f, "OK").PerformClick());
            frm.Width = 600;
            frm.Height = 500;

            Assert.True(pages.Count > 1);
            // The pages, joined back together, give the whole summary with nothing lost or
            // repeated.
            Assert.Equal(frm.Summary, string.Concat(pages));
            // The box keeps fixed margins: 500 - 90 = 410 high and 600 - 30 = 570 wide.
            Assert.Equal(410, UI.Find<RichTextBox>(frm, "rtbConvSummary").Height);
            Assert.Equal(570, UI.Find<RichTextBox>(frm, "rtbConvSummary").Width);
            // The buttons flank the middle of the 600-wide form: the right edge of Print... sits
            // at 296, and OK starts at 304, with 430 = 500 - 70 from the top.
            Assert.Equal(300 - UI.Button(frm, "Print...").Width - 4, UI.Button(frm, "Print...").Left);
            Assert.Equal(304, UI.Button(frm, "OK").Left);
            Assert.Equal(430, UI.Button(frm, "OK").Top);
            frm.Close();
        }
    }
}
