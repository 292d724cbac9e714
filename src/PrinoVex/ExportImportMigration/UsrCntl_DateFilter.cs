/*
 * Collects the export options, checks that the PST folder exists and that at least one item type
 * is chosen, then copies every choice into fields on the UI thread. A background thread walks the
 * selected entries, splits each at ';', and hands the parts to a new PstExporter per mailbox,
 * while the UI thread sits in the modal StatusReport. The worker touches the report only through
 * Invoke: first to add a pending row per mailbox, last to call finishExport, which turns leftover
 * rows into error rows and enables OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using AppInfo;
using PrinoVex.Gadgets;
using PrinoVex.ExportMigration.Properties;
using PstMigration;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// The export page after the mailboxes are selected: the PST folder, the item types, the date
    /// range and the dumpster and delete options. Export runs PstExporter for each selected
    /// mailbox on a worker thread while a StatusReport shows the progress.
    /// </summary>
    public class UsrCntl_DateFilter : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private GroupBox grpDestination;
        private TextBox txtPstPath;
        private Button btnBrowse;
        private GroupBox grpItems;
        private CheckBox chkMails;
        private CheckBox chkContacts;
        private CheckBox chkCalendar;
        private CheckBox chkJournal;
        private CheckBox chkTasks;
        private CheckBox chkNotes;
        private GroupBox grpFilter;
        private CheckBox chkFilterByDate;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private CheckBox chkDumpster;
        private CheckBox chkDeleteAfterExport;
        private Panel pnlButtons;
        private Button btnPrevious;
        private Button btnExport;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Both delegates let the worker thread run addInitialRow and finishExport on the report's
        /// UI thread through Invoke.
        /// </summary>
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void FinishExport();

        /// <summary>
        /// Static, so every instance of this page writes to the same logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("ExportToPst class");

        /// <summary>
        /// Each entry must split at ';' into at least three parts; a shorter one throws before its
        /// row is added and is only logged, so it never shows in the report.
        /// </summary>
        private ArrayList m_arrSelected;
        private MainForm m_objMainForm;
        private bool m_bDemo;
        private string m_strDomainController;
        /// <summary>
        /// A new report is made on each Export click and shared with the worker and each
        /// PstExporter it creates.
        /// </summary>
        private StatusReport m_objStatusReport;
        private string m_strPstPath;
        /// <summary>
        /// These copies exist because the worker thread reads them instead of the check boxes,
        /// which belong to the UI thread.
        /// </summary>
        private bool m_bMails, m_bContacts, m_bCalendar, m_bJournal, m_bTasks, m_bNotes;
        private bool m_bFilterByDate, m_bDumpster, m_bDelete;
        private string m_strStartDate, m_strEndDate;

        /// <summary>
        /// The selection holds "legacyExchangeDN;store;NAME" entries as the export page builds them.
        /// </summary>
        public UsrCntl_DateFilter(ArrayList p_arrSelected, MainForm p_objMainForm, bool p_bIsDemoVersion, string p_strDomainController)
        {
            InitializeComponent();
            m_arrSelected = p_arrSelected;
            m_objMainForm = p_objMainForm;
            m_bDemo = p_bIsDemoVersion;
            m_strDomainController = p_strDomainController;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtPstPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Puts the main form's export page, with its selection, back.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // The export page instance is kept by the main form, so going back shows it with its
            // selection as it was left.
            m_objMainForm.contentPanel.Controls.Clear();
            m_objMainForm.contentPanel.Controls.Add(m_objMainForm.m_ExprttopstUC);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Either check failing returns before any report or thread is created.
                if (txtPstPath.Text == "" || !Directory.Exists(txtPstPath.Text))
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Please select an existing folder for the PST files.", Choice.OK, IconType.INFORMATION);
                    return;
                }
                if (!(chkMails.Checked || chkContacts.Checked || chkCalendar.Checked || chkJournal.Checked || chkTasks.Checked || chkNotes.Checked))
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Please select at least one item type to export.", Choice.OK, IconType.INFORMATION);
                    return;
                }
                // The choices are read here, on the UI thread, for the worker to use.
                m_strPstPath = txtPstPath.Text;
                m_bMails = chkMails.Checked;
                m_bContacts = chkContacts.Checked;
                m_bCalendar = chkCalendar.Checked;
                m_bJournal = chkJournal.Checked;
                m_bTasks = chkTasks.Checked;
                m_bNotes = chkNotes.Checked;
                m_bFilterByDate = chkFilterByDate.Checked;
                // Both bounds are whole days: from the start of the first to the end of the last.
                m_strStartDate = dtpStart.Value.Date.ToString("yyyy-MM-dd HH:mm:ss");
                // Adding one day and removing one second gives 23:59:59 of the end day, so the end
                // day is included; HH keeps the 24-hour clock.
                m_strEndDate = dtpEnd.Value.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
                m_bDumpster = chkDumpster.Checked;
                m_bDelete = chkDeleteAfterExport.Checked;

                m_objStatusReport = new StatusReport(0);
                // The thread is started before ShowDialog; this works because the report created
                // its handle in its constructor, and ShowDialog keeps pumping messages so the
                // worker's Invoke calls are served.
                Thread worker = new Thread(new ThreadStart(exportMailboxes));
                // A background thread does not keep the process alive if the application exits
                // during an export.
                worker.IsBackground = true;
                worker.Start();
                // Blocks until OK closes the report, which can only happen after finishExport has
                // enabled it.
                m_objStatusReport.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the user sees no message.
                m_objLogFile.Error("UsrCntl_DateFilter class btnExport_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Exports each selected mailbox in turn; runs on the worker thread.
        /// </summary>
        private void exportMailboxes()
        {
            foreach (string strEntry in m_arrSelected)
            {
                try
                {
                    string[] arrParts = strEntry.Split(';');
                    // Invoke waits until the row exists, so it is in grdvwCurrent before the
                    // exporter starts; index 2 is the mailbox name shown in the first column.
                    m_objStatusReport.Invoke(new AddInitialRowDelegate(addInitialRow), arrParts[2]);
                    // The exporter gets the report so it can update the grids itself while it
                    // works.
                    PstExporter objExporter = new PstExporter(m_objStatusReport);
                    objExporter.ExportMails = m_bMails;
                    objExporter.ExportContacts = m_bContacts;
                    objExporter.ExportCalendar = m_bCalendar;
                    objExporter.ExportJournal = m_bJournal;
                    objExporter.ExportTasks = m_bTasks;
                    objExporter.ExportNotes = m_bNotes;
                    objExporter.FilterByDate = m_bFilterByDate;
                    objExporter.StartDate = m_strStartDate;
                    objExporter.EndDate = m_strEndDate;
                    objExporter.DeleteAfterExport = m_bDelete;
                    // The name, the PST folder, the first two entry parts, the dumpster option and
                    // the demo flag go to the exporter; the date bounds and item types were set on
                    // it above.
                    objExporter.ConvertMailboxToPst(arrParts[2], m_strPstPath, arrParts[0], arrParts[1], m_bDumpster, m_bDemo);
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("UsrCntl_DateFilter class exportMailboxes() : " + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }
            }
            // Runs once, after every entry has been tried, whatever their outcomes.
            m_objStatusReport.Invoke(new FinishExport(finishExport));
        }

        private void addInitialRow(string strMailbox)
        {
            // Seven values in the order AddColumns built the columns: the name, then the six item
            // types.
            m_objStatusReport.grdvwCurrent.Rows.Add(strMailbox, Resources.STR_PENDING, Resources.STR_PENDING, Resources.STR_PENDING,
                Resources.STR_PENDING, Resources.STR_PENDING, Resources.STR_PENDING);
        }

        /// <summary>
        /// Rows still running after every mailbox was handled failed: they become error rows. Then
        /// OK is enabled and the outcome is told.
        /// </summary>
        private void finishExport()
        {
            // Read before the rows are cleared: any row still in progress means failure, so with
            // three mailboxes and one left over the outcome is failed.
            bool bFailed = m_objStatusReport.grdvwCurrent.Rows.Count != 0;
            foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
            {
                // Cell 0 holds the mailbox name from addInitialRow; the six item cells are all
                // marked as errors.
                m_objStatusReport.grdvwComplete.Rows.Add(row.Cells[0].Value.ToString(), "Error", "Error", "Error", "Error", "Error", "Error");
            }
            m_objStatusReport.grdvwCurrent.Rows.Clear();
            m_objStatusReport.btnOk.Enabled = true;
            m_objStatusReport.toolStripStatusLabel1.Text = bFailed ? "Completed with errors." : "Completed Successfully.";
            // The alert is shown from the UI thread on top of the report, with the error icon when
            // any row was left over.
            Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, bFailed ? "Unable to export the following mailbox(s) to PST file(s)."
                : "Mailbox(s) exported to PST file(s) successfully !!", Choice.OK, bFailed ? IconType.ERROR : IconType.INFORMATION);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every check box on this page gets the same size; only the text, position and initial
        /// state differ.
        /// </summary>
        private static CheckBox NewCheckBox(string text, int x, int y, bool isChecked)
        {
            CheckBox box = new CheckBox();
            box.Checked = isChecked;
            box.Location = new Point(x, y);
            box.Size = new Size(310, 22);
            box.Text = text;
            return box;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.grpDestination = new GroupBox();
            this.txtPstPath = new TextBox();
            this.btnBrowse = new Button();
            this.grpItems = new GroupBox();
            this.chkMails = NewCheckBox("Mails", 16, 20, true);
            this.chkContacts = NewCheckBox("Contacts", 16, 44, true);
            this.chkCalendar = NewCheckBox("Calendar", 16, 68, true);
            this.chkJournal = NewCheckBox("Journal", 330, 20, true);
            this.chkTasks = NewCheckBox("Tasks", 330, 44, true);
            this.chkNotes = NewCheckBox("Notes", 330, 68, true);
            this.grpFilter = new GroupBox();
            this.chkFilterByDate = NewCheckBox("Export only the mails received between these dates", 16, 20, false);
            this.dtpStart = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            this.chkDumpster = NewCheckBox("Export the deleted items (dumpster)", 12, 300, false);
            this.chkDeleteAfterExport = NewCheckBox("Delete the mails from the mailbox after the export", 12, 324, false);
            this.pnlButtons = new Panel();
            this.btnPrevious = new Button();
            this.btnExport = new Button();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(600, 20);
            this.lblTitle.Text = "Export options";
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.txtPstPath);
            this.grpDestination.Controls.Add(this.btnBrowse);
            this.grpDestination.Location = new Point(12, 36);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new Size(676, 56);
            this.grpDestination.Text = "Folder for the PST files";
            this.txtPstPath.Location = new Point(16, 22);
            this.txtPstPath.Name = "txtPstPath";
            this.txtPstPath.Size = new Size(540, 20);
            this.btnBrowse.Location = new Point(566, 20);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(95, 25);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // grpItems
            // 
            this.grpItems.Controls.AddRange(new Control[] { this.chkMails, this.chkContacts, this.chkCalendar, this.chkJournal, this.chkTasks, this.chkNotes });
            this.grpItems.Location = new Point(12, 100);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new Size(676, 98);
            this.grpItems.Text = "Items to export";
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.AddRange(new Control[] { this.chkFilterByDate, this.dtpStart, this.dtpEnd });
            this.grpFilter.Location = new Point(12, 206);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new Size(676, 86);
            this.grpFilter.Text = "Date filter";
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Location = new Point(36, 48);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new Size(140, 20);
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(200, 48);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(140, 20);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnPrevious);
            this.pnlButtons.Controls.Add(this.btnExport);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(700, 44);
            this.btnPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrevious.Location = new Point(532, 10);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(75, 25);
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExport.Location = new Point(613, 10);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 25);
            this.btnExport.Text = "Export";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // UsrCntl_DateFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[] { this.lblTitle, this.grpDestination, this.grpItems, this.grpFilter, this.chkDumpster, this.chkDeleteAfterExport, this.pnlButtons });
            this.Name = "UsrCntl_DateFilter";
            this.Size = new Size(700, 420);
            this.ResumeLayout(false);
        }
    }
}
