/*
 * Helpers for the tests: runs the program's Main as the command line does, answers the windows
 * that open while an action runs (modal dialogs and Application.Run block the test thread, so a
 * timer on the same thread hands each new window to the test, which reads and closes it), finds
 * controls and menu items by name, and gives each test a scratch folder with a copy of
 * samples/sample.dbc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DBC2PCK.Tests
{
    static class UI
    {
        // The version the program's windows put in their titles (Application.ProductVersion in its own code)
        public static readonly string Version = typeof(Program).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        public static void RunMain(params string[] args)
        {
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        // Runs theAction; every window that appears meanwhile is handed once to theHandler, which
        // must close it. Returns those windows in the order they appeared, as "Type:Title".
        public static List<string> Answer(Action theAction, Action<Form> theHandler)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var seen = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && !seen.Contains(f) && !before.Contains(f))
                    {
                        seen.Add(f);
                        theHandler(f);
                    }
                }
            };
            timer.Start();
            try { theAction(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen.Select(f => f.GetType().Name + ":" + f.Text).ToList();
        }

        public static T Find<T>(Control theParent, string theName) where T : Control
        {
            return (T)theParent.Controls.Find(theName, true).Single();
        }

        public static Button Button(Control theParent, string theText)
        {
            return All(theParent).OfType<Button>().First(b => b.Text == theText);
        }

        public static IEnumerable<Control> All(Control theParent)
        {
            foreach (Control c in theParent.Controls)
            {
                yield return c;
                foreach (Control k in All(c))
                    yield return k;
            }
        }

        public static ToolStripMenuItem Menu(Form theForm, string theText)
        {
            return theForm.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .First(m => m.Text == theText);
        }

        // The text of a MessageBox window (Mono keeps it in the form's msgbox_text field)
        public static string MessageText(Form theMessageBox)
        {
            return (string)theMessageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(theMessageBox);
        }

        public static object Field(object theObject, string theName)
        {
            return theObject.GetType().GetField(theName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(theObject);
        }

        // A new scratch folder holding a copy of samples/sample.dbc; returns the copy's path
        public static string Sample()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DBC2PCK.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string src = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(src, "samples", "sample.dbc")))
                src = Path.GetDirectoryName(src);
            File.Copy(Path.Combine(src, "samples", "sample.dbc"), Path.Combine(dir, "sample.dbc"));
            return Path.Combine(dir, "sample.dbc");
        }

        public static string Base(string theDBCPath)
        {
            return theDBCPath.Remove(theDBCPath.Length - ".dbc".Length);
        }
    }
}
