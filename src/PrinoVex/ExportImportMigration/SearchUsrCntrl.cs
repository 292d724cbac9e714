/*
 * A wizard page that lets the user check machines of the current domain, search them for .pst
 * files, and pick which found files go on to the next page. The form constructor fills the tree
 * from DomainHelper, optionally pinging each host. Checks in the tree keep arrlstCheckedMachines
 * up to date. btnSearch_Click checks the inputs and creates a SearchManager. Its events are
 * marshalled onto the UI thread through Invoke to add grid rows and end the search. button3_Click
 * groups the checked rows by host, replaces this page with a SearchUNCcntrl, and keeps that page's
 * file list and share table for GetFoundFiles and ShareDel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Data.OleDb;
using System.Management;
using System.Security.Cryptography;
using PrinoVex.Gadgets;

namespace PrinoVex.ExportImportMigration
{
    public partial class SearchUsrCntrl : UserControl
    {
        /// <summary>
        /// Signature matches AddFileToGrid, so an instance can go to Invoke with a four-element
        /// argument array in this same order.
        /// </summary>
        public delegate void UpdateGridView(string HostName, string filename, string filesize, string filepath);
        /// <summary>
        /// Parameterless delegate used only to marshal SearchCompleted onto the UI thread.
        /// </summary>
        public delegate void UpdateProgressBar();

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private Panel panel2;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private TextBox textBox1;
        private Button btnCancel;
        private Button btnSearch;
        private Button btnNext;
        private Button btnDeleteShare;
        private PictureBox pictureBox1;
        private ImageList imageList1;
        private Label progressBarLbl;
        public TreeView trvSearch;
        public DataGridView dgvFiles;
        public ProgressBar progressBar1;
        private Panel panel3;
        private Panel panel4;
        private CheckBox checkBox1;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewTextBoxColumn colHostName;
        private DataGridViewTextBoxColumn colFileName;
        private DataGridViewTextBoxColumn colFileSize;
        private DataGridViewTextBoxColumn colFilePath;
        private GroupBox groupBox1;
        public TextBox txtUN;
        private Label label1;
        public TextBox txtpass;
        private Label label2;
        private GroupBox groupBox2;
        private Label label3;
        public TextBox txtPattern;
        private Label label4;
        public TextBox txtPath;

        /// <summary>
        /// Returned by ShareDel. It stays null until button3_Click assigns it from the shares that
        /// the last page made.
        /// </summary>
        Hashtable htbShareDel;
        /// <summary>
        /// The next page, built in button3_Click; it takes this control's place inside the form's
        /// MainPanelSrch.
        /// </summary>
        private SearchUNCcntrl objSearchUNFileCntrl;
        /// <summary>
        /// Null until button3_Click reaches GetUNCFiles; GetFoundFiles returns it as is.
        /// </summary>
        ArrayList m_ArryFilesListed;
        /// <summary>
        /// Set only by the form constructor; the parameterless constructor leaves it null and also
        /// skips GetDomainInfo, so the tree stays empty.
        /// </summary>
        private PrinoVex_Search m_objform;
        /// <summary>
        /// Index of the row most recently added by AddFileToGrid.
        /// </summary>
        int irow = 0;
        DomainBrowsing.DomainHelper objDomain;
        private TreeNode nodeMailDomain;
        /// <summary>
        /// The path and credentials are copied from the text boxes when a search starts, so edits
        /// made to the boxes afterwards do not reach button3_Click, which hands these copies to
        /// SearchUNCcntrl.
        /// </summary>
        private string m_LocalPath;
        private string m_UserName;
        private string m_Password;
        /// <summary>
        /// Filled once by GetDomainInfo in its original case; only the tree's root text is
        /// upper-cased.
        /// </summary>
        private string m_MailDomain;
        /// <summary>
        /// Host names exactly as the tree shows them (upper-cased). Every add checks Contains
        /// first, so no name appears twice.
        /// </summary>
        ArrayList arrlstCheckedMachines;
        /// <summary>
        /// Null until the first search passes validation; btnCancel_Click calls it, and Cancel is
        /// enabled only at that point.
        /// </summary>
        private SearchManager m_srchmgr;
        /// <summary>
        /// One "host\filename" key per checked row. Two rows with the same host and file name but
        /// different paths give the same key, so Remove takes out only one of them.
        /// </summary>
        ArrayList checkedFiles;
        /// <summary>
        /// Row index to the check value last written by the click or select-all handlers; a missing
        /// index means the row has not been checked since the last reset.
        /// </summary>
        Hashtable rowChecks = new Hashtable();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SearchUsrCntrl()
        {
            InitializeComponent();
            arrlstCheckedMachines = new ArrayList();
            checkedFiles = new ArrayList();

        }
        /// <summary>
        /// GetDomainInfo runs before m_objform is assigned, which works because it does not use the
        /// form.
        /// </summary>
        public SearchUsrCntrl(PrinoVex_Search p_objSearchForm)
        {
            InitializeComponent();
            arrlstCheckedMachines = new ArrayList();
            checkedFiles = new ArrayList();
            ///Get Domain List
            this.GetDomainInfo();
            m_objform = p_objSearchForm;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
           // Asks the current SearchManager to cancel; the same instance later raises the status
           // event that ends the search UI.
           m_srchmgr.CancelSearch(true);
        
         }
        private void btnSearch_Click(object sender, EventArgs e)
        {          
            try
            {
                // Results from the previous run are cleared before validation, so a run that stops
                // at a missing field still leaves an empty grid.
                if (dgvFiles.Rows.Count != 0)
                {
                    dgvFiles.Rows.Clear();
                }
                // The check states of the cleared rows go with them.
                rowChecks.Clear();
                checkedFiles.Clear();
                Logging.ExceptionLogger.LogInformation("------------Searching for files------------------------");
                // Fields are checked in the order username, password, path, machines; the first
                // empty one shows an alert and returns before any search state changes.
                if (this.txtUN.Text == string.Empty)
                {
                    Util.ShowAlert("PrinoVex Exchange Export/Import", "Please provide the username.");                    
                    return;
                }

                if (this.txtpass.Text == string.Empty)
                {
                    Util.ShowAlert("PrinoVex Exchange Export/Import", "Please provide the password.");                    
                    return;
                }
                if (this.txtPath.Text == string.Empty)
                {
                    Util.ShowAlert("PrinoVex Exchange Export/Import", "Please provide the localath.");                    
                    return;
                }
                if (this.arrlstCheckedMachines.Count == 0)
                {
                    Util.ShowAlert("PrinoVex Exchange Export/Import", "Please check atleast one machine.");                    
                    return;
                }

                // The progress UI appears only once all four inputs are present.
                btnCancel.Enabled = true;
                progressBarLbl.Visible = true;
                this.progressBar1.Visible = true;
                m_LocalPath = txtPath.Text;
                // Trimming and then appending guarantees exactly one trailing backslash: C:\out\\
                // becomes C:\out\ and C:\out also becomes C:\out\.
                m_LocalPath = m_LocalPath.TrimEnd('\\') + "\\";
                m_UserName = txtUN.Text;
                m_Password = txtpass.Text;
                // Only .pst files are searched for; the extension is given without a dot.
                string strExtension = "pst";
                // Each search gets a new manager with its own subscriptions; file events add grid
                // rows and the status event runs SearchCompleted.
                m_srchmgr = new SearchManager(arrlstCheckedMachines, m_LocalPath, m_UserName, m_Password, m_MailDomain,strExtension);
                m_srchmgr.evntUpdateFileUI += new SearchManager.UpdateFileUI(m_srchmgr_evntUpdateFileUI);
                m_srchmgr.evntUpdateStatus += new SearchManager.UpdateStatus(m_srchmgr_evntUpdateStatus);
                
            }
            catch (Exception Ex)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "button2_Click", Ex);
                ;
            }
            // Runs after setup succeeds or throws, but not after a validation return, because
            // those return from inside the try.
            btnDeleteShare.Enabled = true;
        }
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // Host name to an ArrayList of ConnectionInfo. For example, the checked rows
                // A\x.pst, B\y.pst and A\z.pst give {A: [x, z], B: [y]}.
                Hashtable htbMailBox = new Hashtable();
                bool flag = false;
                // Only the text of cell 0 decides whether a row is taken; rowChecks and
                // checkedFiles are not read here.
                for (int i = 0; i < this.dgvFiles.Rows.Count; i++)
                {
                    try
                    {
                        // A null cell makes ToString throw; the inner catch logs it and the loop
                        // goes on to the next row.
                        if (this.dgvFiles.Rows[i].Cells[0].Value.ToString() == "True")
                        {
                            flag = true;
                            string HostName = dgvFiles.Rows[i].Cells[1].Value.ToString();
                            string filename = dgvFiles.Rows[i].Cells[2].Value.ToString();
                            string filesize = dgvFiles.Rows[i].Cells[3].Value.ToString();
                            string path = dgvFiles.Rows[i].Cells[4].Value.ToString();
                            

                                ConnectionParams.ConnectionInfo fiFileName = new ConnectionParams.ConnectionInfo(filename, filesize, path);
                                ArrayList arrMail = (ArrayList)htbMailBox[HostName];
                                if (arrMail == null)
                                {
                                    arrMail = new ArrayList();
                                    htbMailBox.Add(HostName, arrMail);
                                }
                                arrMail.Add(fiFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.ExceptionLogger.LogError("SearchUsrCntrl", "button3_Click", ex);
                        ;
                    }
                }

                // With nothing checked, the page stays as it is and no shares are recorded.
                if (flag == false)
                {
                    Util.ShowAlert("PrinoVex Exchange Export/Import", "Please check atleast one File.");
                    return;
                }
                // Swaps the page: this control leaves the panel, but the form's m_objUserCntrl
                // still refers to it, so GetFoundFiles and ShareDel keep serving the results
                // stored below.
                m_objform.MainPanelSrch.Controls.Clear();
                objSearchUNFileCntrl = new SearchUNCcntrl(m_objform, m_UserName, m_MailDomain, m_LocalPath, m_Password);
                m_objform.MainPanelSrch.Dock = DockStyle.Fill;
                m_objform.MainPanelSrch.Controls.Add(objSearchUNFileCntrl);
                // The grouped table is passed by reference to the new page, which lists the files.
                objSearchUNFileCntrl.ListFiles(ref htbMailBox);
                m_ArryFilesListed = objSearchUNFileCntrl.GetUNCFiles();

                // htbShareDel changes only when the new page reports at least one share; otherwise
                // it keeps its previous value, which is null on the first pass.
                if (objSearchUNFileCntrl.m_hstblSharedel.Count != 0)
                {
                    htbShareDel = objSearchUNFileCntrl.m_hstblSharedel;

                }
            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "button3_Click", Excp);
                ;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form runs its FormClosed handler, which copies GetFoundFiles and
            // ShareDel into the parent.
            m_objform.Close();
        }

        /// <summary>
        /// Setting Checked on a node inside this handler raises AfterCheck again for that node, so
        /// the branches below call back into each other.
        /// </summary>
        private void trvSearch_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The root is recognised by its text matching the first top-level node.
                if (e.Node.Text == trvSearch.Nodes[0].Text)
                {
                    if (e.Node.Checked == true)
                    {
                        foreach (TreeNode tn in trvSearch.Nodes[0].Nodes)
                        {
                            // Each child that is checked here re-enters this handler through the
                            // checked-machine branch, which also adds the name; the Contains
                            // guards keep it from being added twice.
                            tn.Checked = true;
                            if (!arrlstCheckedMachines.Contains(tn.Text))
                            {
                                arrlstCheckedMachines.Add(tn.Text);
                            }
                        }
                    }
                    else if (e.Node.Checked == false)
                    {
                        // Unchecked because one machine was unchecked: the others keep their checks.
                        foreach (TreeNode tn in trvSearch.Nodes[0].Nodes)
                        {
                            if (!tn.Checked)
                                return;
                        }
                        // Every machine was still checked, so the user cleared the root itself:
                        // uncheck and drop all machines. Each child then re-enters the
                        // unchecked-machine branch, where its parent is already unchecked.
                        foreach (TreeNode tn in trvSearch.Nodes[0].Nodes)
                        {
                            tn.Checked = false;
                            arrlstCheckedMachines.Remove(tn.Text);
                        }
                    }
                }
                else if (e.Node.Checked == true)
                {
                    if (!arrlstCheckedMachines.Contains(e.Node.Text))
                    {
                        arrlstCheckedMachines.Add(e.Node.Text);
                    }
                }
                else if (e.Node.Checked == false)
                {
                    // Machine nodes always sit under the root, so Parent is set here. Unchecking
                    // the root re-enters this handler, and the early return above leaves the other
                    // machines checked.
                    if (e.Node.Parent.Checked == true)
                    {
                        e.Node.Parent.Checked = false;
                    }
                    arrlstCheckedMachines.Remove(e.Node.Text);
                }
            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "trvSearch_AfterCheck", Excp);
                ;
            }
        }
        /// <summary>
        /// A click on any cell of a row toggles that row's check. The row is taken from CurrentRow,
        /// and its state is kept in rowChecks and checkedFiles.
        /// </summary>
        private void dgvFiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on a column header (row -1) toggles nothing.
                if (e.RowIndex < 0)
                    return;
                // The row comes from CurrentRow, not e.RowIndex; the grid has already moved it to
                // the clicked row.
                int iCurrRow = dgvFiles.CurrentRow.Index;
                dgvFiles.Rows[iCurrRow].Selected = true;

                // Toggle through rowChecks. For example, three clicks on one row give checked,
                // unchecked, checked, and checkedFiles gains, loses and regains its key.
                if (rowChecks.Contains(iCurrRow))
                {
                    bool bolCheck = (bool)rowChecks[iCurrRow];
                    if (bolCheck == true)
                    {
                        dgvFiles.Rows[iCurrRow].Cells[0].Value = false;
                        // Remove and then Add replaces the stored value, because Hashtable.Add
                        // throws on a key that already exists.
                        rowChecks.Remove(iCurrRow);
                        rowChecks.Add(iCurrRow, dgvFiles.Rows[iCurrRow].Cells[0].Value);
                        string HostfileName = dgvFiles.Rows[iCurrRow].Cells[1].Value.ToString()+"\\"+ dgvFiles.Rows[iCurrRow].Cells[2].Value.ToString();
                        checkedFiles.Remove(HostfileName);
                    }
                    else
                    {
                        dgvFiles.Rows[iCurrRow].Cells[0].Value = true;
                        rowChecks.Remove(iCurrRow);
                        rowChecks.Add(iCurrRow, dgvFiles.Rows[iCurrRow].Cells[0].Value);
                        string HostfileName = dgvFiles.Rows[iCurrRow].Cells[1].Value.ToString() + "\\" + dgvFiles.Rows[iCurrRow].Cells[2].Value.ToString();
                        checkedFiles.Add(HostfileName);
                    }
                }
                else
                {
                    // The first click on a row with no stored state always checks it.
                    dgvFiles.Rows[iCurrRow].Cells[0].Value = true;
                    rowChecks.Add(iCurrRow, dgvFiles.Rows[iCurrRow].Cells[0].Value);
                    string HostfileName = dgvFiles.Rows[iCurrRow].Cells[1].Value.ToString() + "\\" + dgvFiles.Rows[iCurrRow].Cells[2].Value.ToString();
                    checkedFiles.Add(HostfileName);
                }

            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "dgvFiles_CellClick", Excp);
                ;
            }
        }


        /// <summary>
        /// Select-all: checking adds only rows whose key is not yet in checkedFiles, and unchecking
        /// clears every row's state.
        /// </summary>
        private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.dgvFiles.Rows.Count; i++)
                {
                    string HostfileName = dgvFiles.Rows[i].Cells[1].Value.ToString() + "\\" + dgvFiles.Rows[i].Cells[2].Value.ToString();
                    if (checkBox1.Checked == true)
                    {
                      
                            // Rows already in checkedFiles are left alone, so clicked rows are not
                            // added twice. A row that was checked and then unchecked has lost its
                            // key and is checked again.
                            if (!checkedFiles.Contains(HostfileName))
                            {
                                this.dgvFiles.Rows[i].Cells[0].Value = true;
                                checkedFiles.Add(HostfileName);
                                rowChecks[i] = dgvFiles.Rows[i].Cells[0].Value;
                            }
                       
                    }
                    else
                    {
                            // Unchecking select-all clears every row, including rows checked by
                            // clicking.
                            checkedFiles.Remove(HostfileName);
                            rowChecks.Remove(i);
                            this.dgvFiles.Rows[i].Cells[0].Value = false;
                    }
                }
            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "checkBox1_CheckedChanged_1", Excp);
                ;
            }
        }

        private void GetDomainInfo()
        {
            try
            {
                Logging.ExceptionLogger.LogInformation("------------Searching for Computer Domain------------------------");
                ArrayList arrMachines = new ArrayList();
                objDomain = new DomainBrowsing.DomainHelper();
                // DomainHelper supplies the domain name and its host list; each host becomes a
                // child of the upper-cased domain root.
                m_MailDomain = objDomain.GetDomainName();
                nodeMailDomain = new TreeNode(m_MailDomain.ToUpper());
                Logging.ExceptionLogger.LogInformation("------------Searching for Machines------------------------");
                arrMachines = objDomain.GetHostNames();
                nodeMailDomain.SelectedImageIndex = 8;
                nodeMailDomain.ImageIndex = 8;
                for (int i = 0; i < arrMachines.Count; i++)
                {
                    nodeMailDomain.SelectedImageIndex = 0;
                    string strMachine = arrMachines[i].ToString();
                    // The MachinePing app setting must be present. A missing key makes ToString
                    // throw, and the outer catch then ends the method before the tree is added.
                    if (ConfigurationManager.AppSettings["MachinePing"].ToString() == "true")
                    {
                        // Ping.Send takes its timeout in milliseconds, so each host gets 5 ms to
                        // answer. Any status other than Success, including a null status left by a
                        // thrown Send, gets the offline image 2.
                        int iTimeout = 5;
                        PingReply objReply = null;
                        string strStatus = null;
                        try
                        {
                            Ping objPing = new Ping();
                            objReply = objPing.Send(strMachine, iTimeout);
                            objPing.Dispose();
                            strStatus = objReply.Status.ToString();
                        }
                        catch (Exception ExPing)
                        {
                            Logging.ExceptionLogger.LogError("SearchNotifier", "AddSearchResult for Ping", ExPing);
                        }
                        if (strStatus != "Success")
                        {
                            TreeNode tnOffline = new TreeNode(strMachine.ToUpper());
                            tnOffline.ImageIndex = 2;
                            nodeMailDomain.Nodes.Add(tnOffline);
                        }
                        else
                        {
                            TreeNode tnOnline = new TreeNode(strMachine.ToUpper());
                            tnOnline.ImageIndex = 9;
                            nodeMailDomain.Nodes.Add(tnOnline);
                        }
                    }
                    else
                    {
                        TreeNode tnMachine = new TreeNode(strMachine.ToUpper());
                        tnMachine.ImageIndex = 9;
                        nodeMailDomain.Nodes.Add(tnMachine);
                    }
                }
                // The root is added only after all its children are built, and checkboxes are
                // switched on after that.
                trvSearch.Nodes.Add(nodeMailDomain);
                trvSearch.CheckBoxes = true;
                nodeMailDomain.ExpandAll();
                // All three buttons start disabled. A search enables Cancel and Delete Share, and
                // its completion enables Next.
                btnCancel.Enabled = false;
                btnNext.Enabled = false;
                btnDeleteShare.Enabled = false;
            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "GetDomainInfo", Excp);
            }
        }

        private void m_srchmgr_evntUpdateFileUI(string HostName, string filename, string filesize, string filepath)
        {
            try
            {
                // Invoke runs AddFileToGrid on the control's UI thread and waits for it to finish.
                // Any exception from it is logged here and the search event returns normally.
                UpdateGridView objUpdateGrid = new UpdateGridView(AddFileToGrid);
                object[] arrArgs = new object[4];
                arrArgs[0] = HostName;
                arrArgs[1] = filename;
                arrArgs[2] = filesize;
                arrArgs[3] = filepath;
                this.Invoke(objUpdateGrid, arrArgs);
            }
            catch (Exception Excp)
            {
                Logging.ExceptionLogger.LogError("SearchUsrCntrl", "m_srchmgr_evntUpdateFileUI", Excp);
            }
        }

        private void AddFileToGrid(string HostName, string filename, string filesize, string filepath)
        {
            // Rows always start unchecked. Columns are 0 select, 1 host, 2 name, 3 size and 4
            // path, the indices that the click, select-all and button3_Click handlers read.
            irow = dgvFiles.Rows.Add();
            dgvFiles.Rows[irow].Cells[0].Value = false;
            dgvFiles.Rows[irow].Cells[2].Value = filename;
            dgvFiles.Rows[irow].Cells[3].Value = filesize;
            dgvFiles.Rows[irow].Cells[1].Value = HostName;
            dgvFiles.Rows[irow].Cells[4].Value = filepath;
        }

        private void m_srchmgr_evntUpdateStatus()
        {
            // Unlike the file event, this has no try, so any exception from Invoke goes back to
            // the SearchManager that raised the event.
            this.Invoke(new UpdateProgressBar(SearchCompleted));
        }

        /// <summary>
        /// Hides the progress UI and lets the user continue; nothing in this control enables
        /// btnSearch again, so each page allows one completed search.
        /// </summary>
        private void SearchCompleted()
        {
            progressBarLbl.Visible = false;
            progressBar1.Visible = false;
            btnNext.Enabled = true;
            checkBox1.Visible = true;
            btnSearch.Enabled = false;
            btnCancel.Enabled = false;
        }

        public Hashtable ShareDel()
        {
            return htbShareDel;
        }

        internal ArrayList GetFoundFiles()
        {
            return m_ArryFilesListed;
        }
    }

}
