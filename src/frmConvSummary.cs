/*
 * Shows a conversion summary in a read-only, non-wrapping text box and prints it across as many
 * pages as it needs. The Summary setter stores the text and displays it at once. Print hands the
 * document to the print dialog and, only on OK, copies the text into a working string. The
 * PrintPage handler then uses up that string page by page. Resizing lays out the box and both
 * buttons relative to the form's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
 
namespace DBC2PCK
{
    public class frmConvSummary : System.Windows.Forms.Form
    {
        // A holder for the string that will be printed
        private string mySummary;
        /// <summary>
        /// Working copy that each printed page shortens. Because it is kept apart from mySummary,
        /// the text box and later print jobs still have the full text.
        /// </summary>
        private string stringToPrint;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RichTextBox rtbConvSummary;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.PrintDialog printDialog1;
        // Declare a new PrintDocument object named docToPrint.
        System.Drawing.Printing.PrintDocument docToPrint =
           new System.Drawing.Printing.PrintDocument();

        // Constructor
        public frmConvSummary()
        {
            // Add an event handler to print the page.
            docToPrint.PrintPage +=
               new System.Drawing.Printing.PrintPageEventHandler(docToPrint_PrintPage);
            InitializeComponent();           
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The setter stores the text for printing and shows it in the box in one step. The getter
        /// returns the stored text, which is null until the first set.
        /// </summary>
        public string Summary
        {
            set
            {
                mySummary = value;
                rtbConvSummary.Text = mySummary;
            }
            get
            {
                return mySummary;
            }
        }

        /// <summary>
        /// Leaves a 90 px strip at the bottom and 30 px at the side. Both buttons sit 20 px below
        /// the box, either side of the centre with an 8 px gap: for a Width of 600, Print's left is
        /// 300 − (62 + 4) = 234 and OK's left is 304.
        /// </summary>
        private void frmConvSummary_Resize(object sender, System.EventArgs e)
        {
            // Set the width of the RichTextBox
            this.rtbConvSummary.Height = this.Height - 90;
            this.rtbConvSummary.Width = this.Width - 30;
            // Move the OK button up
            this.btnOK.Top = this.rtbConvSummary.Height + 20;
            this.btnPrint.Top = this.btnOK.Top;
            this.btnPrint.Left = (this.Width / 2) - (btnPrint.Width + 4);
            this.btnOK.Left = (this.Width / 2) + 4;
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Allow the user to choose the page range he or she would
            // like to print.
            
            
            printDialog1.Document = docToPrint;

            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // Refilled from mySummary on every job, so a second print starts again from the
                // whole text.
                stringToPrint = mySummary;
                docToPrint.Print();
            }
        }

        /// <summary>
        /// PrintDocument calls this once per page and keeps calling while HasMorePages is true.
        /// Each call draws what fits inside the margins and cuts the characters MeasureString
        /// counted off the front of stringToPrint.
        /// </summary>
        private void docToPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int charactersOnPage;
            int linesPerPage;   

            // Sets the values of charactersOnPage and linesPerPage by calling
            // the MeasureString method on e.Graphics.


            e.Graphics.MeasureString(stringToPrint, this.Font,
                e.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesPerPage);

            // Draws the string within the bounds of the page
            e.Graphics.DrawString(stringToPrint, this.Font,
               Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

            // Remove the portion of the string that has been printed
            stringToPrint = stringToPrint.Substring(charactersOnPage);

            // Check to see if more pages are to be print
            e.HasMorePages = (stringToPrint.Length > 0);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvSummary));
            this.btnOK = new System.Windows.Forms.Button();
            this.rtbConvSummary = new System.Windows.Forms.RichTextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(286, 354);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rtbConvSummary
            // 
            this.rtbConvSummary.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtbConvSummary.Location = new System.Drawing.Point(10, 7);
            this.rtbConvSummary.Name = "rtbConvSummary";
            this.rtbConvSummary.ReadOnly = true;
            this.rtbConvSummary.Size = new System.Drawing.Size(544, 326);
            this.rtbConvSummary.TabIndex = 1;
            this.rtbConvSummary.Text = "";
            this.rtbConvSummary.WordWrap = false;
            this.rtbConvSummary.Resize += new System.EventHandler(this.frmConvSummary_Resize);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(218, 354);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(62, 25);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // frmConvSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 391);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.rtbConvSummary);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConvSummary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DBC Conversion Summary";
            this.Resize += new System.EventHandler(this.frmConvSummary_Resize);
            this.ResumeLayout(false);
        }
    }
}
