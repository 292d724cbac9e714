/*
 * Shows the progress of one export or import run in two grids of seven columns each: the source
 * (PST file when the status is 1, mailbox for any other value) followed by the six item types. The
 * constructor builds the columns and creates the window handle, and the grids, OK button and
 * status label are public so that the code running the run can add rows, move them and enable OK
 * through Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Progress report of an export (status 0) or an import (status 1) run: the running mailboxes
    /// or PST files in grdvwCurrent, the finished ones in grdvwComplete. OK stays disabled until
    /// the run has ended.
    /// </summary>
    public class StatusReport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblCurrent;
        private Label lblComplete;
        private Panel pnlButtons;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Filled from outside the form; UsrCntl_DateFilter adds and moves rows here on the UI
        /// thread through Invoke.
        /// </summary>
        public DataGridView grdvwCurrent;
        public DataGridView grdvwComplete;
        public Button btnOk;
        public ToolStripStatusLabel toolStripStatusLabel1;

        public StatusReport(int status)
        {
            InitializeComponent();
            // Only 1 selects the import wording; 0 and every other value give the export wording.
            string source = status == 1 ? "PST File" : "Mailbox";
            AddColumns(grdvwCurrent, source);
            AddColumns(grdvwComplete, source);
            this.Text = AppInfo.AppConstants.AppName + (status == 1 ? " - Import Status" : " - Export Status");
            // The workers report through Invoke, which needs the window; they may start before
            // the report is shown.
            this.CreateHandle();
        }

        /// <summary>
        /// The seven columns in the order the exporters fill them.
        /// </summary>
        private static void AddColumns(DataGridView grid, string source)
        {
            foreach (string header in new string[] { source, "Mails", "Contacts", "Calendar", "Journal", "Tasks", "Notes" })
            {
                grid.Columns.Add(header, header);
            }
            // In Fill mode the other six columns keep the default weight of 100, so the source
            // column gets 250 of 850, about 29 percent of the width.
            grid.Columns[0].FillWeight = 250;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The window has no control box, so this button, once enabled, is the only way to
            // close the report.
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
            this.lblCurrent = new Label();
            this.grdvwCurrent = new DataGridView();
            this.lblComplete = new Label();
            this.grdvwComplete = new DataGridView();
            this.pnlButtons = new Panel();
            this.btnOk = new Button();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new Point(12, 8);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new Size(300, 18);
            this.lblCurrent.Text = "In progress :";
            // 
            // grdvwCurrent
            // 
            this.grdvwCurrent.AllowUserToAddRows = false;
            this.grdvwCurrent.AllowUserToDeleteRows = false;
            this.grdvwCurrent.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwCurrent.Location = new Point(12, 28);
            this.grdvwCurrent.Name = "grdvwCurrent";
            this.grdvwCurrent.ReadOnly = true;
            this.grdvwCurrent.RowHeadersVisible = false;
            this.grdvwCurrent.Size = new Size(676, 150);
            // 
            // lblComplete
            // 
            this.lblComplete.Location = new Point(12, 186);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new Size(300, 18);
            this.lblComplete.Text = "Completed :";
            // 
            // grdvwComplete
            // 
            this.grdvwComplete.AllowUserToAddRows = false;
            this.grdvwComplete.AllowUserToDeleteRows = false;
            this.grdvwComplete.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwComplete.Location = new Point(12, 206);
            this.grdvwComplete.Name = "grdvwComplete";
            this.grdvwComplete.ReadOnly = true;
            this.grdvwComplete.RowHeadersVisible = false;
            this.grdvwComplete.Size = new Size(676, 150);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(700, 40);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(613, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "In progress ...";
            // 
            // StatusReport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 430);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.grdvwCurrent);
            this.Controls.Add(this.lblComplete);
            this.Controls.Add(this.grdvwComplete);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.statusStrip1);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusReport";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
