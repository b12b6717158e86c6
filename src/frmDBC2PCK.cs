/*
 * Gathers the input database path, the output pick list path, the list format and the options,
 * checks them, asks before touching existing files, and then hands everything to DBCFile and shows
 * its conversion summary. While the user has not chosen an output path, MatchPCKToDBC derives one
 * from the input path and the selected format, and it runs again on every input text or format
 * change. The last input path is saved under the current user's registry key on close and read
 * back at load. A bare file name is completed with a machine-wide WorkDir value.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace DBC2PCK
{
	/// <summary>
	/// Main form for converting a DBC file into a pick list.
	/// </summary>
	public partial class frmDBC2PCK : System.Windows.Forms.Form
	{
		public frmDBC2PCK()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Validation comes first and returns early, so the wait cursor is never set when a path is
		/// rejected. The output path must have an extension and an existing directory.
		/// </summary>
		private void btnConvert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Check file path before treating the full path as a single string
				if (Path.HasExtension(txtDBCFileAndPath.Text))
				{
					// Check whether a valid saved PICK LIST is specified
					if (Path.HasExtension(txtSpecOutPCK.Text) == false)
					{
						MessageBox.Show("Invalid generated pick list path and filename specified. Conversion aborted.","Invalid Filename");
						return;
					}
					// If a valid saved PICK LIST path and extension is specified, check path exists
					else if (!Directory.Exists(Path.GetDirectoryName(txtSpecOutPCK.Text)))
					{
						MessageBox.Show("Invalid generated pick list path specified. Conversion aborted.","Invalid Filename");
						return;
					}
				}
				else
				{
					MessageBox.Show("Invalid .DBC path and filename specified. Conversion aborted.","Invalid Filename");
					return;
				}

				this.Cursor = Cursors.WaitCursor;
					
				// The radio buttons only decide the type when the override box is checked.
				// Otherwise 4 is passed, whichever button is selected.
				if (chkForcePCKType.Checked)
				{
					if (rbPCKStandard.Checked)
						myPCKType = DBC2PCK.StandardType;
					if (rbPCKEnhanced.Checked)
						myPCKType = DBC2PCK.ExtendedType;
					if (rbPCKCRBEditor.Checked)
						myPCKType = DBC2PCK.CRBasicType;
					if (rbPCKGPK.Checked)
						myPCKType = DBC2PCK.EditorType;
				}
				else
					myPCKType = DBC2PCK.STDENHType;

				// The report file takes the pick list name with a .txt extension
				string oFileName = "";
				// The report path is the pick list path with its last extension replaced, e.g.
				// C:\data\car.11LST gives C:\data\car.txt. With the report unchecked, oFileName
				// stays empty, so File.Exists below is false for it.
				if (chkGenReport.Checked)
					oFileName = txtSpecOutPCK.Text.Remove(txtSpecOutPCK.Text.LastIndexOfAny(".".ToCharArray())) + ".txt";
			
				string msgOWW = "";
				if (File.Exists(txtSpecOutPCK.Text) == true)
					msgOWW = txtSpecOutPCK.Text + " (pick list)\r\n";
				if (File.Exists(oFileName) == true)
					msgOWW = msgOWW + oFileName + " (report file)\r\n";
				
				bool fOverWrite = false;
				bool fCancel = false;
				// The dialog is shown only when the pick list or the report already exists.
				// Otherwise fOverWrite stays false and the conversion goes ahead without asking.
				if (msgOWW != "")
				{
					OverWrApnd myOWWForm = new OverWrApnd(msgOWW);
					DialogResult myOWWResult = myOWWForm.ShowDialog();
					// Yes leaves fOverWrite false and No sets it true. Any other result, such as
					// closing the dialog, keeps the defaults and the conversion proceeds.
					if (myOWWResult == DialogResult.Yes)
						fOverWrite = false;
					if (myOWWResult == DialogResult.No)
						fOverWrite = true;
					if (myOWWResult == DialogResult.Cancel)
						fCancel = true;
				}
			
				if (fCancel == false)
				{
					// The conversion runs inside the DBCFile constructor, and its ConvertSummary
					// is read straight afterwards for the summary dialog.
					DBCFile myDBC = new DBCFile(txtDBCFileAndPath.Text,myPCKType,txtSpecOutPCK.Text,oFileName,Application.ProductVersion,chkUseHex.Checked,fOverWrite,this,e);
					frmConvSummary ConvSummary = new frmConvSummary();
					ConvSummary.Text = "DBC Conversion Summary -- v" + Application.ProductVersion;
					ConvSummary.Summary = myDBC.ConvertSummary;
					ConvSummary.ShowDialog();
				}
			
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				// The cursor is reset here as well, because an exception skips the reset at the
				// end of the try block.
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.ToString(),"Conversion Error in btnConvert_Click");
			}
		}

		/// <summary>
		/// A bare file name is completed with the WorkDir value from the machine-wide key before
		/// the dialog opens, so InitialDirectory has a folder to show.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If the text box is empty or a full filepath is not available, find the WorkDir for the program and use that as the full path
				if (txtDBCFileAndPath.Text == "" || Path.GetPathRoot(txtDBCFileAndPath.Text) == "")
				{
					RegistryKey regKey1;
					regKey1 = Registry.LocalMachine.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK",false);
					txtDBCFileAndPath.Text = regKey1?.GetValue("WorkDir") + "\\" + txtDBCFileAndPath.Text;
					regKey1?.Close();
				}

				// GetDirectoryName returns null for a root path, and a backslash is appended in
				// that case before the text is used.
				if (Path.GetDirectoryName(txtDBCFileAndPath.Text) == null)
					txtDBCFileAndPath.Text = txtDBCFileAndPath.Text + "\\";

				openFileDialog1.FileName = txtDBCFileAndPath.Text;
				// InitialDirectory is everything before the last backslash (or slash), e.g.
				// C:\work\sample.dbc gives C:\work.
				openFileDialog1.InitialDirectory = txtDBCFileAndPath.Text.Remove(txtDBCFileAndPath.Text.LastIndexOfAny("\\/".ToCharArray()));
				openFileDialog1.Filter = "CAN Database Files (*.dbc)|*.dbc|All Files (*.*)|*.*";
				openFileDialog1.CheckFileExists = true;
				openFileDialog1.ShowDialog();
				// The dialog result is ignored. On cancel, FileName still holds the value set
				// above, so the text box keeps that path.
				txtDBCFileAndPath.Text = openFileDialog1.FileName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"File Selection Error in btnBrowse_Click");
			}
		}

		/// <summary>
		/// The last input path is stored under the current user's key. The application exits even
		/// if that write fails, because the catch only reports the error.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Save value of txtDBCFileAndPath to registry
				RegistryKey regKey1;
				regKey1 = Registry.CurrentUser.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK",true);
				regKey1.SetValue("LastDBC",txtDBCFileAndPath.Text);
				regKey1.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Registry Error in btnClose_Click");
			}

			// Exit this form
			Application.Exit();
		}

		private void chkSpecOutPCK_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSpecOutPCK.Enabled = chkSpecOutPCK.Checked;
			btnBrowsePCK.Enabled = chkSpecOutPCK.Checked;
			// Turning the box off at once replaces any typed output path with the derived one.
			if (chkSpecOutPCK.Checked == false)
				MatchPCKToDBC();
		}

		/// <summary>
		/// The text changes for every keystroke, so while the output path is not user-specified it
		/// follows the input path as it is typed.
		/// </summary>
		private void txtDBCFileAndPath_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (chkSpecOutPCK.Checked == false)
					MatchPCKToDBC();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Error in txtDBCFileAndPath_TextChanged");
			}
		}

		/// <summary>
		/// CheckedChanged fires on both the button that is cleared and the one that is set. Each
		/// run recomputes the path from whichever button is checked at that moment.
		/// </summary>
		private void rbPCKStandard_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSpecOutPCK.Checked == false)
				MatchPCKToDBC();
		
		}

		private void rbPCKCRBEditor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSpecOutPCK.Checked == false)
				MatchPCKToDBC();
		}

		private void rbPCKEnhanced_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSpecOutPCK.Checked == false)
				MatchPCKToDBC();
		}
		private void rbPCKGPK_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSpecOutPCK.Checked == false)
				MatchPCKToDBC();
		}
		/// <summary>
		/// This mirrors btnBrowse_Click, but uses a save dialog that does not require the file to
		/// exist, and offers one filter per list format.
		/// </summary>
		private void btnBrowsePCK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If the text box is empty or a full filepath is not available, find the WorkDir for the program and use that as the full path
				if (txtSpecOutPCK.Text == "" || Path.GetPathRoot(txtSpecOutPCK.Text) == "")
				{
					RegistryKey regKey1;
					regKey1 = Registry.LocalMachine.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK",false);
					txtSpecOutPCK.Text = regKey1?.GetValue("WorkDir") + "\\" + txtSpecOutPCK.Text;
					regKey1?.Close();
				}

				if (Path.GetDirectoryName(txtSpecOutPCK.Text) == null)
					txtSpecOutPCK.Text = txtSpecOutPCK.Text + "\\";
			
				saveFileDialog1.FileName = txtSpecOutPCK.Text;
				saveFileDialog1.InitialDirectory = txtSpecOutPCK.Text.Remove(txtSpecOutPCK.Text.LastIndexOfAny("\\/".ToCharArray()));
				saveFileDialog1.Filter = "11-bit Pick Lists (*.11LST)|*.11LST|29-bit Pick Lists (*.29LST)|*.29LST|CRBasic Editor Pick Lists (*.PCK)|*.PCK|Granite Pick Lists (*.GPK)|*.GPK|All Files (*.*)|*.*";
				saveFileDialog1.CheckFileExists = false;
				saveFileDialog1.ShowDialog();
				txtSpecOutPCK.Text = saveFileDialog1.FileName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"File Selection Error in btnBrowsePCK_Click");
			}
		}

		/// <summary>
		/// The input path's last extension is replaced with the one for the checked format, e.g.
		/// D:\can\body.dbc with Enhanced checked gives D:\can\body.29LST. A path without a dot
		/// leaves the output text unchanged.
		/// </summary>
		private void MatchPCKToDBC()
		{
			try
			{
				if (txtDBCFileAndPath.Text.LastIndexOfAny(".".ToCharArray()) >= 0)
				{
					string myTmpStr = txtDBCFileAndPath.Text.Remove(txtDBCFileAndPath.Text.LastIndexOfAny(".".ToCharArray()));

					if (rbPCKStandard.Checked)
						txtSpecOutPCK.Text = myTmpStr + ".11LST";
					if (rbPCKEnhanced.Checked)
						txtSpecOutPCK.Text = myTmpStr + ".29LST";
					if (rbPCKCRBEditor.Checked)
						txtSpecOutPCK.Text = myTmpStr + ".PCK";
					if (rbPCKGPK.Checked)
						txtSpecOutPCK.Text = myTmpStr + ".GPK";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Error in MatchPCKToDBC");
			}
		}

		/// <summary>
		/// A missing current-user key is treated as a first run. A default path is built from the
		/// machine-wide WorkDir, or from a fixed path if that key is also absent, and then stored
		/// as LastDBC.
		/// </summary>
		private void frmDBC2PCK_Load(object sender, System.EventArgs e)
		{
			try
			{
				RegistryKey regKey1;

				// Load value of txtDBCFileAndPath from registry
				regKey1 = Registry.CurrentUser.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK");
				if (regKey1 == null)
				{
					if (txtDBCFileAndPath.Text == "")
					{
						// Find the WorkDir for the program and use that as the full path
						regKey1 = Registry.LocalMachine.OpenSubKey(@"Software\Quatelor Scientific\DBC2PCK");
						if (regKey1 != null)
							txtDBCFileAndPath.Text = regKey1.GetValue("WorkDir") + "\\sample.dbc";
						else
							// Guess the path if the registry is emptied
							txtDBCFileAndPath.Text = @"C:\Velvinix\DBC2PCK\sample.dbc";
					}

					// The machine-wide key, when it was opened above, is closed before the user
					// key is created here, so later runs take the else branch and btnClose_Click
					// can open it for writing.
					regKey1?.Close();
					regKey1 = Registry.CurrentUser.CreateSubKey(@"Software\Quatelor Scientific\DBC2PCK");
					regKey1.SetValue("LastDBC",txtDBCFileAndPath.Text,RegistryValueKind.String);
				}
				else
				{
					txtDBCFileAndPath.Text = (string)(regKey1.GetValue("LastDBC"));
				}
				regKey1.Close();

				// Add version to text
				this.Text = "Convert DBC File to ZENLELIX Pick List -- v" + Application.ProductVersion;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Registry Error in frmDBC2PCK_Load");
			}
		}

		/// <summary>
		/// Enabling the group only makes the buttons selectable. MatchPCKToDBC reads them either
		/// way.
		/// </summary>
		private void chkForcePCKType_CheckedChanged(object sender, System.EventArgs e)
		{
			grpPCKType.Enabled = chkForcePCKType.Checked;
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The menu item reuses the Close handler, so the last input path is saved on this
			// route too.
			btnClose_Click(sender,e);
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About About = new About();
			About.ShowDialog();
		}

		private void singleSignalCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			VisFrameMap VisFrameMap = new VisFrameMap();
			VisFrameMap.ShowDialog();
		}

		private void dBC2PCKHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The main window is the help owner. This entry and the F1 handler below open the
			// same help file at different topic ids.
			Help.ShowHelp(this,"DBC2PCK.chm",HelpNavigator.TopicId,"100");
		}

		private void frmDBC2PCK_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this,"DBC2PCK.chm",HelpNavigator.TopicId,"200");
		}
	}
}
