/*
 * Builds the mailbox-selection page of the export wizard: a checkbox tree of the domain, its
 * organizational units and mail-enabled users, filled by ActiveDirectoryReader2 events raised
 * during Load. Checking and unchecking nodes keeps m_objSelectedForExport in step with the checked
 * mailbox nodes, and the Next button hands that list to a UsrCntl_DateFilter page. Right-clicking
 * a mailbox and choosing the menu item logs on with Redemption on a worker thread and walks its
 * folders to total items by type. The UI thread joins that thread before reading the totals.
 * Server names found while reading users collect in the static storeNames table, which the details
 * panel lists.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Redemption;
using System.DirectoryServices;
using System.Collections;
using log4net;
using PrinoVex.ExportMigration;
using PrinoVex.ExportMigration.Properties;
using System.Text;
using PrinoVex.Gadgets;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using ActiveDirectoryReader;
using AppInfo;
using StaticSettings;
using Accounts;


namespace PrinoVex.ExportImportMigration
{
    public partial class ExportToPstUsrCntrl : UserControl
    {
        #region Private Members

        MainForm m_objMainForm;     //Form Object of the MainForm
        StatusReport m_objStatusReport;     //Form Object of the StatusReport
        PrinoVex.ExportMigration.FendeVoTip m_objfendevoTip;    //Form Object of the FendeVoTip
        /// <summary>
        /// Set once from the constructor; it enables the five-mailbox limit in AfterCheck and
        /// decides whether the activation menu item is re-enabled when Next finds nothing selected.
        /// </summary>
        bool m_IsDemoVersion = false;
        Boolean m_FlagContextMenu = false;

        Boolean m_ADFlag;
        /// <summary>
        /// Set when the demo limit turns a check back, so the alert appears once per mouse press
        /// and further child checks in the same click are skipped; MouseDown clears it.
        /// </summary>
        Boolean m_ShowDemoMsg = false;
        
        //Lists of Domains and selected Mailboxes
        ArrayList m_ArrDomainList;     
        /// <summary>
        /// Selected mailboxes as strings of the form tag;text, that is legacyExchangeDN;server;NODE
        /// TEXT, kept free of duplicates by a Contains test before each Add.
        /// </summary>
        ArrayList m_objSelectedForExport;     

        /// <summary>
        /// Counts mailbox nodes placed in the tree by adReader_UserFound; it is only incremented in
        /// this file.
        /// </summary>
        int m_MbxCntCheckForShopingCart = 0;
        string m_strExchDomain;
        string m_domainControllerName;
        string m_strPSTPath;
        /// <summary>
        /// Folder node for users whose path contains CN=USERS, created on the reader's
        /// UsersFolderFound event or on demand from the USERS app setting.
        /// </summary>
        TreeNode m_objUsersNode = null;
        /// <summary>
        /// Parent node under which the two LDAP listing methods add one node per mailnickname.
        /// </summary>
        TreeNode m_objDomainNode = null;

        //List of Exchange Servers
        internal static string selectedDomain = null;
        /// <summary>
        /// Static, so server names gathered by one instance stay for the next; key and value are
        /// both the server name cut from homeMDB, and nothing in this file clears the table.
        /// </summary>
        internal static Hashtable storeNames = new Hashtable();

        string m_strHostName;
        string m_strDomain;            
        string m_strPassword;
        string m_strUserName;
        string m_strExchUsers;

        Serialization m_ObjBinReader;                    
        Serialization m_ObjBinWriter;

        /// <summary>
        /// File name under Application.StartupPath that serialize writes the connection details to.
        /// </summary>
        string m_SerializationFileName = "PrinoVexerializationExport.txt";

        Redemption.RDOSession m_RDOSessionPst = null;
        Redemption.RDOSession rdoLogin = null;
        Redemption.RDOPstStore rdoNewPstStore = null;

        /// <summary>
        /// Per-type item totals for the mailbox counted from the context menu; the worker thread
        /// writes them in logonAndCalculateItemCountInExchange and calculateItemCountInExchange,
        /// and the UI thread reads them after Join.
        /// </summary>
        int m_TNumMail = 0;
        int m_TNumCalendar = 0;
        int m_TNumContact = 0;
        int m_TNumTask = 0;
        int m_TNumJournal = 0;
        int m_TNumNote = 0;

        int itemCount = 0;
        int inboxCount = 0;
        int calendarCount = 0;
        int contactCount = 0;
        int journalCount = 0;
        int notesCount = 0;
        int taskCount = 0;

        /// <summary>
        /// Outcome of the last count: 0 success, 1 a COM error while reading a store, 2 a failure
        /// around session creation or logon. The context menu handler sets it to 0 before each run
        /// and picks its alert from it.
        /// </summary>
        int m_QueryStatus = 0;
        /// <summary>
        /// Root node for the domain, made by adReader_DomainFound; the OU and user handlers build
        /// every tree path from its Text, so it must exist before they run.
        /// </summary>
        private TreeNode usrOU;

        #endregion Private Members

        #region Delegate
        /// <summary>
        /// These delegate types match the signatures of the UI helper methods below so they can be
        /// passed to Control.Invoke; ChangeCursor and CloseFendeVoTip are the ones used in this
        /// file.
        /// </summary>
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void AddPendingRowsToFinalReport();
        public delegate void EnableForm();
        public delegate void CloseFendeVoTip();
        public delegate void EnableOkBtn();
        public delegate void ChangeCursor(Boolean busy);
        public delegate int CheckDataGridStatus();
        #endregion

        #region public static Variables

        /// <summary>
        /// Shared by every instance and obtained by the empty name; the constructor's
        /// XmlConfigurator call configures log4net from the application configuration before
        /// anything is logged.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("");

        #endregion

        #region Constructor

        //Constructor
        public ExportToPstUsrCntrl(MainForm p_objMainForm, Boolean p_bIsDemoVersion)
        {
            InitializeComponent();

            m_ADFlag = true;

            //Initializing the Arrylist contains selected users
            m_objSelectedForExport = new ArrayList();

            m_objMainForm = p_objMainForm;

            //Flag to check Demo version

            m_IsDemoVersion = p_bIsDemoVersion;

            // Runs on every construction, so log4net is configured again each time this page is
            // created, and before the start banner below is written.
            log4net.Config.XmlConfigurator.Configure();

            m_objLogFile.Debug("*********************************************************************");
            m_objLogFile.Debug("------------------------- Start Export -------------------------");
            // Pumps pending window messages so the main form can repaint while the page is still
            // being set up.
            Application.DoEvents();

        }

        #endregion 

        #region Methods

        //Change the Cursor status
        public void changeCursor(Boolean busy)
        {
            // Changes the cursor of this control only. The context menu handler calls it through
            // Control.Invoke; on the UI thread that runs the call directly.
            try
            {
                if (busy)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {

            }
        }

        //Show the Processing screen 
        public void showProcess()
        {
            try
            {
                // The Processing window is shown modeless and no reference to it is kept, so this
                // method returns at once.
                Processing oProcessing = new Processing();
                oProcessing.Show();
            }
            catch (Exception ex)
            {

            }
        }

        //Executes on UserControl Load Event
        private void ExportToPstUsrCntrl_Load(object sender, EventArgs e)
        {
            try
            {
                // Hides the tree, the details panel and the navigation buttons while the directory
                // is read, so the user cannot act on a half-built tree.
                showHideControlsDuringEditPath(false);

                Application.DoEvents();

                try
                {
                    Flags.processingMessage = AppConstants.LoadingMessage;

                    // The processing dialog shows while this thread reads the directory. It closes
                    // when Flags.directoryReadDone turns true, which is set after
                    // InitializeAdSearch. Mono's WinForms does not take a second UI thread, so the
                    // dialog is shown on this one without blocking it.
                    Flags.directoryReadDone = false;
                    showProcess();
                    Application.DoEvents();
                }
                catch (Exception ex)
                {

                }

                //For Reading Users
                InitializeAdSearch();

                // selectedDomain is a static field that this method does not set; while it is null
                // the label is left as it is.
                if (selectedDomain != null)
                {
                    selectedDomainLabel.Text = selectedDomain.ToUpper();
                }

                // Setting this flag after the tree is built is the signal the processing dialog
                // waits on, which was cleared to false before it was shown.
                Flags.directoryReadDone = true;
                showHideControlsDuringEditPath(true);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class ExportToPstUsrCntrl_Load() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }

        }

        //To Show or Hide the controls during Editing of the Old path
        private void showHideControlsDuringEditPath(Boolean p_boolShow)
        {
            try
            {
                // Showing is conditional row by row: each label pair appears only when it has
                // content, whereas the hiding branch below clears everything at once.
                if (p_boolShow)
                {
                    treePanel.Visible = p_boolShow;
                    detailsPanel.Visible = p_boolShow;
                    btnAddPst.Visible = p_boolShow;
                    btn_Next.Visible = p_boolShow;
                    this.BackgroundImage = PrinoVex.ExportMigration.Properties.Resources.exo_exc_pic;
                    lbltitle.Visible = p_boolShow;

                    // domainNameLabel holds the designer placeholder ###### until
                    // adReader_DomainFound writes the domain name, so the Domain row stays hidden
                    // when no naming context was reported.
                    if (domainNameLabel.Text != null && domainNameLabel.Text != "######")
                    {
                        lblConnDateTimeText.Visible = p_boolShow;
                        domainNameLabel.Visible = p_boolShow;
                    }
                    if (selectedDomain != null && selectedDomain != "")
                    {
                        lblUserText.Visible = p_boolShow;
                        selectedDomainLabel.Visible = p_boolShow;
                    }

                    // Lists the storeNames keys one per line. ts starts as null, and null
                    // concatenated with a string gives that string, so keys EX1 and EX2 give EX1,
                    // newline, EX2, newline, in the table's own enumeration order.
                    if (ExportToPstUsrCntrl.storeNames != null && ExportToPstUsrCntrl.storeNames.Count > 0)
                    {
                        lblServerList.Visible = p_boolShow;
                        string ts = null;
                        try
                        {
                            foreach (string strTs in ExportToPstUsrCntrl.storeNames.Keys)
                            {
                                ts = ts + strTs + "\n";
                            }
                        }
                        catch (Exception exp)
                        {

                        }
                        storeListLabel.Visible = p_boolShow;
                        storeListLabel.Text = ts;
                    }
                    try
                    {
                        // The section title appears only when the tree has at least one root node,
                        // that is, when a domain was found.
                        if (tvwExchDomain != null && tvwExchDomain.Nodes != null && tvwExchDomain.Nodes.Count != 0)
                        {
                            lblSectionTitle.Visible = p_boolShow;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    
                    // Cell borders are switched on together with the details and off again in the
                    // hiding branch.
                    detailsLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                }
                else
                {
                    lblSectionTitle.Visible = p_boolShow;
                    treePanel.Visible = p_boolShow;
                    detailsPanel.Visible = p_boolShow;
                    btnAddPst.Visible = p_boolShow;
                    btn_Next.Visible = p_boolShow;
                    this.BackgroundImage = null;
                    lbltitle.Visible = p_boolShow;
                    detailsLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;

                    lblConnDateTimeText.Visible = p_boolShow;
                    domainNameLabel.Visible = p_boolShow;
                    lblUserText.Visible = p_boolShow;
                    selectedDomainLabel.Visible = p_boolShow;
                    lblServerList.Visible = p_boolShow;
                    storeListLabel.Visible = p_boolShow;
                    Application.DoEvents();
                }
            }
            catch(Exception ex)
            {
            }
        }

        //Reads the Active Directory tree
        internal void InitializeAdSearch()
        {
            try
            {
                // The handlers must be attached before Initialize is called, since Initialize
                // raises the events that fill the tree. NamingContextFound creates the root, and
                // the others add the users folder, OUs and mailboxes beneath it.
                ActiveDirectoryReader2 ObjAdd = new ActiveDirectoryReader2();
                ObjAdd.NamingContextFound += new ActiveDirectoryReader2.NamingContextHandler(adReader_DomainFound);
                ObjAdd.UsersFolderFound += new ActiveDirectoryReader2.UsersFolderHandler(adReader_UserExistsEvent);
                ObjAdd.OrganizationalUnitFound += new ActiveDirectoryReader2.OrganizationalUnitHandler(adReader_OUFound);
                ObjAdd.UserFound += new ActiveDirectoryReader2.UserFoundHandler(adReader_UserFound);

                //Read all the details of the users
                ObjAdd.Initialize();

                // If no naming context was reported, usrOU is still null, so Expand throws and the
                // catch below logs it; otherwise the root opens to show its first level.
                usrOU.Expand();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class init() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        void adReader_UserExistsEvent(string UsersExists)
        {
            try
            {
                // Each call replaces m_objUsersNode, so users under CN=USERS go to the folder node
                // created last. Image index 3 marks this folder.
                m_objUsersNode = new TreeNode(UsersExists);
                m_objUsersNode.ImageIndex = 3;
                m_objUsersNode.SelectedImageIndex = 3;
                usrOU.Nodes.Add(m_objUsersNode);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class adReader_UserExistsEvent() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        void adReader_UserFound(DirectoryEntry deObject, string strousername)
        {
            // Adds one directory user to the tree, but only when it has a legacyExchangeDN and a
            // homeMDB that yields a server name; other users are skipped without a log entry. The
            // node tag becomes legacyExchangeDN;server, which AfterCheck and the context menu
            // later use.
            try
            {
                String homeMDB = null;
                String legDN = null;
                String UsersPath = null;
                Boolean bFlag = false;
                try
                {
                    // These property reads sit in their own try, so a user whose attributes cannot
                    // be read fails the bFlag test below and is skipped, and the method does not
                    // abort.
                    if (deObject.Properties["legacyExchangeDN"].Value != null)
                    {
                        legDN = deObject.Properties["legacyExchangeDN"].Value.ToString();
                    }
                    if (deObject.Properties["homeMDB"].Value != null)
                    {
                        homeMDB = deObject.Properties["homeMDB"].Value.ToString();
                        // Extracts the server name from the homeMDB DN: the text before the last
                        // CN=Servers, trimmed of its comma, then the part after the last remaining
                        // CN=. For CN=Store,CN=SG,CN=InformationStore,CN=EX1,CN=Servers,... this
                        // cuts to ...,CN=EX1 and then gives EX1. Both tests use > 0, so a match at
                        // position 0 counts as not found.
                        if (homeMDB.LastIndexOf("CN=Servers") > 0)
                        {
                            homeMDB = homeMDB.Substring(0, homeMDB.LastIndexOf("CN=Servers"));
                            homeMDB = homeMDB.TrimEnd(',');
                            if (homeMDB.LastIndexOf("CN=") > 0)
                            {
                                homeMDB = homeMDB.Substring(homeMDB.LastIndexOf("CN="));
                                homeMDB = homeMDB.Replace("CN=", "");

                                // bFlag records that a server name was extracted; the same server
                                // seen again for other users is not added twice, thanks to the
                                // ContainsKey test.
                                if (storeNames != null)
                                {
                                    bFlag = true;
                                    if (!storeNames.ContainsKey(homeMDB))
                                    {
                                        storeNames.Add(homeMDB, homeMDB);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                
                if (bFlag && !string.IsNullOrEmpty(homeMDB) && !string.IsNullOrEmpty(legDN))
                {
                    String nodename = null;
                    // Mailbox nodes use image index 1. AfterCheck, recursiveUnCheck and the
                    // context menu treat SelectedImageIndex 1 as the mark of a mailbox node, so
                    // changing it here changes what can be selected and counted.
                    TreeNode treenode = new TreeNode(strousername.ToUpper());
                    // The context menu handler splits this tag on ';' and needs exactly two parts,
                    // DN first and server second.
                    treenode.Tag = legDN + ";" + homeMDB;
                    treenode.ImageIndex = 1;
                    treenode.SelectedImageIndex = 1;
                    // Upper-cased, so that the "OU=", "CN=" and "DC=" tests below match paths
                    // that come back with lower-case attribute types.
                    UsersPath = deObject.Path.ToUpper();

                    if (UsersPath != null)
                    {
                        // Users outside the CN=Users container go under the OU node matching their
                        // DN. The path is turned into a tree path by dropping the DC= parts, then
                        // the leading CN= segment together with the LDAP prefix, then appending
                        // the OU names from the outermost inward.
                        if (!UsersPath.ToUpper().Contains("CN=USERS"))
                        {
                            TreeNode Folder = usrOU;

                            if (UsersPath.Contains("DC="))
                            {
                                while (UsersPath.Contains("DC="))
                                {
                                    UsersPath = UsersPath.Substring(0, UsersPath.LastIndexOf("DC="));
                                }
                            }

                            UsersPath = UsersPath.TrimEnd(',');
                            if (UsersPath.Contains("OU="))
                            {
                                // Drops everything up to the first comma while any CN= remains,
                                // which removes the LDAP prefix and the user's own CN; the example
                                // becomes OU=SALES,OU=EAST.
                                while (UsersPath.Contains("CN="))
                                {
                                
                                    UsersPath = UsersPath.Substring(UsersPath.IndexOf(',') + 1);
                                }

                                nodename = usrOU.Text + "\\";

                                if (UsersPath.Contains("OU="))
                                {
                                    // OU names are appended from the last, outermost one to the
                                    // first, so the example yields CORP.LOCAL\EAST\SALES. That
                                    // matches TreeNode.FullPath with the tree's default backslash
                                    // separator.
                                    string[] temp = UsersPath.Split(',');
                                    for (int i = temp.Length - 1; i >= 0; i--)
                                    {
                                        nodename = nodename + temp[i].Substring(temp[i].IndexOf('=') + 1) + "\\";
                                    }
                                    nodename = nodename.TrimEnd('\\');
                                }
                            }
                            else
                            {
                                // A user whose path has no OU hangs directly under the domain
                                // root.
                                nodename = usrOU.Text;
                            }

                            // The OU node must already have been added by adReader_OUFound. If no
                            // node has that path, GetNodeFromPath returns null, the Add throws,
                            // and the catch logs it, so this user is left out of the tree.
                            Folder = GetNodeFromPath(usrOU, nodename.ToUpper());

                            Folder.Nodes.Add(treenode);
                            m_MbxCntCheckForShopingCart++;
                        }
                        else
                        {
                            // Members of CN=Users go under the users folder node. If the reader
                            // has not reported one, it is created here from the USERS app setting;
                            // the null test after it covers the case where
                            // adReader_UserExistsEvent failed and only logged.
                            if (m_objUsersNode == null)
                            {
                                adReader_UserExistsEvent(System.Configuration.ConfigurationManager.AppSettings["USERS"]);
                            }
                            if (m_objUsersNode != null)
                            {
                                m_objUsersNode.Nodes.Add(treenode);
                                m_MbxCntCheckForShopingCart++;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class adReader_UserFound() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        void adReader_OUFound(string Path, string OUName)
        {
            try
            {
                TreeNode Folder = usrOU;
                // Upper-cased so that the tests match lower-case attribute types as well.
                Path = Path.ToUpper();

                if (Path.Contains("DC="))
                {
                    while (Path.Contains("DC="))
                    {
                        Path = Path.Substring(0, Path.LastIndexOf("DC="));
                    }
                }

                Path = Path.TrimEnd(',');

                // Removes the scheme and the double slash, giving DC1/OU=SALES,OU=EAST. The server
                // part stays joined to the first component, which the loop below leaves out
                // anyway.
                if (Path.IndexOf("//") > 0)
                {
                    Path = Path.Substring(Path.IndexOf("//") + 2);
                }

                string[] temp = Path.Split(',');
                string strNodepath = usrOU.Text + "\\";

                // The loop stops at index 1 and so leaves out the OU itself: the path built is
                // that of the parent, CORP.LOCAL\EAST here. An OU directly under the domain gives
                // just the root's text.
                for (int i = temp.Length - 1; i >= 1; i--)
                {
                    strNodepath = strNodepath + temp[i].Substring(temp[i].IndexOf('=') + 1) + "\\";
                }

                strNodepath = strNodepath.TrimEnd('\\');

                Folder = GetNodeFromPath(usrOU, strNodepath.ToUpper());
                // The new node's text keeps the case of OUName after the '=', Sales here; lookups
                // still match, because GetNodeFromPath compares upper-cased paths. Image index 0
                // marks OU folders.
                TreeNode treenode = new TreeNode(OUName.Substring(OUName.IndexOf('=') + 1));
                treenode.ImageIndex = 0;
                treenode.SelectedImageIndex = 0;

                Folder.Nodes.Add(treenode);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class adReader_OUFound() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        void adReader_DomainFound(string p_strDomainName)
        {
            try
            {
                // Turns the naming context into a dotted upper-case name. DC=corp,DC=local splits
                // on DC= into corp, (with its comma) and local, which join to corp,.local;
                // dropping the comma gives CORP.LOCAL. This text starts every tree path that the
                // OU and user handlers build.
                usrOU = new TreeNode(string.Join(".", p_strDomainName.Split(new string[] { "DC=" }, StringSplitOptions.RemoveEmptyEntries)).Replace(",", string.Empty).ToUpper());
                usrOU.ImageIndex = 5;
                usrOU.SelectedImageIndex = 5;
                tvwExchDomain.Nodes.Add(usrOU);

                // Writing this label lets showHideControlsDuringEditPath reveal the Domain row;
                // Flags.domainName receives the same text.
                domainNameLabel.Text = usrOU.Text;
                Flags.domainName = usrOU.Text;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class adReader_DomainFound() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Depth-first search from node for the node whose FullPath equals path, ignoring case. The
        /// given node is tested first, then each child, descending into any child that has children
        /// of its own. It returns the first match, or null when nothing matches or an exception was
        /// logged. From root CORP.LOCAL, the path CORP.LOCAL\EAST\SALES is found by passing EAST
        /// and then testing its child SALES.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNode node, string path)
        {     
            TreeNode FoundItem = null;
            try
            {
                if (node.FullPath.ToUpper() == path.ToUpper())
                {
                    return node;
                }

                foreach (TreeNode tn in node.Nodes)
                {
                    if (tn.FullPath.ToUpper() == path.ToUpper())
                    {
                        return tn;
                    }
                    else if (tn.Nodes.Count > 0)
                    {
                        FoundItem = GetNodeFromPath(tn, path);
                    }

                    if (FoundItem != null)
                    {
                        return FoundItem;
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class GetNodeFromPath() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }

            return null;
        }

        //Execute when clicked on AD Browse button
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the FrmAD dialog modally; this method reads nothing back from it.
            new FrmAD().ShowDialog();
        }

        //Execute for querying on the current Domain
        private void executeOnDomainQuery()
        {
            // Stays 0 unless the catch runs, and the catch returns, so reaching the test at the
            // end means the search succeeded.
            int checkDomainQuery = 0;

            try
            {

                // Binds with the stored credentials and runs a person-user search whose results
                // are not read further; a failed bind or search lands in the catch, which decides
                // whether the listing step runs.
                DirectoryEntry entry = new DirectoryEntry("LDAP://" + m_domainControllerName, m_strUserName, m_strPassword, AuthenticationTypes.Secure);
                DirectorySearcher search = new DirectorySearcher(entry);
                Application.DoEvents();

                //Searching the user objects
                search.Filter = "(&(objectClass=user)(objectcategory=person))";

                //Search for a value
                SearchResultCollection results = search.FindAll();
              
            }

            catch (Exception ex)
            {
                checkDomainQuery = 1;
                m_objLogFile.Error("ExportToPstUsrCntrl class executeOnDomainQuery() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                // The alert is chosen by a substring match on the exception message; any other
                // message gets the generic credentials box.
                if (ex.Message.Contains("not operational"))
                {
                    Util.ShowAlert("PrinoVex", AppConstants.AppName, "Active directory machine is not operational,Please restart the exchange server service(Microsoft Exchange System Attendant)",
                            Choice.OK, IconType.ERROR);
                }
                else
                {
                    MessageBox.Show("Unable to connect Active Directory, Please provide appropriate Credentials or check the Active Directory Server Name.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                return;

            }

            if (checkDomainQuery == 0)
            {
                // Calls the parameterless overload, which lists the mailboxes and then saves the
                // connection details.
                adReader_DomainFound();
            }
        }

        //Execute to Query on Active Directory
        void adReader_DomainFound()
        {
            try
            {

                DirectoryEntry obDirEntry = null;
 
                obDirEntry = new DirectoryEntry("LDAP://" + m_strDomain + "/" + m_strExchDomain + "," + m_strExchUsers, m_strUserName, m_strPassword);
                m_objLogFile.Debug(" ------- Get the User List Entry from the domain  ------");
                m_objLogFile.Debug("DomainName : " + m_strDomain);

                // Goes through the direct children of that container only. Each child with a mail
                // value gets a node named by its mailnickname under m_objDomainNode; a failure on
                // one child is logged with its name, and the loop goes on.
                foreach (DirectoryEntry singleEntry in obDirEntry.Children)
                {
                    try
                    {
                        
                        Application.DoEvents();
                        if (singleEntry.Properties["mail"].Value != null)
                        {
                            Application.DoEvents();
                            TreeNode singlenode = new TreeNode(singleEntry.Properties["mailnickname"].Value.ToString());
                            singlenode.SelectedImageIndex = 1;
                            singlenode.ImageIndex = 1;                            
                            m_objDomainNode.Nodes.Add(singlenode);
                            // ExpandAll runs after each added node, and DoEvents lets the tree
                            // repaint, so the list shows as it grows.
                            m_objDomainNode.ExpandAll();
                            Application.DoEvents();
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            m_objLogFile.Error("User Name::" + singleEntry.Name);
                        }
                        catch
                        {
                            m_objLogFile.Error("Accessing User Name::");
                        }
                        m_objLogFile.Error("ExportToPstUsrCntrl class serverQuerry_New() (Inner): " + ex.Message);
                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                    }
                }

                // Runs only after the whole enumeration; an exception while binding skips it.
                serialize();

            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class serverQuerry_New() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                // Known messages get a matching alert; any other error is only logged.
                if (ex.Message.Contains("An invalid dn syntax has been specified."))
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Invalid folder path.",
                            Choice.OK, IconType.ERROR);
                }
                else if (ex.Message.Contains("The server is not operational."))
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "The server is not operational.",
                            Choice.OK, IconType.ERROR);
                }
                else if (ex.Message.Contains("Logon failure: unknown user name or bad password."))
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Logon failure: unknown user name or bad password.",
                            Choice.OK, IconType.ERROR);
                }

            }
        }

        //Serialize the Details
        private void serialize()
        {
            try
            {
                Application.DoEvents();
                // Stores the controller, user and domain names in a Serialization object; the
                // password is not among the fields set.
                m_ObjBinWriter = new Serialization();
                m_ObjBinWriter.StrSrzServerName = m_domainControllerName;
                m_ObjBinWriter.StrSrzUserName = m_strUserName;
                m_ObjBinWriter.StrSrzDomainName = m_strDomain;
                // The file sits beside the executable, under Application.StartupPath.
                string strTempFilePath = Application.StartupPath + "\\" + m_SerializationFileName;

                // The lock on this instance keeps two writers in this process from using the file
                // at the same time.
                lock (this)
                {
                    FileStream objFileStream = new FileStream(strTempFilePath, FileMode.OpenOrCreate, FileAccess.Write);
                    BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                    objBinaryFormatter.Serialize(objFileStream, m_ObjBinWriter);
                    objFileStream.Close();

                }
                Application.DoEvents();
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class serialize() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Execute to Query on Exchange Server
        private void executeOnServerQuery()
        {
            try
            {
                Application.DoEvents();

                // Searches the directory under the controller for user objects of category person;
                // DirectorySearcher's default scope is the whole subtree, so nested containers are
                // included.
                DirectoryEntry entry = new DirectoryEntry("LDAP://" + m_domainControllerName, m_strUserName, m_strPassword, AuthenticationTypes.Secure);
                DirectorySearcher search = new DirectorySearcher(entry);

                //Searching the user objects
                search.Filter = "(&(objectClass=user)(objectcategory=person))";

                //Search for a value
                SearchResultCollection results = search.FindAll();

                Application.DoEvents();

                foreach (SearchResult searchResult in results)
                {
                    DirectoryEntry singleEntry = searchResult.GetDirectoryEntry();

                    // Objects without a mail value are skipped. A node is named by mailnickname,
                    // and since this loop has no try of its own, an error on one object ends the
                    // listing in the catch below.
                    if (singleEntry.Properties["mail"].Value != null)
                    {
                        Application.DoEvents();
                        TreeNode singlenode = new TreeNode(singleEntry.Properties["mailnickname"].Value.ToString());

                        singlenode.SelectedImageIndex = 1;
                        singlenode.ImageIndex = 1;
                        m_objDomainNode.Nodes.Add(singlenode);
                        m_objDomainNode.ExpandAll();
                        Application.DoEvents();
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class executeOnServerQuery() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Unable to connect, Please try again.",
                           Choice.OK, IconType.INFORMATION);
            }
        }

        //Creates the DC String for the domain 
        private void createDCString(string p_strDomainName, out string p_strDCString, out string p_strDomain)
        {
            // Both outputs start null, so a caller gets null for any value not reached before a
            // failure.
            p_strDCString = null;
            p_strDomain = null;
            
            StringBuilder strTemp = new StringBuilder();

            try
            {
                Application.DoEvents();
                // Splits a dotted name into labels. For corp.example.com the short domain is the
                // name with .com removed, corp.example, and the DC string is
                // DC=corp,DC=example,DC=com once the trailing comma is trimmed. A single-label
                // name such as corp gives corp and DC=corp.
                string[] p_strDomainList = p_strDomainName.Split('.');
                p_strDomain = p_strDomainName.Replace("." + p_strDomainList[p_strDomainList.Length - 1], "");
                foreach (string domain_iterate in p_strDomainList)
                {
                    strTemp.Append("DC=" + domain_iterate + ",");
                }
                p_strDCString = strTemp.ToString();
                Application.DoEvents();
                p_strDCString = p_strDCString.TrimEnd(',');
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class createDCString() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                m_objLogFile.Debug("p_strDCString : " + p_strDCString);
            }
        }

        //Query to Active Directory
        private void accessActiveDir()
        {
            try
            {
                // Replaced at once by getDomainList's result, which is always a list, possibly
                // empty.
                m_ArrDomainList = new ArrayList();
                Application.DoEvents();
                m_ArrDomainList = getDomainList(m_domainControllerName);
                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class accessActiveDir() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Gets the Domain list
        private ArrayList getDomainList(string fullyQualifiedDomainName)
        {
            // Collects the name attribute of every object with objectCategory=Domain under the
            // given server. On failure the alert is shown and whatever was gathered so far is
            // returned, so callers get an empty or partial list instead of an exception.
            ArrayList temparr = new ArrayList();

            try
            {
                Application.DoEvents();

                DirectoryEntry obDirEntry = new DirectoryEntry("LDAP://" + fullyQualifiedDomainName, m_strUserName, m_strPassword);
                DirectorySearcher obDSearch = new DirectorySearcher(obDirEntry);

                obDSearch.Filter = "objectCategory=Domain";
                SearchResultCollection allResults = obDSearch.FindAll();
                foreach (SearchResult strSearchResult in allResults)
                {
                    ResultPropertyCollection resultPropColl = strSearchResult.Properties;
                    foreach (Object obj in resultPropColl["name"])
                    {
                        Application.DoEvents();
                        temparr.Add(obj.ToString());
                    }

                }
                m_objLogFile.Debug(" ------- Get the domainname ------");
            }

            //The user is not logged in windows domain
            catch (Exception ex)
            {
                Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Unable to connect, Please try again.",
                          Choice.OK, IconType.INFORMATION);
                m_objLogFile.Error("ExportToPstUsrCntrl class GetDomainList() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }

            return temparr;
        }
              
        public void checkThreadPool()
        {
            try
            {
                int workerThreads;
                int CompletionPortThreads;
                int Available;

                // Available starts as the free worker count at entry and afterwards follows the
                // lowest count seen; the loop ends only through the break.
                ThreadPool.GetAvailableThreads(out Available, out CompletionPortThreads);
                while (true)
                {
                    ThreadPool.GetAvailableThreads(out workerThreads, out CompletionPortThreads);
                    Application.DoEvents();
                    // This spins, pumping messages, until the pool reports at least four free
                    // worker threads, and only then returns.
                    if (workerThreads >= 4)
                    {
                        break;
                    }
                    else if (Available > workerThreads)
                    {
                        Available = workerThreads;
                    }

                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class checkThreadPool() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }	

        //Creates the PST files
        private void createPst(string p_ExportedUserName)
        {
            try
            {             
                // Adds a .pst store named after the user in m_strPSTPath, with the user name as
                // display name, and keeps it in rdoNewPstStore. For user ANN and the path C:\Out,
                // the file is C:\Out\ANN.pst.
                rdoNewPstStore = m_RDOSessionPst.Stores.AddPSTStore(System.IO.Path.Combine(m_strPSTPath, p_ExportedUserName + ".pst"), 1, p_ExportedUserName);
                Application.DoEvents();
                // Deletes the folders directly under the new store's IPM root so it starts without
                // them.
                foreach (Redemption.RDOFolder folder in rdoNewPstStore.IPMRootFolder.Folders)
                {
                    folder.Delete();
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class createPst() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        // This function listens to the node selection event from the user. If the check happens, it calls the
        // other recursive funtions to check or uncheck the useres
        //Execute After Checked the node
        private void tvwExchDomain_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // In the demo, a check is reverted once five entries are already in the selection
                // list: with Count at 5, checking a sixth mailbox, or any folder, fails the Count
                // > 4 test. Unchecking is never blocked.
                if (m_IsDemoVersion)
                {
                    Application.DoEvents();
                    if (m_objSelectedForExport.Count > 4 && e.Node.Checked == true)
                    {
                        if (!m_ShowDemoMsg)
                        {
                            Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Demo version allows only 5 mailboxes to select.",
                                     Choice.OK, IconType.INFORMATION);
                        }
                        m_ShowDemoMsg = true;
                        // Setting Checked raises AfterCheck again for this node with Checked
                        // false, so the uncheck branch then clears its children and its own entry.
                        e.Node.Checked = false;
                        return;
                    }
                }
                
                //For unChecked case

                if (e.Node.Checked == false)
                {
                    // Unchecking a node clears each child and drops the mailbox entries among
                    // them. Each Checked assignment also raises AfterCheck for that child, which
                    // repeats the clearing for the child's own subtree.
                    foreach (TreeNode node in e.Node.Nodes)
                    {
                        node.Checked = false;
                        
                        if (node.Nodes.Count > 0)
                        {
                            recursiveUnCheck(node);
                        }

                        // Only mailbox nodes, with image 1 and a non-empty tag, own an entry. The
                        // key is rebuilt exactly as when it was added, tag;text, so Remove finds
                        // the same string.
                        if (node.SelectedImageIndex == 1 && !string.IsNullOrEmpty(node.Tag.ToString()))
                        {
                            string strRemoveMbxAdrs = getLogonDetailsByTreeNode(node.Tag.ToString(), node.Text);
                            if (m_objSelectedForExport.Contains(strRemoveMbxAdrs))
                                m_objSelectedForExport.Remove(strRemoveMbxAdrs);
                        }
                    }
                }

                //For checked case
                else
                {
                    // The root is recognised by its text. Checking it checks every first-level
                    // node and runs recursiveCheck on each; the handler then returns, so the root
                    // itself never enters the list.
                    if (e.Node.Text == tvwExchDomain.Nodes[0].Text)
                    {
                        if (e.Node.Checked == true)
                        {
                            for (int i = 0; i < tvwExchDomain.Nodes[0].Nodes.Count; i++)
                            {
                                tvwExchDomain.Nodes[0].Nodes[i].Checked = true;
                                recursiveCheck(tvwExchDomain.Nodes[0].Nodes[i]);
                            }
                        }

                        else
                        {
                            if (e.Node.Checked == false)
                            {
                                for (int i = 0; i < tvwExchDomain.Nodes[0].Nodes.Count; i++)
                                {
                                    tvwExchDomain.Nodes[0].Nodes[i].Checked = false;
                                    recursiveUnCheck(tvwExchDomain.Nodes[0].Nodes[i]);
                                    if (tvwExchDomain.Nodes[0].Nodes[i].SelectedImageIndex == 1 && !string.IsNullOrEmpty(tvwExchDomain.Nodes[0].Nodes[i].Tag.ToString()))
                                    {
                                        string strRemoveMbxAdrs = getLogonDetailsByTreeNode(tvwExchDomain.Nodes[0].Nodes[i].Tag.ToString(), tvwExchDomain.Nodes[0].Nodes[i].Text);
                                        if (m_objSelectedForExport.Contains(strRemoveMbxAdrs))
                                            m_objSelectedForExport.Remove(strRemoveMbxAdrs);
                                    }
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        //Traversing child Nodes    
                        foreach (TreeNode tnode in e.Node.Nodes)
                        {
                            // Children are checked only while no demo alert has fired in this
                            // click; once m_ShowDemoMsg is set, the remaining children stay
                            // unchecked.
                            if (!m_ShowDemoMsg)
                            {
                                tnode.Checked = true;

                                if (tnode.Nodes.Count > 0)
                                {
                                    recursiveCheck(tnode);
                                }
                            }

                        }
                    }
                }

                // The node itself is recorded after its children were handled. The Contains test
                // prevents duplicates, since the same node can raise AfterCheck more than once
                // during a cascade.
                if (e.Node.Checked == true && e.Node.SelectedImageIndex == 1 && !string.IsNullOrEmpty(e.Node.Tag.ToString()))
                {
                    string strAddMbxAdrs = getLogonDetailsByTreeNode(e.Node.Tag.ToString(), e.Node.Text);
                    if (!m_objSelectedForExport.Contains(strAddMbxAdrs))
                        m_objSelectedForExport.Add(strAddMbxAdrs);
                }

                // Reached when any node is unchecked; only a mailbox node has an entry to drop
                // here, its children having been cleared above.
                if (e.Node.Checked == false && e.Node.SelectedImageIndex == 1 && !string.IsNullOrEmpty(e.Node.Tag.ToString()))
                {
                    string strRemoveMbxAdrs = getLogonDetailsByTreeNode(e.Node.Tag.ToString(), e.Node.Text);
                    if (m_objSelectedForExport.Contains(strRemoveMbxAdrs))
                        m_objSelectedForExport.Remove(strRemoveMbxAdrs);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class tvwExchDomain_AfterCheck() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the selection key as tag plus ';' plus node text: tag DN;EX1 and text ANN give
        /// DN;EX1;ANN. Both adding and removing go through this, so the strings compare equal.
        /// </summary>
        string getLogonDetailsByTreeNode(string strServerName, string strMailBoxName)
        {
            string strLogonDetails = null;

            try
            {
                strLogonDetails = strServerName + ";" + strMailBoxName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class getLogonDetailsByTreeNode() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }

            return strLogonDetails;
        }

        //To do Check on the User Selection for Migration
        private void recursiveCheck(TreeNode nodeCheck)
        {
            try
            {
                // Each assignment raises AfterCheck for that node, and that handler checks the
                // node's children and records mailboxes, so the event chain reaches deeper nodes
                // as well.
                nodeCheck.Checked = true;
                foreach (TreeNode tnode in nodeCheck.Nodes)
                {
                    tnode.Checked = true;

                    if (tnode.Nodes.Count > 0)
                    {
                        recursiveCheck(tnode.Nodes[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class recursiveCheck() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //To set the Uncheck the User Selection for Migration
        private void recursiveUnCheck(TreeNode nodeCheck)
        {
            try
            {
                nodeCheck.Checked = false;

                // Removes the node's own entry and those of its direct children here, in addition
                // to what the AfterCheck events raised by each assignment remove.
                if (nodeCheck.SelectedImageIndex == 1 && !string.IsNullOrEmpty(nodeCheck.Tag.ToString()))
                {
                    string strRemoveMbxAdrs = getLogonDetailsByTreeNode(nodeCheck.Tag.ToString(), nodeCheck.Text);
                    if (m_objSelectedForExport.Contains(strRemoveMbxAdrs))
                        m_objSelectedForExport.Remove(strRemoveMbxAdrs);
                }

                foreach (TreeNode tnode in nodeCheck.Nodes)
                {
                    tnode.Checked = false;
                    if (tnode.SelectedImageIndex == 1 && !string.IsNullOrEmpty(tnode.Tag.ToString()))
                    {
                        string strRemoveMbxAdrs = getLogonDetailsByTreeNode(tnode.Tag.ToString(), tnode.Text);
                        if (m_objSelectedForExport.Contains(strRemoveMbxAdrs))
                            m_objSelectedForExport.Remove(strRemoveMbxAdrs);
                    }
                    if (tnode.Nodes.Count > 0)
                    {
                        recursiveUnCheck(tnode.Nodes[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class recursiveUnCheck() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Execute on Selecting the node on treeview
        private void tvwExchDomain_AfterSelect(object sender, TreeViewEventArgs e)
        {           
        }

        //Creates the initial row for output report
        private void addInitialRow(string strAddInitialRow)
        {
            try
            {
                // One row per mailbox: its name, then six cells set to the pending text, so the
                // current grid needs seven columns.
                m_objStatusReport.grdvwCurrent.Rows.Add(new object[] { strAddInitialRow, Resources.STR_PENDING, Resources.STR_PENDING,
                    Resources.STR_PENDING, Resources.STR_PENDING,Resources.STR_PENDING,Resources.STR_PENDING});
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class addInitialRow() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Enables the controls on the Parent Form
        private void enableParentForm()
        {
            try
            {
                // Re-enables this control; its signature matches the EnableForm delegate for use
                // with Invoke.
                this.Enabled = true;
            }
            catch (Exception ex)
            {

                m_objLogFile.Error("ExportToPstUsrCntrl class enableParentForm() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Enables the OK button on completion
        private void enableStatusOkBtn()
        {
            try
            {
                // Marks the status report finished by enabling OK and setting the completion text.
                m_objStatusReport.btnOk.Enabled = true;
                m_objStatusReport.toolStripStatusLabel1.Text = "Completed Successfully.";

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class enableStatusOkBtn() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Check the count of Rows in DataGridView
        private int checkDataGridStatus()
        {
            // Returns 0 when the grid cannot be read, the exception being logged.
            int iRowCount = 0;
            try
            {
                iRowCount = m_objStatusReport.grdvwCurrent.Rows.Count;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class checkDataGridStatus() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            return iRowCount;
        }
        
        //Creates the Error rows for the Final report
        private void addErrorRowsToFinalGridView()
        {
            try
            {
                // Each row still in the current grid is copied to the complete grid by its first
                // cell, with Error in the other six, and the current grid is then emptied so no
                // row is carried over twice.
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    m_objStatusReport.grdvwComplete.Rows.Add(new object[] { row.Cells[0].Value.ToString(), 
                        "Error", "Error", "Error",
                    "Error", "Error", "Error"});
                }

                m_objStatusReport.grdvwCurrent.Rows.Clear();

            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class addErrorRowsToFinalGridView() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }

        }

        private void btnCreateMsg_Click(object sender, EventArgs e)
        {
            // The Close button closes the whole main form, not just this page.
            m_objMainForm.Close();
        }

        //Is called when Next button is clicked
        public void btn_Next_Click(object sender, EventArgs e)
        {
            try
            {
                // Navigation is locked before the selection is checked; on success it stays locked
                // while the next page is shown.
                m_objMainForm.welcomeButton.Enabled = false;
                m_objMainForm.exportToPstButton.Enabled = false;
                m_objMainForm.viewLogToolStripMenuItem.Enabled = false;
                m_objMainForm.productActivateToolStripMenuItem.Enabled = false;

                // The wizard navigation is disabled before this check, and enabled again as this
                // page had it when the user is sent back to select mailboxes.
                if (m_objSelectedForExport.Count == 0)
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Please select the mailboxes to proceed further.",
                             Choice.OK, IconType.INFORMATION);
                    m_objMainForm.welcomeButton.Enabled = true;
                    m_objMainForm.viewLogToolStripMenuItem.Enabled = true;
                    // The export button stays disabled here, and activation is offered again only
                    // in the demo.
                    m_objMainForm.productActivateToolStripMenuItem.Enabled = m_IsDemoVersion;
                    return;
                }

                // Replaces this page in the main form's content panel.
                m_objMainForm.contentPanel.Controls.Clear();
                // A value of 0 means no date filter page has been made yet, so a new one receives
                // the current selection list and controller name; any other value reuses the page
                // kept in m_DatefilterUC.
                if (m_objMainForm.m_flagDateFilter == 0)
                {
                    m_objMainForm.m_DatefilterUC = new UsrCntl_DateFilter(m_objSelectedForExport, m_objMainForm, m_IsDemoVersion, m_domainControllerName);
                    m_objMainForm.m_DatefilterUC.Dock = DockStyle.Fill;
                    m_objMainForm.contentPanel.Controls.Add(m_objMainForm.m_DatefilterUC);
                    Application.DoEvents();
                }
                else
                {
                    m_objMainForm.m_DatefilterUC.Dock = DockStyle.Fill;
                    m_objMainForm.contentPanel.Controls.Add(m_objMainForm.m_DatefilterUC);
                    m_objMainForm.m_flagDateFilter = 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class btn_Next_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

            }
        }

        //Previous Button Click Event
        private void btn_Previous_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                // Each step back builds a new MigrationOptionUsrControl and removes this page from
                // the panel.
                m_objMainForm.contentPanel.Controls.Clear();
                MigrationOptionUsrControl MigrationOptionPage = new MigrationOptionUsrControl(m_objMainForm, m_IsDemoVersion);
                MigrationOptionPage.Dock = DockStyle.Fill;
                m_objMainForm.contentPanel.Controls.Add(MigrationOptionPage);

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class btn_Previous_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

            }
        }

        //Fires on Click event of the AD tree view
        private void tvwExchDomain_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                    return;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class tvwExchDomain_MouseClick() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Closes the FendeVoTip
        private void closeFendeVoTip()
        {
            try
            {
                // When called off the UI thread, this marshals itself, and the nested call closes
                // the tip.
                if (m_objfendevoTip != null && m_objfendevoTip.InvokeRequired)
                {
                    m_objfendevoTip.Invoke(new CloseFendeVoTip(closeFendeVoTip));
                }
                else if (m_objfendevoTip != null)
                {
                    m_objfendevoTip.Close();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class closeFendeVoTip() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Logon to Exchange and Query to get Item Count of selected mailbox
        void logonAndCalculateItemCountInExchange(object p_ContextSelectedNodeData)
        {
            // Runs on the worker thread started by contextMenuForADTreeView_Click, with a
            // ServerAccount as argument. It writes the m_TNum counters and m_QueryStatus for the
            // UI thread to read after Join.
            Redemption.RDOSession ObjRdoSession = null;

            try
            {

                ServerAccount objSelectedProperiesForContextSelection = (ServerAccount)p_ContextSelectedNodeData;

                string strDomainController = objSelectedProperiesForContextSelection.serverName;
                string strUserName = objSelectedProperiesForContextSelection.userName;
                string strDisplayName = objSelectedProperiesForContextSelection.displayName;


                // All three values must be non-empty; otherwise the method returns without logging
                // on.
                if (!string.IsNullOrEmpty(strDomainController) && !string.IsNullOrEmpty(strUserName) && !string.IsNullOrEmpty(strDisplayName))
                {
                    // Totals are reset before logging on so each run starts from zero.
                    m_TNumMail = 0;
                    m_TNumCalendar = 0;
                    m_TNumContact = 0;
                    m_TNumTask = 0;
                    m_TNumJournal = 0;
                    m_TNumNote = 0;

                    try
                    {
                        try
                        {
                            ObjRdoSession = new Redemption.RDOSessionClass();

                            // Receives serverName and userName in that order; an exception here,
                            // or while reading the store count, sets status 2 in the catch below.
                            ObjRdoSession.LogonExchangeMailbox(strDomainController, strUserName);

                            int storecount = ObjRdoSession.Stores.Count;
                            Redemption.RDOStore RdoStore = null;

                            // Stores are read by index from 1 to Count, and a store whose name
                            // contains Public Folders is skipped.
                            for (int countstore = 1; countstore <= storecount; countstore++)
                            {
                                try
                                {
                                    RdoStore = ObjRdoSession.Stores[countstore];

                                    if (!RdoStore.Name.Contains("Public Folders"))
                                    {
                                        int Foldercount = RdoStore.IPMRootFolder.Folders.Count;

                                        // Mail starts at the item count of the IPM root itself;
                                        // each top folder is then counted by the recursive helper,
                                        // which adds to these totals. A root with 2 items and an
                                        // Inbox of 10 whose subfolder holds 3 gives 15 mail items.
                                        m_TNumMail = RdoStore.IPMRootFolder.Items.Count;

                                        for (int CountFolder = 1; CountFolder <= Foldercount; CountFolder++)
                                        {
                                            try
                                            {
                                                Redemption.RDOFolder RdoSubFolder = RdoStore.IPMRootFolder.Folders[CountFolder];

                                                if (RdoSubFolder != null)
                                                {
                                                    calculateItemCountInExchange(RdoSubFolder);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error("ExportToPstUsrCntrl Class logonAndCalculateItemCountInExchange() For Loop for Folders Iteration: " + ex.Message);
                                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                            }
                                        }
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException comex)
                                {
                                    // A COM error on a store sets status 1, which the caller shows
                                    // as missing permission, and the next store is still tried; a
                                    // later success does not reset the status.
                                    m_QueryStatus = 1;
                                    m_objLogFile.Error("ExportToPstUsrCntrl Class logonAndCalculateItemCountInExchange() For Loop for stores Iteration: " + comex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + comex.StackTrace);
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error("ExportToPstUsrCntrl Class logonAndCalculateItemCountInExchange() For Loop for stores Iteration: " + ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }

                        catch (Exception ex)
                        {
                            m_QueryStatus = 2;
                            m_objLogFile.Error("ExportToPstUsrCntrl class logonAndCalculateItemCountInExchange() : " + ex.Message);
                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                    finally
                    {
                        try
                        {
                            // Logs off only when the session reports being logged on. If the
                            // session object was never created, reading the property throws and
                            // this inner catch logs it.
                            if (ObjRdoSession.LoggedOn == true)
                            {
                                ObjRdoSession.Logoff();
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("ExportToPstUsrCntrl class logonAndCalculateItemCountInExchange() : Inside finally block" + ex.Message);
                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class logonAndCalculateItemCountInExchange() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Context Menu Item Click Event Handler
        private void contextMenuForADTreeView_Click(object sender, EventArgs e)
        {
            try
            {
                //button clicked for querying item count

                if (tvwExchDomain.SelectedNode != null)
                {
                    // Acts on mailbox nodes only, image 1; the MouseDown handler has already made
                    // the right-clicked node the selected one.
                    if (tvwExchDomain.SelectedNode.SelectedImageIndex == 1)
                    {
                        ChangeCursor changecursor = new ChangeCursor(changeCursor);
                        // Called on the UI thread, Invoke runs changeCursor at once, so the wait
                        // cursor is set before the worker starts.
                        this.Invoke(changecursor, new object[] { true });
                        string[] strTag = null;
                        
                        if (tvwExchDomain.SelectedNode.Tag != null)
                        {
                            strTag = tvwExchDomain.SelectedNode.Tag.ToString().Split(';');
                            // The tag must split into exactly two parts, the DN and the server
                            // name written by adReader_UserFound.
                            if (strTag != null && strTag.Length == 2)
                            {
                                m_QueryStatus = 0;
                                // The tag is "legacyExchangeDN;storeName" as built in
                                // adReader_UserFound. The ServerAccount fields are read back in
                                // logonAndCalculateItemCountInExchange as serverName, userName
                                // and displayName. The store name is what LogonExchangeMailbox
                                // receives first, and the DN second.
                                ServerAccount objSelectedForContextProperities = new ServerAccount(strTag[1], strTag[0], tvwExchDomain.SelectedNode.Text);
                            
                                // The count runs on its own thread through a
                                // ParameterizedThreadStart, which receives the ServerAccount as
                                // its object argument.
                                System.Threading.Thread m_create_count_query = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(logonAndCalculateItemCountInExchange));
                                
                                if (objSelectedForContextProperities != null)
                                {
                                    m_create_count_query.Start(objSelectedForContextProperities);
                                
                                }
                                // Join blocks until the count has finished, so the m_TNum fields
                                // and m_QueryStatus are complete before the switch reads them.
                                m_create_count_query.Join();
                                ChangeCursor changecursorFinal = new ChangeCursor(changeCursor);
                                this.Invoke(changecursorFinal, new object[] { false });
                                switch (m_QueryStatus)
                                {
                                    // Status 1 came from a COMException on a store and 2 from a
                                    // failure around creating the session or logging on; case 2
                                    // names the server part of the tag.
                                    case 1:
                                        Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "You do not have neccessary permission to view the mailbox of user " +
                                            tvwExchDomain.SelectedNode.Text.ToUpper() + ".",
                                            Choice.OK, IconType.INFORMATION);
                                        break;
                                    case 2:
                                        Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Unable to contact " + strTag[1] + " for the mailbox " +
                                            tvwExchDomain.SelectedNode.Text.ToUpper() + ".",
                                            Choice.OK, IconType.INFORMATION);
                                        break;
                                    default:
                                        // A new FendeVoTip is built for each count and shown
                                        // modally with the six totals, each after a colon and
                                        // spaces; m_objfendevoTip keeps it for closeFendeVoTip.
                                        m_objfendevoTip = new PrinoVex.ExportMigration.FendeVoTip();

                                        m_objfendevoTip.headerLabel.Text = tvwExchDomain.SelectedNode.Text.ToUpper();
                                        m_objfendevoTip.mailsCountLabel.Text = ":    " + m_TNumMail;
                                        m_objfendevoTip.calendarsCountLabel.Text = ":    " + m_TNumCalendar;
                                        m_objfendevoTip.contactsCountLabel.Text = ":    " + m_TNumContact;
                                        m_objfendevoTip.journalsCountLabel.Text = ":    " + m_TNumJournal;
                                        m_objfendevoTip.taskCountLabel.Text = ":    " + m_TNumTask;
                                        m_objfendevoTip.notesCountLabel.Text = ":    " + m_TNumNote;
                                        
                                        m_objfendevoTip.ShowDialog();
                                        break;

                                }                                

                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl class contextMenuForADTreeView_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //Calculate Item count of selected mailbox by visiting all the folders
        void calculateItemCountInExchange(Redemption.RDOFolder p_rdoFolder)
        {
            try
            {

                // The folder's DefaultItemType decides which counter gets its item count; any
                // other value adds nothing, but its subfolders are still visited below.
                switch (p_rdoFolder.DefaultItemType)
                {
                    case 0: //Mail items
                        m_TNumMail = m_TNumMail + p_rdoFolder.Items.Count;
                        break;
                    case 1: //Appointment items
                        m_TNumCalendar = m_TNumCalendar + p_rdoFolder.Items.Count;
                        break;
                    case 2: //Contact items
                        m_TNumContact = m_TNumContact + p_rdoFolder.Items.Count;
                        break;
                    case 4: //Journal items
                        m_TNumJournal = m_TNumJournal + p_rdoFolder.Items.Count;
                        break;
                    case 5: //Note items
                        m_TNumNote = m_TNumNote + p_rdoFolder.Items.Count;
                        break;
                    case 3: //Task items
                        m_TNumTask = m_TNumTask + p_rdoFolder.Items.Count;
                        break;
                }


                if (p_rdoFolder.Folders.Count > 0)
                {
                    int countfolder = p_rdoFolder.Folders.Count;
                    Redemption.RDOFolder RdoSubFolder = null;

                    // Subfolders are visited by index from 1 and recursively, so a whole branch
                    // adds to the totals; an error on one subfolder is logged, and its siblings
                    // are still counted.
                    for (int CountFolder = 1; CountFolder <= countfolder; CountFolder++)
                    {
                        try
                        {
                            RdoSubFolder = p_rdoFolder.Folders[CountFolder];
                            if (RdoSubFolder != null)
                            {
                                calculateItemCountInExchange(RdoSubFolder);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("ExportToPstUsrCntrl Class calculateItemCountInExchange() For Loop for stores Iteration: " + ex.Message);
                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl Class calculateItemCountInExchange() switch for folder Default Item Type: " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        //On mouseclick
        private void tvwExchDomain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A new mouse press allows the demo alert to show again.
                m_ShowDemoMsg = false;
                // Selects the node under the pointer for either button, so the context menu, which
                // works on SelectedNode, targets the node that was right-clicked; over empty space
                // this sets null and the menu handler does nothing.
                tvwExchDomain.SelectedNode = tvwExchDomain.GetNodeAt(e.X, e.Y);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExportToPstUsrCntrl Class tvwExchDomain_MouseDown() switch for folder Default Item Type: " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion private methods      
    }
}
