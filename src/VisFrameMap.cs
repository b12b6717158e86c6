/*
 * The Single Signal Calculator: takes one DBC message block (its BO_ header line and SG_ lines) as
 * it stands in a .dbc file, and shows the last signal's summary from DBCMessage.LastSigSummary with
 * the message's errors and warnings, and the 8x8 map of the frame's bits from FrameMap/BuffMap:
 * one row per byte (0 to 7), one cell per bit showing its bit number, the bits a signal owns set
 * apart from the empty ones, and the LSBit and MSBit of each signal marked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DBC2PCK
{
    public class VisFrameMap : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDBCMessage;
        private System.Windows.Forms.TextBox txtDBCMessage;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.TextBox txtSigSummary;
        private System.Windows.Forms.TableLayoutPanel tblFrameMap;
        // One cell per bit, in BuffMap order: row i is byte i, its first cell holds bit offset 7
        private System.Windows.Forms.Label[] lblBits;

        public VisFrameMap()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, System.EventArgs e)
        {
            // Clear the map of an earlier block first
            for (int i = 0; i < 64; i++)
            {
                lblBits[i].BackColor = SystemColors.Window;
                // Cell i shows bit 8*(i/8)+7-(i%8): i=0 gives 7, i=7 gives 0, i=8 gives 15 and
                // i=63 gives 56, so each row reads its byte from bit 7 down to bit 0; rewriting
                // the text also drops the LSB and MSB marks of the last block.
                lblBits[i].Text = (8 * (i / 8) + 7 - (i % 8)).ToString();
            }

            // Built outside the try, with this form as sender and STDENHType as the pick-list
            // type; its parse problems are read from ParseErrors and ParseWarnings at the end.
            DBCMessage myMessage = new DBCMessage(txtDBCMessage.Text, DBC2PCK.STDENHType, this, e);
            string mySummary = "";
            try
            {
                // The summary is taken before FrameMap runs, so if a later call throws, the catch
                // appends its error to this text instead of losing it; an empty or unreadable
                // block also ends in that catch.
                mySummary = myMessage.LastSigSummary();
                // A multi-packet block marks no bit; LastSigSummary says why
                if (!myMessage.MultiPacket)
                {
                    // FrameMap must fill BuffMap before it is read; BuffMap[i] and lblBits[i]
                    // describe the same bit, so no index conversion is needed.
                    myMessage.FrameMap(true, this, e);
                    for (int i = 0; i < 64; i++)
                    {
                        FrameBit myBit = myMessage.BuffMap[i];
                        // A bit owned by a signal has a SignalName; the LSB and MSB marks go after
                        // the number, as in "16 LSB".
                        if (myBit.SignalName != null)
                            lblBits[i].BackColor = Color.LightSkyBlue;
                        if (myBit.LSBit)
                            lblBits[i].Text = lblBits[i].Text + " LSB";
                        if (myBit.MSBit)
                            lblBits[i].Text = lblBits[i].Text + " MSB";
                    }
                }
            }
            catch (Exception er)
            {
                mySummary = mySummary + "\r\n***Error in VisFrameMap.btnCalculate_Click***\r\n" + er.ToString() + "\r\n";
            }

            // Errors and warnings are added after the try, so they show even when the catch ran.
            if (myMessage.ParseErrors != "")
                mySummary = mySummary + "\r\n***Message Parsing Error(s)***\r\n" + myMessage.ParseErrors;
            if (myMessage.ParseWarnings != "")
                mySummary = mySummary + "\r\n***Message Parsing Warning(s)***\r\n" + myMessage.ParseWarnings;
            txtSigSummary.Text = mySummary;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDBCMessage = new System.Windows.Forms.Label();
            this.txtDBCMessage = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.txtSigSummary = new System.Windows.Forms.TextBox();
            this.tblFrameMap = new System.Windows.Forms.TableLayoutPanel();
            this.lblBits = new System.Windows.Forms.Label[64];
            this.SuspendLayout();
            // 
            // lblDBCMessage
            // 
            this.lblDBCMessage.AutoSize = true;
            this.lblDBCMessage.Location = new System.Drawing.Point(12, 9);
            this.lblDBCMessage.Name = "lblDBCMessage";
            this.lblDBCMessage.TabIndex = 0;
            this.lblDBCMessage.Text = "DBC message block (the BO_ line and its SG_ lines) :";
            // 
            // txtDBCMessage
            // 
            this.txtDBCMessage.Location = new System.Drawing.Point(12, 27);
            this.txtDBCMessage.Multiline = true;
            this.txtDBCMessage.Name = "txtDBCMessage";
            this.txtDBCMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDBCMessage.Size = new System.Drawing.Size(600, 90);
            this.txtDBCMessage.TabIndex = 1;
            this.txtDBCMessage.WordWrap = false;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(262, 125);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(100, 25);
            this.btnCalculate.TabIndex = 2;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // txtSigSummary
            // 
            this.txtSigSummary.Location = new System.Drawing.Point(12, 158);
            this.txtSigSummary.Multiline = true;
            this.txtSigSummary.Name = "txtSigSummary";
            this.txtSigSummary.ReadOnly = true;
            this.txtSigSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSigSummary.Size = new System.Drawing.Size(260, 256);
            this.txtSigSummary.TabIndex = 3;
            this.txtSigSummary.WordWrap = false;
            // 
            // tblFrameMap
            // 
            this.tblFrameMap.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblFrameMap.ColumnCount = 8;
            this.tblFrameMap.RowCount = 8;
            this.tblFrameMap.Location = new System.Drawing.Point(282, 158);
            this.tblFrameMap.Name = "tblFrameMap";
            this.tblFrameMap.Size = new System.Drawing.Size(330, 256);
            this.tblFrameMap.TabIndex = 4;
            for (int i = 0; i < 8; i++)
            {
                this.tblFrameMap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
                this.tblFrameMap.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            }
            for (int i = 0; i < 64; i++)
            {
                this.lblBits[i] = new System.Windows.Forms.Label();
                this.lblBits[i].BackColor = System.Drawing.SystemColors.Window;
                this.lblBits[i].Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblBits[i].Margin = new System.Windows.Forms.Padding(0);
                this.lblBits[i].Name = "lblBit" + i;
                this.lblBits[i].Text = (8 * (i / 8) + 7 - (i % 8)).ToString();
                this.lblBits[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.tblFrameMap.Controls.Add(this.lblBits[i], i % 8, i / 8);
            }
            // 
            // VisFrameMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 426);
            this.Controls.Add(this.tblFrameMap);
            this.Controls.Add(this.txtSigSummary);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.txtDBCMessage);
            this.Controls.Add(this.lblDBCMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VisFrameMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Single Signal Calculator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
