/*
 * A WinForms panel that collects PST file paths in a two-column grid, pairs each with a mailbox
 * name typed by the user, and drives an import of those files into mailboxes. Paths arrive through
 * a file dialog, a recursive folder scan, drag-and-drop or the search wizard, and each route
 * except the wizard skips paths already in column 0. On import, btnImport_Click validates the
 * names, gathers server details from ExchangeDtlsForm, creates the mailboxes one by one on the UI
 * thread, saves the details to a binary file and starts parentThread. parentThread queues one
 * thread-pool item per row and waits on a ManualResetEvent that the last finishing threadCall
 * sets. Rows move between the StatusReport grids through Invoke calls, and the main form is closed
 * once the status dialog returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Management;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Microsoft.Win32;
using AppInfo;
using d;
using ExchangeMigration;
using PrinoVex.ExportMigration;
using PrinoVex.ExportMigration.Properties;

namespace PrinoVex.ExportImportMigration
{
    public partial class ImportToMailBoxUsrCntrl : UserControl
    {
        #region Class Level Variables

        /// <summary>
        /// Designer container; Dispose releases it together with the components it holds.
        /// </summary>
        private IContainer components;
        private DataGridView dgViewForPSTColl;
        private Button btnImport;
        private Button btnRemove;
        private Button btnCreateUser;
        private Button btnAddFolder;
        private LinkLabel lnklblBack;
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button btnAddPST;
        private Panel panel1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Button btnPreview;
        private CheckBox cbGenDupRep;
        public Button btn_Previous;
        public Button btn_Import;
        private Label label1;
        private Button btnSearch;
        /// <summary>
        /// Maps a server name key to a share path value. Here it is read only by ShareDeletion,
        /// which removes each entry as a hidden share once the import has ended.
        /// </summary>
        public Hashtable m_hsShareDel;
        /// <summary>
        /// Paths picked in the search wizard; btnSearch_Click reads them back after the wizard
        /// dialog closes. The constructor starts it empty.
        /// </summary>
        public ArrayList m_FilesSelected;
        /// <summary>
        /// Duplicate report writer, opened in append mode by btnImport_Click when cbGenDupRep is
        /// checked and closed in that method's finally block.
        /// </summary>
        public static StreamWriter strmWr = null;
        private MainForm m_mainForm = null;
        private StatusReport m_objStsRpt;
        private ExchangeInfoClass m_objExchInfoClass;
        private CreateUserStatusForm m_objUsrStsFrm;
        /// <summary>
        /// Server details written to the serialization file by ImportSerialization just before the
        /// import thread starts.
        /// </summary>
        private SerializationImport m_objSavedDetails = null;
        private string m_SerializationFileName = " PrinoVexImportSerialization.txt ";
        private ExchangeDtlsForm m_objDtlsFrm = null;
        /// <summary>
        /// File names found again during the latest folder scan; each btnAddFolder_Click call
        /// replaces the list.
        /// </summary>
        private ArrayList duplicateNames = null;
        /// <summary>
        /// Full paths found again during the latest addPstFileInDataGridView call; each call
        /// replaces the list.
        /// </summary>
        private ArrayList duplicatePaths = null;
        /// <summary>
        /// Text of the latest duplicate message, rebuilt on every call that shows one.
        /// </summary>
        private string duplicateList = "";
        /// <summary>
        /// Outstanding import work items. parentThread sets it to the row count, and each
        /// threadCall lowers it by one with Interlocked.Decrement.
        /// </summary>
        private int recordsCount = 0;
        /// <summary>
        /// Created unsignalled by parentThread; the threadCall that brings recordsCount to zero
        /// sets it and releases the waiting parentThread.
        /// </summary>
        private ManualResetEvent resetEvent;
        public static ILog m_objLogFile = LogManager.GetLogger("ImportToMailBoxUsrCntrl class");
        private bool m_IsDemoVersion;
        /// <summary>
        /// Set by a repeated mailbox name, either in dgViewForPSTColl_CellEndEdit or in
        /// checkMailBoxNames. Only the start of a cell edit clears it, and btnImport_Click refuses
        /// to start while it is true.
        /// </summary>
        private bool b_dup_mailbox;
        /// <summary>
        /// Set by a forbidden character in an edited cell or in any mailbox name checked by
        /// checkMailBoxNames. It is cleared at the start of each cell edit.
        /// </summary>
        private bool b_invalid_text;
        /// <summary>
        /// Copy of the grid taken by btnImport_Click before the details dialog opens; parentThread
        /// reads its rows on the worker thread instead of the grid.
        /// </summary>
        private DataTable PstInfo = null;

        /// <summary>
        /// Counts files picked through btnAddPST in the demo version, across calls; btnRemove_Click
        /// resets it to zero.
        /// </summary>
        private int flagCount = 0;
        #endregion

        /// <summary>
        /// Delegates used with Control.Invoke so that the worker threads run these grid and button
        /// updates on the UI thread that owns the controls.
        /// </summary>
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate int CheckDataGridStatus();
        public delegate void AddPendingRowsToFinalReport();
        public delegate void EnableForm();
        public delegate void EnableOkBtn();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Takes the main form, whose contentPanel it swaps for navigation and which it closes
        /// after an import, and the demo flag that limits file counts and blocks user creation.
        /// </summary>
        public ImportToMailBoxUsrCntrl(MainForm p_objMainForm, bool p_bIsDemoVersion)
        {
            InitializeComponent();
            m_mainForm = p_objMainForm;
            m_IsDemoVersion = p_bIsDemoVersion;
            m_hsShareDel = new Hashtable();
            duplicatePaths = new ArrayList();
            m_FilesSelected = new ArrayList();
            // Loads the log4net settings from the application configuration before any logging by
            // this control.
            XmlConfigurator.Configure();
            // The search button is shown and enabled only when the SearchButton setting is exactly
            // the lowercase text "true"; any other value hides it.
            if (ConfigurationManager.AppSettings["SearchButton"].ToString() == "true")
            {
                btnSearch.Visible = true;
                btnSearch.Enabled = true;
            }
            else
            {
                btnSearch.Visible = false;
                btnSearch.Enabled = false;
            }
        }


        /// <summary>
        /// Replaces everything in the main form's content panel with a fresh
        /// MigrationOptionUsrControl, which removes this control from the panel. The Load handler
        /// hides this link.
        /// </summary>
        private void lnklblBack_Click(object sender, EventArgs e)
        {
            try
            {
                m_mainForm.contentPanel.Controls.Clear();
                MigrationOptionUsrControl objMigOptUsrCntrl = new MigrationOptionUsrControl(m_mainForm, m_IsDemoVersion);
                objMigOptUsrCntrl.Dock = DockStyle.Fill;
                Application.DoEvents();
                m_mainForm.contentPanel.Controls.Add(objMigOptUsrCntrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ImportToMailBoxUsrCntrl class lnklblBack_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Adds each PST chosen in the file dialog with the placeholder mailbox name, after
        /// checking it against the paths already in column 0.
        /// </summary>
        private void btnAddPST_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag = false;

                this.openFileDialog.FileName = "";
                this.openFileDialog.Filter = "Pst Files (*.pst)|*.pst";
                this.openFileDialog.ShowDialog(this);
                // FileNames holds every file picked in the dialog. An empty entry ends the method
                // at once, without re-enabling the import button.
                foreach (string Str_path in this.openFileDialog.FileNames)
                {
                    if (Str_path == "")
                        return;

                    // flagCount runs across dialog calls. Example: picking one file sets it to 1
                    // and adds the row; the next pick, in this call or a later one, raises it to 2
                    // and returns after the message.
                    if (m_IsDemoVersion)
                    {
                        Application.DoEvents();
                        flagCount++;

                        if (flagCount > 1)
                        {

                            MessageBox.Show("Demo version allows only 1 PST file to import.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            btnImport.Enabled = true;
                            return;
                        }
                    }

                    // Exact, case-sensitive comparison of the full path against every row already
                    // in the grid.
                    foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
                    {
                        if (dr.Cells[0].Value.ToString() == Str_path)
                        {
                            flag = true;
                        }
                    }
                    if (flag == false)
                    {
                        dgViewForPSTColl.Rows.Add(Str_path, "<Enter Mailbox Name>");
                        // From here on an edit starts on a keystroke or F2 rather than on the
                        // first click.
                        dgViewForPSTColl.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                    }
                    else
                    {
                        MessageBox.Show("Current MS Outlook PST file is already added in the list.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                btnImport.Enabled = true;
            }
            catch (Exception es)
            {
                m_objLogFile.Error("ImportToMailBoxUsrCntrl class btnAddPST_Click() : " + es.Message);
                m_objLogFile.Error("Stack Strace ::" + es.StackTrace);
            }
        }

        /// <summary>
        /// Scans a chosen folder and all its subfolders for *.pst files and adds each one not
        /// already listed. Paths already present are reported together in one message once the scan
        /// is done.
        /// </summary>
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                duplicateNames = new ArrayList();
                int count = 0;
                this.folderBrowserDialog1.ShowDialog();
                // An empty SelectedPath, as when the dialog is cancelled, ends the method without
                // changes.
                if (folderBrowserDialog1.SelectedPath == "")
                    return;

                string path = folderBrowserDialog1.SelectedPath;
                string[] filesToAdd = Directory.GetFiles(path, "*.pst", SearchOption.AllDirectories);
                bool flag;
                string name;
                int i;

                foreach (string file in filesToAdd)
                {
                    Application.DoEvents();
                    flag = false;
                    foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
                    {
                        if (dr.Cells[0].Value.ToString() == file)
                        {
                            flag = true;
                        }
                    }

                    if (flag)
                    {

                        // The duplicate is recorded by file name alone, so two paths with the same
                        // name in different folders both appear under that name in the message.
                        name = Path.GetFileName(file);
                        duplicateNames.Add(name);
                        // count is a marker: 1 once any duplicate was seen, so the message is
                        // shown just once after the loop.
                        count = 1;
                    }
                    else
                    {
                        Application.DoEvents();
                        dgViewForPSTColl.Rows.Add(file, "<Enter Mailbox Name>");
                    }

                }

            Application.DoEvents();
            if (count == 1)
            {
                // The message lists this call's duplicates only. Newer names appear first.
                this.duplicateList = "";
                for (i = 0; i < duplicateNames.Count; i++)
                {
                    this.duplicateList = duplicateNames[i].ToString() + "\n" + this.duplicateList;
                }
                MessageBox.Show("Duplicate Files :\n" + this.duplicateList);

            }

            btnImport.Enabled = true;
            // Makes the path cell of the second grid row the current cell.
            dgViewForPSTColl.CurrentCell = dgViewForPSTColl[0, 1];
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class btnAddFolder_Click() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Returns true when any row's mailbox name is still the placeholder or is empty; a caught
    /// exception also returns true. Beside the result it may set b_invalid_text and b_dup_mailbox,
    /// but it never clears either flag.
    /// </summary>
    private bool checkMailBoxNames()
    {
        bool bFlag = false;

        try
        {
            foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
            {
                Application.DoEvents();
                if (dr.Cells[1].Value.ToString() == "<Enter Mailbox Name>" || dr.Cells[1].Value.ToString() == null || dr.Cells[1].Value.ToString() == "")
                {
                    bFlag = true;
                }

                // This list of forbidden characters does not include "-" or ".", which
                // dgViewForPSTColl_CellEndEdit does reject, so a name holding only those passes
                // here.
                if (dr.Cells[1].Value.ToString().Contains(" ") || dr.Cells[1].Value.ToString().Contains("<") ||
                     dr.Cells[1].Value.ToString().Contains(">") ||
                     dr.Cells[1].Value.ToString().Contains("@") ||
                     dr.Cells[1].Value.ToString().Contains("#") ||
                     dr.Cells[1].Value.ToString().Contains("$") ||
                     dr.Cells[1].Value.ToString().Contains("%") ||
                     dr.Cells[1].Value.ToString().Contains("&") ||
                     dr.Cells[1].Value.ToString().Contains("*") ||
                     dr.Cells[1].Value.ToString().Contains("(") ||
                     dr.Cells[1].Value.ToString().Contains(")") ||
                     dr.Cells[1].Value.ToString().Contains("^") ||
                     dr.Cells[1].Value.ToString().Contains("/") ||
                     dr.Cells[1].Value.ToString().Contains("\\") ||
                     dr.Cells[1].Value.ToString().Contains("`") ||
                     dr.Cells[1].Value.ToString().Contains("~") ||
                     dr.Cells[1].Value.ToString().Contains(",") ||
                     dr.Cells[1].Value.ToString().Contains("[") ||
                     dr.Cells[1].Value.ToString().Contains("]") ||
                     dr.Cells[1].Value.ToString().Contains("{") ||
                     dr.Cells[1].Value.ToString().Contains("}") ||
                     dr.Cells[1].Value.ToString().Contains("?") ||
                     dr.Cells[1].Value.ToString().Contains("\"") ||
                     dr.Cells[1].Value.ToString().Contains(":") ||
                     dr.Cells[1].Value.ToString().Contains("+") ||
                     dr.Cells[1].Value.ToString().Contains("|") ||
                     dr.Cells[1].Value.ToString().Contains("="))
                {

                    Application.DoEvents();
                    b_invalid_text = true;
                }

                // A name that an earlier row has too sets b_dup_mailbox, whichever cell was
                // edited last.
                foreach (DataGridViewRow drEarlier in dgViewForPSTColl.Rows)
                {
                    // Each row is compared with every row above it. Example: names "a", "b", "a"
                    // set the flag when the third row meets the first.
                    if (drEarlier.Index < dr.Index && drEarlier.Cells[1].Value.ToString() == dr.Cells[1].Value.ToString())
                    {
                        b_dup_mailbox = true;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class checkMailBoxNames() : " + exc.Message);
            m_objLogFile.Error("Stack Strace ::" + exc.StackTrace);
            bFlag = true;
        }
        return bFlag;
    }


    /// <summary>
    /// Checks the grid, asks for server details and creates an Active Directory user per row from
    /// its PST path and mailbox name. Unlike btnImport_Click, it copies no user name, password or
    /// OU path into the details object.
    /// </summary>
    private void btnCreateUser_Click(object sender, EventArgs e)
    {
        bool flag = false;
        Application.DoEvents();
        try
        {
            if (dgViewForPSTColl.Rows.Count == 0)
            {
                MessageBox.Show("Please select one or more MS Outlook PST file(s) to import.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            flag = checkMailBoxNames();
            if (flag)
            {
                MessageBox.Show("Please enter the mailbox names in the table corresponding to each PST name.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The demo version stops here, after the name checks and before the details dialog
            // opens.
            if (m_IsDemoVersion)
            {
                MessageBox.Show("Please purchase full version to import the MS Outlook PST file(s) to Exchange mailbox(s).", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Application.DoEvents();

            ExchangeDtlsForm objExchDtlsFrm = new ExchangeDtlsForm();
            objExchDtlsFrm.ShowDialog();
            // m_bIsSuccessfull is false when the details dialog did not end with usable details;
            // nothing is created then.
            if (!objExchDtlsFrm.m_bIsSuccessfull)
            {
                objExchDtlsFrm.Close();
                return;
            }


            m_objExchInfoClass = new ExchangeInfoClass();

            m_objExchInfoClass.m_strServerName = objExchDtlsFrm.m_strServerName;
            m_objExchInfoClass.m_strDomainName = objExchDtlsFrm.m_strDomainName;
            m_objExchInfoClass.m_strMailStoreName = objExchDtlsFrm.m_strMailStoreName;
            m_objExchInfoClass.m_strHomeMDBPath = objExchDtlsFrm.m_strHomeMDBPath;
            m_objExchInfoClass.m_strHomeMTAPath = objExchDtlsFrm.m_strHomeMTAPath;
            m_objExchInfoClass.m_strExchHomeServerName = objExchDtlsFrm.m_strExchHomeServerName;
            Application.DoEvents();

            bool bCreated = true;
            foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
            {
                // m_objStsRpt is assigned only in btnImport_Click, so before the first import this
                // passes null to the exporter.
                ExchangeMailboxExporter objMailBoxExporter = new ExchangeMailboxExporter(m_objStsRpt);
                // The &= operator evaluates its right side every time, so each row's user is still
                // attempted after an earlier failure. Example: results true, false, true leave
                // bCreated false.
                bCreated &= objMailBoxExporter.CreateActiveDirUser(m_objExchInfoClass, dr.Cells[0].Value.ToString(), dr.Cells[1].Value.ToString());

            }
            // Success is told only when every user was written.
            MessageBox.Show(bCreated ? "User's Created successfully in the Active Directory !!" : "Unable to create the user's in the Active Directory.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Preview becomes available once the create pass has run, whatever its outcome.
            btnPreview.Enabled = true;
            Application.DoEvents();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class btnCreateUser_Click() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }


    /// <summary>
    /// Sets the main form's m_flg_Close marker to 1 and then closes that form; btnImport_Click
    /// calls this once its status dialog has closed.
    /// </summary>
    private void shutdownProg()
    {
        try
        {
            Application.DoEvents();
            GC.Collect();
            m_mainForm.m_flg_Close = 1;
            m_mainForm.Close();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ExportToPstUsrCntrl class shutdownProg() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }


    }
    /// <summary>
    /// Runs on the thread started by btnImport_Click. It queues one import per PstInfo row, blocks
    /// until every item has finished, then removes shares, re-enables the panel and reports success
    /// or moves the unfinished rows to the final grid.
    /// </summary>
    private void parentThread()
    {
        try
        {
            Application.DoEvents();
            // Caps the process-wide pool at five worker and five completion-port threads, so at
            // most five imports run at once. The call makes no change when five is below the
            // processor count.
            ThreadPool.SetMaxThreads(5, 5);
            int index = 0;
            // The counter and the event must both exist before the first item is queued, because
            // an item may start and finish, decrementing the counter, before this loop ends.
            recordsCount = PstInfo.Rows.Count;
            resetEvent = new ManualResetEvent(false);
            foreach (DataRow dr in PstInfo.Rows)
            {
                Application.DoEvents();
                ImportRequestDetails objMailBox = new ImportRequestDetails(dr[0].ToString(), dr[1].ToString());
                // Rank records the row's position in PstInfo, starting at zero.
                objMailBox.Rank = index;
                //Queue the delegate with a state   
                WaitCallback waitCallback = new WaitCallback(threadCall);
                ThreadPool.QueueUserWorkItem(waitCallback, objMailBox);
                index++;
            }
            // Blocks until the threadCall that takes recordsCount to zero sets the event.
            resetEvent.WaitOne();
            // The hidden shares that the search wizard made are removed once the import has ended.
            ShareDeletion();
            this.Invoke(new EnableForm(enableParentForm));
            // Rows still in grdvwCurrent after all items have ended are treated as failed imports;
            // zero rows means every file was imported.
            int countRows = (int)m_objStsRpt.Invoke(new CheckDataGridStatus(checkDataGridStatus));
            if (countRows == 0)
            {
                Application.DoEvents();
                MessageBox.Show("MS Outlook PST file(s) imported into the Exchange Server successfully !!", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Moves those leftover rows into grdvwComplete marked as errors, before
                // enableStatusOkBtn reads that grid to choose its status text.
                m_objStsRpt.Invoke(new AddPendingRowsToFinalReport(addErrorRowsToFinalGridView));
                MessageBox.Show("Unable to import the following MS Outlook PST file(s) in the Exchange Server.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            m_objStsRpt.Invoke(new EnableOkBtn(enableStatusOkBtn));
            Application.DoEvents();
        }
        catch (Exception exc)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class parentThread() : " + exc.Message);
            m_objLogFile.Error("Stack Strace ::" + exc.StackTrace);
        }

    }


    /// <summary>
    /// Imports one PST into its mailbox on a pool thread. An in-progress row is first added to the
    /// status grid through Invoke, then a new exporter runs the import using the credentials and OU
    /// path saved in m_objExchInfoClass.
    /// </summary>
    private void threadCall(Object threadContext)
    {
        try
        {
            ImportRequestDetails objMailBoxObj = (ImportRequestDetails)threadContext;
            StatusReport objStsRep = this.m_objStsRpt;
            AddInitialRowDelegate addInitialRowDel = new AddInitialRowDelegate(addInitialRow);
            objStsRep.Invoke(addInitialRowDel, objMailBoxObj.m_PstPath);
            ExchangeMailboxExporter objMailBoxExporter = new ExchangeMailboxExporter(m_objStsRpt);
            // The checkbox value is read at the moment this item runs, not when the import was
            // queued.
            objMailBoxExporter.GenerateDuplicateReport = this.cbGenDupRep.Checked;
            objMailBoxExporter.ImportPstFile(objMailBoxObj.MailboxName, objMailBoxObj.m_PstPath, m_objExchInfoClass.m_strServerName, m_objExchInfoClass.m_strDomainName, m_objExchInfoClass.m_strUserName, m_objExchInfoClass.m_strPassword, m_objExchInfoClass.m_strUserOUPath);
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class threadCall() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
        finally
        {
            //If the thread is the last one, set the event's state to signaled
            if (Interlocked.Decrement(ref recordsCount) == 0)
            {
                resetEvent.Set();
            }
        }

    }


    /// <summary>
    /// Copies the grid into a new two-column string table with path and mailbox name. The local
    /// table hides the field of the same name, and the caller stores the result. On an exception
    /// the rows copied so far are returned.
    /// </summary>
    private DataTable convertDataGridToDataTable()
    {
        DataTable PstInfo = new DataTable();
        try
        {

            Application.DoEvents();

            DataColumn col = new DataColumn();
            DataColumn col1 = new DataColumn();

            col.ColumnName = "Pst Path";
            col1.ColumnName = "Mailbox Name";

            col.DataType = System.Type.GetType("System.String");
            col1.DataType = System.Type.GetType("System.String");

            col.AllowDBNull = true;
            col1.AllowDBNull = true;
            PstInfo.Columns.Add(col);
            PstInfo.Columns.Add(col1);

            Application.DoEvents();
            foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
            {
                PstInfo.Rows.Add(dr.Cells[0].Value.ToString(), dr.Cells[1].Value.ToString());
            }
        }

        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class convertDataGridToDataTable() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
        return PstInfo;
    }


    /// <summary>
    /// Removes the selected grid rows, disables import when the grid becomes empty and, in the demo
    /// version, resets the file counter.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
        try
        {
            Application.DoEvents();
            // Any row marked as selected is removed. The selected rows are walked in a copy taken
            // first: a removal moves the current row, and with it the selection, to the next row.
            foreach (DataGridViewRow dr in new ArrayList(dgViewForPSTColl.SelectedRows))
            {
                if (dr.Selected)
                {
                    dgViewForPSTColl.Rows.Remove(dr);
                }
            }
            Application.DoEvents();
            if (dgViewForPSTColl.Rows.Count == 0)
            {
                btnImport.Enabled = false;
            }
            if (m_IsDemoVersion)
            {
                // Any removal resets the demo counter to zero, so another single file can be
                // picked afterward.
                flagCount = 0;
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class btnRemove_Click() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Hides the back link and disables import until a file is added; the demo version also loses
    /// the folder scan.
    /// </summary>
    private void ImportToMailBoxUsrCntrl_Load(object sender, EventArgs e)
    {
        try
        {
            Application.DoEvents();


            lnklblBack.Visible = false;
            btnImport.Enabled = false;

            if (m_IsDemoVersion)
            {
                btnAddFolder.Enabled = false;
            }

            btnAddPST.Focus();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class ImportToMailBoxUsrCntrl_Load() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }

    /// <summary>
    /// Appends a status row with the given text in the first column and the InProgress resource in
    /// the six columns after it. threadCall runs it through Invoke with the PST path.
    /// </summary>
    private void addInitialRow(string strSrvrName)
    {
        try
        {
            Application.DoEvents();
            m_objStsRpt.grdvwCurrent.Rows.Add(strSrvrName, Resources.InProgress, Resources.InProgress, Resources.InProgress, Resources.InProgress, Resources.InProgress, Resources.InProgress);
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class addInitialRow() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
    }


    /// <summary>
    /// Marks as successful every row of the create-user form whose first cell equals the account
    /// name, so repeated names are all updated.
    /// </summary>
    private void updateCreateUserStatus(String strAccntName)
    {
        try
        {
            foreach (DataGridViewRow dr in m_objUsrStsFrm.dgviewCreateUser.Rows)
            {
                Application.DoEvents();
                if (dr.Cells[0].Value.ToString() == strAccntName)
                {
                    dr.Cells[1].Value = Resources.Success;

                }
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class updateCreateUserStatus() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }

    /// <summary>
    /// Invoked on this control's thread by parentThread after the wait ends. The label text set
    /// here is replaced later by enableStatusOkBtn.
    /// </summary>
    private void enableParentForm()
    {
        try
        {
            Application.DoEvents();
            m_objStsRpt.toolStripStatusLabel1.Text = "Complete";
            this.Enabled = true;
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class enableParentForm() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }

    private void enableStatusOkBtn()
    {
        try
        {
            Application.DoEvents();
            m_objStsRpt.btnOk.Enabled = true;
            // The failure path of parentThread has put error rows into the final grid.
            bool bFailed = false;
            foreach (DataGridViewRow dr in m_objStsRpt.grdvwComplete.Rows)
            {
                // Equals takes the cell value as an object, so an empty or non-string cell counts
                // as not failed.
                bFailed = bFailed || "Error".Equals(dr.Cells[1].Value);
            }
            // Example: one row marked "Error" in the final grid gives "Completed with errors.";
            // none gives "Completed Successfully.".
            m_objStsRpt.toolStripStatusLabel1.Text = bFailed ? "Completed with errors." : "Completed Successfully.";

        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class enableStatusOkBtn() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }

    /// <summary>
    /// Returns the row count of grdvwCurrent, or 0 if reading it throws. The local counter hides
    /// the field of the same name.
    /// </summary>
    private int checkDataGridStatus()
    {
        int recordsCount = 0;
        try
        {
            Application.DoEvents();
            recordsCount = m_objStsRpt.grdvwCurrent.Rows.Count;
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class checkDataGridStatus() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
        return recordsCount;
    }

    /// <summary>
    /// Copies each leftover row's first cell into grdvwComplete with "Error" in its six status
    /// columns, then empties grdvwCurrent.
    /// </summary>
    private void addErrorRowsToFinalGridView()
    {
        try
        {
            foreach (DataGridViewRow drRows in m_objStsRpt.grdvwCurrent.Rows)
            {
                m_objStsRpt.grdvwComplete.Rows.Add(drRows.Cells[0].Value.ToString(), "Error", "Error", "Error", "Error", "Error", "Error");
            }
            m_objStsRpt.grdvwCurrent.Rows.Clear();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class addErrorRowsToFinalGridView() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
    }
    #region Hidden Methods

    /// <summary>
    /// Clicking a mailbox cell that still shows the placeholder clears it so a name can be typed.
    /// </summary>
    private void dgViewForPSTColl_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        try
        {

            Application.DoEvents();
            if (dgViewForPSTColl.CurrentCell.ColumnIndex == 1 && dgViewForPSTColl.CurrentCell.Value.ToString() == "<Enter Mailbox Name>")
            {
                dgViewForPSTColl.CurrentCell.Value = "";
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class dgViewForPSTColl_CellContentClick() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Adds paths from a string array, skipping any already in the grid and reporting those in one
    /// message by full path.
    /// </summary>
    private void addPstFileInDataGridView(string[] filesToAdd)
    {
        try
        {
            Application.DoEvents();
            duplicatePaths = new ArrayList();
            int count = 0;

            for (int i = 0; i < filesToAdd.Length; i++)
            {
                string path = filesToAdd[i];

                // The test matches ".pst" anywhere in the path, so "x.pst.bak" passes as well. The
                // first entry without it ends the method, dropping any later entries and the
                // duplicate message.
                if (path.Contains(".pst"))
                {

                    if (dgViewForPSTColl.Rows.Count == 0)
                    {
                        dgViewForPSTColl.Rows.Add(path, "<Enter Mailbox Name>");
                    }
                    else
                    {

                        bool flag = false;
                        Application.DoEvents();

                        foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
                        {

                            if (dr.Cells[0].Value.ToString() == path)
                            {
                                // A path already present in several rows is recorded once for each
                                // matching row.
                                duplicatePaths.Add(path);
                                flag = true;
                                count = 1;
                            }
                        }
                        if (flag == false)
                        {
                            dgViewForPSTColl.Rows.Add(path, "<Enter Mailbox Name>");
                        }
                    }
                    Application.DoEvents();
                }
                else { return; }
            }

            if (count == 1)
            {

                // Shares the duplicateList field with btnAddFolder_Click; each message lists its
                // own call's duplicates only.
                this.duplicateList = "";
                for (int i = 0; i < duplicatePaths.Count; i++)
                {
                    this.duplicateList = duplicatePaths[i].ToString() + "\n" + this.duplicateList;
                }
                MessageBox.Show("Duplicate Files :\n" + this.duplicateList);

            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class  addPstFileInDataGridView() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }

    }

    /// <summary>
    /// Validates the cell just edited. Both flags are cleared first, so they reflect only this edit
    /// until checkMailBoxNames runs again.
    /// </summary>
    private void dgViewForPSTColl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        b_dup_mailbox = false;
        b_invalid_text = false;
        try
        {
            if (dgViewForPSTColl.CurrentCell.Value == null)
            {
                return;
            }
            Application.DoEvents();
            // The character check applies to whichever column was edited, path column included,
            // and on a match it shows the message and sets b_invalid_text.
            if (dgViewForPSTColl.CurrentCell.Value.ToString().Contains(" ") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("<") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains(">") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("@") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("#") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("$") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("%") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("&") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("*") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("(") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains(")") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("-") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("^") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("/") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("\\") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("`") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("~") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains(",") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains(".") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("[") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("]") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("{") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("}") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("?") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("\"") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains(":") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("+") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("|") ||
                dgViewForPSTColl.CurrentCell.Value.ToString().Contains("="))
            {
                MessageBox.Show("Please enter only alphabets from {A to Z} or {a to z}", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                b_invalid_text = true;
            }
            Application.DoEvents();
            // Only the mailbox column is checked for repeats. The first other row with the same
            // name shows the message and ends the check.
            if (dgViewForPSTColl.CurrentCell.ColumnIndex == 1)
            {


                foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
                {
                    if (dr.Cells[1].Value.ToString() == dgViewForPSTColl.CurrentCell.Value.ToString() && dr.Index != dgViewForPSTColl.CurrentCell.RowIndex)
                    {
                        b_dup_mailbox = true;
                        MessageBox.Show("Mailbox named \"" + dgViewForPSTColl.CurrentCell.Value.ToString() + "\" already added in the list", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;

                    }
                }
            }
            Application.DoEvents();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class dgViewForPSTColl_CellEndEdit() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }

    }



    /// <summary>
    /// Same navigation as lnklblBack_Click: the content panel is cleared and a new
    /// MigrationOptionUsrControl is docked to fill it.
    /// </summary>
    private void btn_Previous_Click(object sender, EventArgs e)
    {
        try
        {
            m_mainForm.contentPanel.Controls.Clear();
            MigrationOptionUsrControl objMigOptUsrCntrl = new MigrationOptionUsrControl(m_mainForm, m_IsDemoVersion);
            Application.DoEvents();
            objMigOptUsrCntrl.Dock = DockStyle.Fill;
            m_mainForm.contentPanel.Controls.Add(objMigOptUsrCntrl);
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class btn_Previous_Click() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }

    }

    /// <summary>
    /// Runs the whole import: optional duplicate report, name checks, details dialog, mailbox
    /// creation, serialization, then the worker thread and status dialog. Any early return skips
    /// shutdownProg; a completed run or a caught exception reaches it.
    /// </summary>
    private void btnImport_Click(object sender, EventArgs e)
    {

        btnCreateUser.Enabled = false;
        bool isFlag = false;
        int countFlag = 0;
        try
        {
            //Generate Duplication Report
            if (cbGenDupRep.Checked)
            {
                string strReportName, strFilePath;
                // The report is "Duplicate Report.csv" in the startup folder, opened for
                // appending, so each run adds its own header line after any earlier content.
                strReportName = @"\Duplicate Report";
                strFilePath = Application.StartupPath + strReportName + ".csv";
                strmWr = new StreamWriter(strFilePath, true);
                strmWr.WriteLine("FolderPath,Subject,SenderEmailAddress");

                // countFlag records that the writer was opened, so the finally block closes it
                // even after a validation failure returns.
                countFlag = 1;
            }


            Application.DoEvents();
            if (dgViewForPSTColl.Rows.Count == 0)
            {
                MessageBox.Show("Please select one or more MS Outlook PST file(s) to import.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The checks run in a fixed order: an empty grid, then missing names, then forbidden
            // characters, duplicate names and the demo row limit; the first failing check shows
            // its message and returns.
            isFlag = checkMailBoxNames();
            if (isFlag)
            {
                MessageBox.Show("please enter the mailbox names in the table corresponding to each pst name.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (this.b_invalid_text)
            {
                MessageBox.Show("Please enter only alphabets from {A to Z} or {a to z} ", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // b_dup_mailbox can be set by checkMailBoxNames just above or by the last cell edit.
            if (this.b_dup_mailbox)
            {
                MessageBox.Show("Please enter unique mailbox names to proceed further.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The demo version accepts only one row here, whatever way the rows were added.
            if (m_IsDemoVersion && dgViewForPSTColl.Rows.Count > 1)
            {
                MessageBox.Show("Demo Version allow only one PST file to import at a time.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Application.DoEvents();

            // The snapshot is taken before the details dialog so that parentThread reads fixed
            // data rather than the grid.
            PstInfo = convertDataGridToDataTable();

            m_objDtlsFrm = new ExchangeDtlsForm();
            m_objDtlsFrm.ShowDialog();
            if (!m_objDtlsFrm.m_bIsSuccessfull)
            {
                m_objDtlsFrm.Close();
                return;
            }

            m_objExchInfoClass = new ExchangeInfoClass();

            m_objExchInfoClass.m_strUserName = m_objDtlsFrm.m_strUserName;
            m_objExchInfoClass.m_strPassword = m_objDtlsFrm.m_strPwd;
            m_objExchInfoClass.m_strServerName = m_objDtlsFrm.m_strServerName;
            m_objExchInfoClass.m_strDomainName = m_objDtlsFrm.m_strDomainName;


            m_objExchInfoClass.m_strMailStoreName = m_objDtlsFrm.m_strMailStoreName;
            m_objExchInfoClass.m_strHomeMDBPath = m_objDtlsFrm.m_strHomeMDBPath;
            m_objExchInfoClass.m_strHomeMTAPath = m_objDtlsFrm.m_strHomeMTAPath;
            m_objExchInfoClass.m_strExchHomeServerName = m_objDtlsFrm.m_strExchHomeServerName;
            Application.DoEvents();

            // The OU path and the user name and password copied above are what threadCall and
            // ShareDeletion use later.
            m_objExchInfoClass.m_strUserOUPath = m_objDtlsFrm.m_strOUPath;

            m_objUsrStsFrm = new CreateUserStatusForm();
            m_objUsrStsFrm.Show();
            // The panel stays disabled through mailbox creation and the import; enableParentForm
            // re-enables it when the worker finishes.
            this.Enabled = false;

            foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
            {
                Application.DoEvents();
                m_objUsrStsFrm.dgviewCreateUser.Rows.Add(dr.Cells[1].Value.ToString(), Resources.createuser_InProgress);
                Application.DoEvents();

                CreateActiveDirUser objMailBoxCreation = new CreateActiveDirUser();
                // Mailboxes are created one at a time on the UI thread, with DoEvents calls
                // between steps keeping the status form responsive. Only a user that was written
                // is marked successful.
                bool bCreated = objMailBoxCreation.CreateMailboxForUser(m_objExchInfoClass, dr.Cells[1].Value.ToString());
                Application.DoEvents();
                if (bCreated)
                    updateCreateUserStatus(dr.Cells[1].Value.ToString());
                Application.DoEvents();
            }


            // A fixed pause of about sixty seconds, 60 steps of 1000 ms, between mailbox creation
            // and the import, pumping messages around each step.
            for (int i = 0; i < 60; i++)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
                Application.DoEvents();
            }

            m_objUsrStsFrm.Close();
            Application.DoEvents();
            //Progress Status Dialog
            {
                int status = 1;
                // The status dialog is created before the thread starts, because threadCall and
                // parentThread send work to it through Invoke.
                m_objStsRpt = new StatusReport(status);
                this.Enabled = false;
                ImportSerialization();
                Thread thread1 = new Thread(new ThreadStart(parentThread));
                thread1.Start();
                // ShowDialog blocks here until the user closes the status dialog; meanwhile
                // parentThread runs the imports and updates it.
                m_objStsRpt.ShowDialog();
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class btnImport_Click() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }
        finally
        {
            if (countFlag == 1)
                strmWr.Close();
        }

        shutdownProg();

    }

    /// <summary>
    /// Removes each share listed in m_hsShareDel while impersonating the import's user, domain and
    /// password. Each value has trailing backslashes trimmed and "$" appended, so "Data\\" becomes
    /// "Data$". Errors are logged by message only.
    /// </summary>
    private void ShareDeletion()
    {
        try
        {
            if (m_hsShareDel.Count != 0)
            {
                ShareRemover objCSrv = new ShareRemover();
                System.Collections.ICollection key = m_hsShareDel.Keys;

                Impersonator objImp = new Impersonator(
                                                               m_objExchInfoClass.m_strUserName
                                                              , m_objExchInfoClass.m_strDomainName
                                                              , m_objExchInfoClass.m_strPassword
                                                    );
                foreach (object items in key)
                {
                    string servername = items.ToString();
                    string sharename = m_hsShareDel[items].ToString();
                    sharename = sharename.TrimEnd('\\') + "$";
                    objCSrv.delShare(servername, sharename);
                }

                objImp.UndoImpersonation();
            }

        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ExportToPstUsrCntrl class ShareDeletion() : " + ex.Message);
        }
    }

    /// <summary>
    /// Binary-serializes the server, user, domain, mail store, system mailbox path, OU path and
    /// Exchange server name to the file named by m_SerializationFileName in the startup folder. The
    /// password is not among the saved fields.
    /// </summary>
    private void ImportSerialization()
    {
        try
        {
            Application.DoEvents();
            m_objSavedDetails = new SerializationImport();

            m_objSavedDetails.StrSrzServerName = m_objDtlsFrm.m_strServerName;
            m_objSavedDetails.StrSrzUserName = m_objDtlsFrm.m_strUserName;
            m_objSavedDetails.StrSrzDomainName = m_objDtlsFrm.m_strDomainName;

            m_objSavedDetails.StrSrzMailStorename = m_objDtlsFrm.m_strMailStoreName;
            m_objSavedDetails.StrSrzSystmMailbxFldrPath = m_objDtlsFrm.m_strSysMailboxPath;
            m_objSavedDetails.StrSrzUserOUPath = m_objDtlsFrm.m_strOUPath;
            m_objSavedDetails.StrSrzExchServerName = m_objDtlsFrm.m_strExchServerName;

            String strBaseDir = Application.StartupPath + "\\" + m_SerializationFileName;

            FileStream fsEx = new FileStream(strBaseDir, FileMode.OpenOrCreate, System.IO.FileAccess.Write);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(fsEx, m_objSavedDetails);
            fsEx.Close();
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ExportToPstUsrCntrl class ImportSerialization() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Only the first dropped file is used; if it contains ".pst" anywhere in its path it goes
    /// through checkForDuplicates, and other drops are ignored.
    /// </summary>
    private void ImportToMailBoxUsrCntrl_DragDrop(object sender, DragEventArgs e)
    {
        try
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                if (files[0].Contains(".pst"))
                {
                    checkForDuplicates(files[0]);
                }
                else
                    return;

            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class ImportToMailBoxUsrCntrl_DragDrop() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
        }

    }

    /// <summary>
    /// Accepts any effect for file-list drags and refuses every other data format.
    /// </summary>
    private void ImportToMailBoxUsrCntrl_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.All;
        }
        else
        {
            e.Effect = DragDropEffects.None;
        }

    }


    /// <summary>
    /// Adds the path with the placeholder name unless an identical path is already in column 0, in
    /// which case a message names it.
    /// </summary>
    private void checkForDuplicates(string strVal)
    {
        try
        {

            if (dgViewForPSTColl.Rows.Count == 0)
            {
                dgViewForPSTColl.Rows.Add(strVal, "<Enter Mailbox Name>");
            }
            else
            {
                bool flag = false;
                foreach (DataGridViewRow dr in dgViewForPSTColl.Rows)
                {
                    if (dr.Cells[0].Value.ToString() == strVal)
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    MessageBox.Show("PST file named \"" + strVal + "\" is already present in the list.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    dgViewForPSTColl.Rows.Add(strVal, "<Enter Mailbox Name>");
                }
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Error("ImportToMailBoxUsrCntrl class checkForDuplicates() : " + ex.Message);
            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

        }

    }

    /// <summary>
    /// Shows a message box with fixed text.
    /// </summary>
    private void ImportToMailBoxUsrCntrl_DragDrop_1(object sender, DragEventArgs e)
    {
        MessageBox.Show("DragEnter");
    }

    /// <summary>
    /// Shows a message box with fixed text.
    /// </summary>
    private void dgViewForPSTColl_DragDrop(object sender, DragEventArgs e)
    {
        MessageBox.Show("DragDrop");
    }

    private void dgViewForPSTColl_Enter(object sender, MouseEventArgs e)
    {

    }



    /// <summary>
    /// Opens the search wizard with the navigation and add buttons disabled, then adds its selected
    /// paths with the placeholder name. Those paths are added without a duplicate check.
    /// </summary>
    private void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            m_objLogFile.Info("Starting search wizard ...");
            btn_Import.Enabled = false;
            btnAddFolder.Enabled = false;
            btnAddPST.Enabled = false;
            btn_Previous.Enabled = false;
            // The wizard receives this control; m_FilesSelected on it is read back after the
            // dialog closes.
            PrinoVex_Search objSearc = new PrinoVex_Search(this);
            objSearc.ShowDialog();
            if (m_FilesSelected != null && m_FilesSelected.Count != 0)
            {
                btnImport.Enabled = true;
                for (int i = 0; i < m_FilesSelected.Count; i++)
                {
                    dgViewForPSTColl.Rows.Add(m_FilesSelected[i].ToString(), "<Enter Mailbox Name>");
                    dgViewForPSTColl.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                }
            }
            btn_Import.Enabled = true;
            btnAddFolder.Enabled = true;
            btnAddPST.Enabled = true;
            btn_Previous.Enabled = true;
            // The search button stays disabled afterward, so the wizard can be run once for each
            // instance of this control.
            this.btnSearch.Enabled = false;
            m_objLogFile.Info("Search wizard Ended");
        }

        catch (Exception ex)
        {
            m_objLogFile.Error("btnSearch_Click of ImportToMailBoxUsrCntrl class ::" + ex.StackTrace);
        }
    }

    #endregion

    }
}
