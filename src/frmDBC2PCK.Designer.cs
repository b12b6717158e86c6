using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace DBC2PCK
{
	partial class frmDBC2PCK
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private TextBox txtDBCFileAndPath;
		private Button btnBrowse;
		private Button btnConvert;
		private OpenFileDialog openFileDialog1;
		private Button btnClose;
		private CheckBox chkGenReport;
		private Label lblDBCFileAndPath;
		private GroupBox grpPCKType;
		private RadioButton rbPCKCRBEditor;
		private RadioButton rbPCKEnhanced;
		private RadioButton rbPCKStandard;
		private CheckBox chkSpecOutPCK;
		private TextBox txtSpecOutPCK;
		private Button btnBrowsePCK;
		private CheckBox chkForcePCKType;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem FileMenu;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem singleSignalCalculatorToolStripMenuItem;
		private CheckBox chkUseHex;
		private ToolStripMenuItem dBC2PCKHelpToolStripMenuItem;
		private int myPCKType;
		private SaveFileDialog saveFileDialog1;
		private RadioButton rbPCKGPK;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBC2PCK));
            this.txtDBCFileAndPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkGenReport = new System.Windows.Forms.CheckBox();
            this.lblDBCFileAndPath = new System.Windows.Forms.Label();
            this.grpPCKType = new System.Windows.Forms.GroupBox();
            this.rbPCKGPK = new System.Windows.Forms.RadioButton();
            this.rbPCKCRBEditor = new System.Windows.Forms.RadioButton();
            this.rbPCKEnhanced = new System.Windows.Forms.RadioButton();
            this.rbPCKStandard = new System.Windows.Forms.RadioButton();
            this.chkSpecOutPCK = new System.Windows.Forms.CheckBox();
            this.txtSpecOutPCK = new System.Windows.Forms.TextBox();
            this.btnBrowsePCK = new System.Windows.Forms.Button();
            this.chkForcePCKType = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleSignalCalculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dBC2PCKHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkUseHex = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.grpPCKType.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDBCFileAndPath
            // 
            this.txtDBCFileAndPath.Location = new System.Drawing.Point(32, 53);
            this.txtDBCFileAndPath.Name = "txtDBCFileAndPath";
            this.txtDBCFileAndPath.Size = new System.Drawing.Size(351, 20);
            this.txtDBCFileAndPath.TabIndex = 0;
            this.txtDBCFileAndPath.TextChanged += new System.EventHandler(this.txtDBCFileAndPath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(383, 52);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(26, 20);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(32, 307);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(97, 25);
            this.btnConvert.TabIndex = 9;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(312, 307);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 25);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkGenReport
            // 
            this.chkGenReport.AutoSize = true;
            this.chkGenReport.Checked = true;
            this.chkGenReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenReport.Location = new System.Drawing.Point(32, 137);
            this.chkGenReport.Name = "chkGenReport";
            this.chkGenReport.Size = new System.Drawing.Size(271, 17);
            this.chkGenReport.TabIndex = 5;
            this.chkGenReport.Text = "Generate a conversion report along with the pick list";
            this.chkGenReport.UseVisualStyleBackColor = true;
            // 
            // lblDBCFileAndPath
            // 
            this.lblDBCFileAndPath.AutoSize = true;
            this.lblDBCFileAndPath.Location = new System.Drawing.Point(29, 37);
            this.lblDBCFileAndPath.Name = "lblDBCFileAndPath";
            this.lblDBCFileAndPath.Size = new System.Drawing.Size(273, 13);
            this.lblDBCFileAndPath.TabIndex = 12;
            this.lblDBCFileAndPath.Text = "Select the DBC file (CANDB database) to be converted :";
            // 
            // grpPCKType
            // 
            this.grpPCKType.Controls.Add(this.rbPCKGPK);
            this.grpPCKType.Controls.Add(this.rbPCKCRBEditor);
            this.grpPCKType.Controls.Add(this.rbPCKEnhanced);
            this.grpPCKType.Controls.Add(this.rbPCKStandard);
            this.grpPCKType.Enabled = false;
            this.grpPCKType.Location = new System.Drawing.Point(32, 191);
            this.grpPCKType.Name = "grpPCKType";
            this.grpPCKType.Size = new System.Drawing.Size(377, 74);
            this.grpPCKType.TabIndex = 7;
            this.grpPCKType.TabStop = false;
            this.grpPCKType.Text = "Pick list output type";
            // 
            // rbPCKCRBEditor
            // 
            this.rbPCKCRBEditor.AutoSize = true;
            this.rbPCKCRBEditor.Location = new System.Drawing.Point(264, 22);
            this.rbPCKCRBEditor.Name = "rbPCKCRBEditor";
            this.rbPCKCRBEditor.Size = new System.Drawing.Size(96, 17);
            this.rbPCKCRBEditor.TabIndex = 2;
            this.rbPCKCRBEditor.Text = "CRBasic Editor";
            this.rbPCKCRBEditor.UseVisualStyleBackColor = true;
            this.rbPCKCRBEditor.CheckedChanged += new System.EventHandler(this.rbPCKCRBEditor_CheckedChanged);
            // 
            // rbPCKEnhanced
            // 
            this.rbPCKEnhanced.AutoSize = true;
            this.rbPCKEnhanced.Location = new System.Drawing.Point(138, 22);
            this.rbPCKEnhanced.Name = "rbPCKEnhanced";
            this.rbPCKEnhanced.Size = new System.Drawing.Size(109, 17);
            this.rbPCKEnhanced.TabIndex = 1;
            this.rbPCKEnhanced.Text = "Enhanced (29-bit)";
            this.rbPCKEnhanced.UseVisualStyleBackColor = true;
            this.rbPCKEnhanced.CheckedChanged += new System.EventHandler(this.rbPCKEnhanced_CheckedChanged);
            // 
            // rbPCKStandard
            // 
            this.rbPCKStandard.AutoSize = true;
            this.rbPCKStandard.Checked = true;
            this.rbPCKStandard.Location = new System.Drawing.Point(19, 22);
            this.rbPCKStandard.Name = "rbPCKStandard";
            this.rbPCKStandard.Size = new System.Drawing.Size(103, 17);
            this.rbPCKStandard.TabIndex = 0;
            this.rbPCKStandard.TabStop = true;
            this.rbPCKStandard.Text = "Standard (11-bit)";
            this.rbPCKStandard.UseVisualStyleBackColor = true;
            this.rbPCKStandard.CheckedChanged += new System.EventHandler(this.rbPCKStandard_CheckedChanged);
            // 
            // chkSpecOutPCK
            // 
            this.chkSpecOutPCK.AutoSize = true;
            this.chkSpecOutPCK.Location = new System.Drawing.Point(32, 88);
            this.chkSpecOutPCK.Name = "chkSpecOutPCK";
            this.chkSpecOutPCK.Size = new System.Drawing.Size(198, 17);
            this.chkSpecOutPCK.TabIndex = 2;
            this.chkSpecOutPCK.Text = "Specify the pick list to be generated:";
            this.chkSpecOutPCK.UseVisualStyleBackColor = true;
            this.chkSpecOutPCK.CheckedChanged += new System.EventHandler(this.chkSpecOutPCK_CheckedChanged);
            // 
            // txtSpecOutPCK
            // 
            this.txtSpecOutPCK.Enabled = false;
            this.txtSpecOutPCK.Location = new System.Drawing.Point(32, 111);
            this.txtSpecOutPCK.Name = "txtSpecOutPCK";
            this.txtSpecOutPCK.Size = new System.Drawing.Size(351, 20);
            this.txtSpecOutPCK.TabIndex = 3;
            // 
            // btnBrowsePCK
            // 
            this.btnBrowsePCK.Enabled = false;
            this.btnBrowsePCK.Location = new System.Drawing.Point(383, 110);
            this.btnBrowsePCK.Name = "btnBrowsePCK";
            this.btnBrowsePCK.Size = new System.Drawing.Size(26, 20);
            this.btnBrowsePCK.TabIndex = 4;
            this.btnBrowsePCK.Text = "...";
            this.btnBrowsePCK.UseVisualStyleBackColor = true;
            this.btnBrowsePCK.Click += new System.EventHandler(this.btnBrowsePCK_Click);
            // 
            // chkForcePCKType
            // 
            this.chkForcePCKType.AutoSize = true;
            this.chkForcePCKType.Location = new System.Drawing.Point(32, 168);
            this.chkForcePCKType.Name = "chkForcePCKType";
            this.chkForcePCKType.Size = new System.Drawing.Size(240, 17);
            this.chkForcePCKType.TabIndex = 6;
            this.chkForcePCKType.Text = "Override type detection for the output pick list";
            this.chkForcePCKType.UseVisualStyleBackColor = true;
            this.chkForcePCKType.CheckedChanged += new System.EventHandler(this.chkForcePCKType_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(434, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.TabStop = true;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(37, 20);
            this.FileMenu.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleSignalCalculatorToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // singleSignalCalculatorToolStripMenuItem
            // 
            this.singleSignalCalculatorToolStripMenuItem.Name = "singleSignalCalculatorToolStripMenuItem";
            this.singleSignalCalculatorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.singleSignalCalculatorToolStripMenuItem.Text = "Single Signal Calculator";
            this.singleSignalCalculatorToolStripMenuItem.Click += new System.EventHandler(this.singleSignalCalculatorToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dBC2PCKHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // dBC2PCKHelpToolStripMenuItem
            // 
            this.dBC2PCKHelpToolStripMenuItem.Name = "dBC2PCKHelpToolStripMenuItem";
            this.dBC2PCKHelpToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.dBC2PCKHelpToolStripMenuItem.Text = "DBC2PCK Help";
            this.dBC2PCKHelpToolStripMenuItem.Click += new System.EventHandler(this.dBC2PCKHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.aboutToolStripMenuItem.Text = "About DBC2PCK";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // chkUseHex
            // 
            this.chkUseHex.AutoSize = true;
            this.chkUseHex.Checked = true;
            this.chkUseHex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseHex.Location = new System.Drawing.Point(32, 279);
            this.chkUseHex.Name = "chkUseHex";
            this.chkUseHex.Size = new System.Drawing.Size(256, 17);
            this.chkUseHex.TabIndex = 8;
            this.chkUseHex.Text = "Use hexadecimal values for CAN identifier output";
            this.chkUseHex.UseVisualStyleBackColor = true;
            // 
            // rbPCKGPK
            // 
            this.rbPCKGPK.AutoSize = true;
            this.rbPCKGPK.Location = new System.Drawing.Point(19, 48);
            this.rbPCKGPK.Name = "rbPCKGPK";
            this.rbPCKGPK.Size = new System.Drawing.Size(95, 17);
            this.rbPCKGPK.TabIndex = 3;
            this.rbPCKGPK.Text = "Granite Picklist";
            this.rbPCKGPK.UseVisualStyleBackColor = true;
            this.rbPCKGPK.CheckedChanged += new System.EventHandler(this.rbPCKGPK_CheckedChanged);
            // 
            // frmDBC2PCK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 353);
            this.Controls.Add(this.chkUseHex);
            this.Controls.Add(this.chkForcePCKType);
            this.Controls.Add(this.btnBrowsePCK);
            this.Controls.Add(this.txtSpecOutPCK);
            this.Controls.Add(this.chkSpecOutPCK);
            this.Controls.Add(this.grpPCKType);
            this.Controls.Add(this.lblDBCFileAndPath);
            this.Controls.Add(this.chkGenReport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtDBCFileAndPath);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 392);
            this.MinimumSize = new System.Drawing.Size(450, 392);
            this.Name = "frmDBC2PCK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert DBC File (CANDB Database) to ZENLELIX Pick List";
            this.Load += new System.EventHandler(this.frmDBC2PCK_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDBC2PCK_HelpRequested);
            this.grpPCKType.ResumeLayout(false);
            this.grpPCKType.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
