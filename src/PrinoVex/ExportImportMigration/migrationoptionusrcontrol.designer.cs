using System.ComponentModel;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;

namespace PrinoVex.ExportImportMigration
{
    partial class MigrationOptionUsrControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMainTitle = new System.Windows.Forms.Panel();
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.rbtnExportToPst = new System.Windows.Forms.RadioButton();
            this.rbtnImport = new System.Windows.Forms.RadioButton();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlMainTitle.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainTitle
            // 
            this.pnlMainTitle.Controls.Add(this.lblMainTitle);
            this.pnlMainTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainTitle.Name = "pnlMainTitle";
            this.pnlMainTitle.Size = new System.Drawing.Size(700, 36);
            // 
            // lblMainTitle
            // 
            this.lblMainTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblMainTitle.Location = new System.Drawing.Point(12, 10);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new System.Drawing.Size(600, 20);
            this.lblMainTitle.Text = "Select the migration option";
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.pnlTitle);
            this.grpOptions.Controls.Add(this.rbtnExportToPst);
            this.grpOptions.Controls.Add(this.rbtnImport);
            this.grpOptions.Controls.Add(this.lblDesc);
            this.grpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Text = "Options";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Location = new System.Drawing.Point(12, 20);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(640, 24);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(0, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(640, 18);
            this.lblTitle.Text = "Choose whether to export mailboxes to PST files or to import PST files into mailboxes.";
            this.lblTitle.Click += new System.EventHandler(this.lblHead_Click);
            // 
            // rbtnExportToPst
            // 
            this.rbtnExportToPst.Location = new System.Drawing.Point(24, 52);
            this.rbtnExportToPst.Name = "rbtnExportToPst";
            this.rbtnExportToPst.Size = new System.Drawing.Size(300, 22);
            this.rbtnExportToPst.Text = "Export to PST";
            this.rbtnExportToPst.CheckedChanged += new System.EventHandler(this.rbtnExportToPst_CheckedChanged);
            // 
            // rbtnImport
            // 
            this.rbtnImport.Location = new System.Drawing.Point(24, 78);
            this.rbtnImport.Name = "rbtnImport";
            this.rbtnImport.Size = new System.Drawing.Size(300, 22);
            this.rbtnImport.Text = "Import to Exchange server";
            this.rbtnImport.CheckedChanged += new System.EventHandler(this.rbtnImport_CheckedChanged);
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(24, 112);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(640, 220);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(700, 44);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(532, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Location = new System.Drawing.Point(613, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 25);
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // MigrationOptionUsrControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlMainTitle);
            this.Name = "MigrationOptionUsrControl";
            this.Size = new System.Drawing.Size(700, 420);
            this.pnlMainTitle.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
