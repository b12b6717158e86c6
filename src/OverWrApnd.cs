/*
 * Asks what to do when the chosen output files already exist, listing them as passed to the
 * constructor. Each button carries a DialogResult: Yes for Overwrite, No for Append and Cancel for
 * Cancel. A caller using ShowDialog therefore reads the choice from the return value, and the
 * click handlers only close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 
namespace DBC2PCK
{
    public class OverWrApnd : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAlreadyExist;
        private System.Windows.Forms.Label lblExistingFiles;
        private System.Windows.Forms.Button btnOverwrite;
        private System.Windows.Forms.Button btnAppend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblFinalQuestion;
        private System.Windows.Forms.Label lblFinalQuestion2;

        public OverWrApnd(string ExistingFiles)
        {
            InitializeComponent();
            // The list is shown verbatim in an auto-sizing label below the heading, so line breaks
            // in the argument become lines on screen.
            lblExistingFiles.Text = ExistingFiles;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnOverwrite_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnAppend_Click(object sender, System.EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverWrApnd));
            this.lblAlreadyExist = new System.Windows.Forms.Label();
            this.lblExistingFiles = new System.Windows.Forms.Label();
            this.btnOverwrite = new System.Windows.Forms.Button();
            this.btnAppend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFinalQuestion = new System.Windows.Forms.Label();
            this.lblFinalQuestion2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAlreadyExist
            // 
            this.lblAlreadyExist.AutoSize = true;
            this.lblAlreadyExist.Location = new System.Drawing.Point(16, 14);
            this.lblAlreadyExist.Name = "lblAlreadyExist";
            this.lblAlreadyExist.Size = new System.Drawing.Size(266, 13);
            this.lblAlreadyExist.TabIndex = 0;
            this.lblAlreadyExist.Text = "The following file(s) selected for output already exist(s) :";
            // 
            // lblExistingFiles
            // 
            this.lblExistingFiles.AutoSize = true;
            this.lblExistingFiles.Location = new System.Drawing.Point(16, 48);
            this.lblExistingFiles.Name = "lblExistingFiles";
            this.lblExistingFiles.Size = new System.Drawing.Size(0, 13);
            this.lblExistingFiles.TabIndex = 1;
            // 
            // btnOverwrite
            // 
            this.btnOverwrite.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOverwrite.Location = new System.Drawing.Point(48, 140);
            this.btnOverwrite.Name = "btnOverwrite";
            this.btnOverwrite.Size = new System.Drawing.Size(88, 26);
            this.btnOverwrite.TabIndex = 1;
            this.btnOverwrite.Text = "Overwrite";
            this.btnOverwrite.UseVisualStyleBackColor = true;
            this.btnOverwrite.Click += new System.EventHandler(this.btnOverwrite_Click);
            // 
            // btnAppend
            // 
            this.btnAppend.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnAppend.Location = new System.Drawing.Point(152, 140);
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Size = new System.Drawing.Size(88, 26);
            this.btnAppend.TabIndex = 2;
            this.btnAppend.Text = "Append";
            this.btnAppend.UseVisualStyleBackColor = true;
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFinalQuestion
            // 
            this.lblFinalQuestion.AutoSize = true;
            this.lblFinalQuestion.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinalQuestion.Location = new System.Drawing.Point(16, 91);
            this.lblFinalQuestion.Name = "lblFinalQuestion";
            this.lblFinalQuestion.Size = new System.Drawing.Size(331, 17);
            this.lblFinalQuestion.TabIndex = 4;
            this.lblFinalQuestion.Text = "Do you want to overwrite or append to the file(s) ,";
            // 
            // lblFinalQuestion2
            // 
            this.lblFinalQuestion2.AutoSize = true;
            this.lblFinalQuestion2.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinalQuestion2.Location = new System.Drawing.Point(16, 111);
            this.lblFinalQuestion2.Name = "lblFinalQuestion2";
            this.lblFinalQuestion2.Size = new System.Drawing.Size(244, 17);
            this.lblFinalQuestion2.TabIndex = 5;
            this.lblFinalQuestion2.Text = "or cancel the proposed conversion ?";
            // 
            // OverWrApnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 177);
            this.Controls.Add(this.lblFinalQuestion2);
            this.Controls.Add(this.lblFinalQuestion);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAppend);
            this.Controls.Add(this.btnOverwrite);
            this.Controls.Add(this.lblExistingFiles);
            this.Controls.Add(this.lblAlreadyExist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverWrApnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Existing Output File(s)";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
