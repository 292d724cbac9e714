/*
 * Builds, when constructed, a list of distinct mail stores from a directory search, keeping each
 * store's three attributes in m_arrStores and its short name at the same index in lstStores. OK
 * copies the chosen entry into the three public path fields and closes with DialogResult.OK; any
 * other close sets m_bCancelForm instead, so a caller reads those fields only after the form has
 * closed.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using AppInfo;
using PrinoVex.Gadgets;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Lets the user pick another mail store when the one typed is not found: lists the stores
    /// (homeMDB) that the mail-enabled users of the directory on the Exchange server in
    /// AppConstants.ExchangeServerName carry, with the homeMTA and msExchHomeServerName that go with
    /// them.
    /// </summary>
    public class MaiboxDtlsFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private ListBox lstStores;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Results for the caller: the three strings stay null unless OK was pressed with a store
        /// selected.
        /// </summary>
        public bool m_bCancelForm = false;
        public string m_strHomeMDBPath = null;
        public string m_strHomeMTAPath = null;
        public string m_strMSExchHomeServerName = null;

        /// <summary>
        /// One entry per store in the list: homeMDB, homeMTA, msExchHomeServerName.
        /// </summary>
        private ArrayList m_arrStores = new ArrayList();

        public static ILog m_objLogFile = LogManager.GetLogger("MaiboxDtlsFrm class");

        public MaiboxDtlsFrm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because loadStores fills lstStores, which is created
            // there.
            loadStores();
        }

        private void loadStores()
        {
            try
            {
                DirectoryEntry entryServer = new DirectoryEntry("LDAP://" + AppConstants.ExchangeServerName);
                DirectorySearcher objSearcher = new DirectorySearcher(entryServer);
                // Every person user is read; those without both mail and homeMDB are skipped
                // below, so only mail-enabled users holding a store count.
                objSearcher.Filter = "(&(objectClass=user)(objectcategory=person))";
                foreach (SearchResult result in objSearcher.FindAll())
                {
                    DirectoryEntry entryUser = result.GetDirectoryEntry();
                    if (entryUser.Properties["mail"].Value == null || entryUser.Properties["homeMDB"].Value == null)
                    {
                        continue;
                    }
                    string strHomeMDB = entryUser.Properties["homeMDB"].Value.ToString();
                    // Case-insensitive check against stores already listed, so each store appears
                    // once however many users share it.
                    bool bListed = false;
                    foreach (string[] arrStore in m_arrStores)
                    {
                        bListed = bListed || arrStore[0].Equals(strHomeMDB, StringComparison.OrdinalIgnoreCase);
                    }
                    if (bListed)
                    {
                        continue;
                    }
                    // The entry and its list item are added together, keeping the two lists
                    // index-aligned; a null homeMTA or msExchHomeServerName becomes an empty
                    // string. For homeMDB "CN=Store1,CN=Group,..." the first part is "CN=Store1"
                    // and the text after the first '=' is "Store1".
                    m_arrStores.Add(new string[] { strHomeMDB, Convert.ToString(entryUser.Properties["homeMTA"].Value),
                        Convert.ToString(entryUser.Properties["msExchHomeServerName"].Value) });
                    // The store is shown by its own name, the first part of homeMDB.
                    lstStores.Items.Add(strHomeMDB.Split(',')[0].Substring(strHomeMDB.IndexOf('=') + 1));
                }
            }
            catch (Exception ex)
            {
                // An error ends the search; stores found before it stay listed.
                m_objLogFile.Error("MaiboxDtlsFrm class loadStores() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstStores.SelectedIndex < 0)
            {
                Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Please select a mail store.", Choice.OK, IconType.INFORMATION);
                return;
            }
            // Relies on m_arrStores and lstStores sharing indices.
            string[] arrStore = (string[])m_arrStores[lstStores.SelectedIndex];
            m_strHomeMDBPath = arrStore[0];
            m_strHomeMTAPath = arrStore[1];
            m_strMSExchHomeServerName = arrStore[2];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any close other than OK cancels the choice.
        /// </summary>
        private void MaiboxDtlsFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, the close box and any other close leave DialogResult other than OK.
            if (this.DialogResult != DialogResult.OK)
            {
                m_bCancelForm = true;
            }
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
            this.lblInfo = new Label();
            this.lstStores = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(356, 18);
            this.lblInfo.Text = "Select the mail store for the new mailboxes :";
            // 
            // lstStores
            // 
            this.lstStores.Location = new Point(12, 36);
            this.lstStores.Name = "lstStores";
            this.lstStores.Size = new Size(356, 134);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(212, 180);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(293, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // MaiboxDtlsFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(380, 216);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstStores);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaiboxDtlsFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = AppConstants.AppName;
            this.FormClosing += new FormClosingEventHandler(this.MaiboxDtlsFrm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
