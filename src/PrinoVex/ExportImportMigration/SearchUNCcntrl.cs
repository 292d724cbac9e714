using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ConnectionParams;
using Logging;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// The search wizard's last page: the chosen files, each made reachable by a UNC path through
    /// a hidden share of the searched folder on its machine.
    /// </summary>
    public class SearchUNCcntrl : UserControl
    {
        /// <summary>
        /// The hidden share made on each machine; the "$" is added when the share is made.
        /// </summary>
        private const string ShareName = "PrinoVexPST";

        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private ListBox lstFiles;
        private Button btnClose;

        /// <summary>
        /// Machine name -> share name (without "$"), for the removal after the import.
        /// </summary>
        public Hashtable m_hstblSharedel = new Hashtable();

        private ArrayList m_arrUNCFiles = new ArrayList();
        private PrinoVex_Search m_objform;
        private string m_strUserName;
        private string m_strDomain;
        private string m_strLocalPath;
        private string m_strPassword;

        public SearchUNCcntrl(PrinoVex_Search p_objform, string p_strUserName, string p_strDomain, string p_strLocalPath, string p_strPassword)
        {
            InitializeComponent();
            m_objform = p_objform;
            m_strUserName = p_strUserName;
            m_strDomain = p_strDomain;
            m_strLocalPath = p_strLocalPath;
            m_strPassword = p_strPassword;
        }

        /// <summary>
        /// Shares the searched folder on each machine (machine -> ArrayList of ConnectionInfo(file
        /// name, size, folder)) unless it is shared already, and lists the files by their paths
        /// through that share.
        /// </summary>
        public void ListFiles(ref Hashtable p_hstblHosts)
        {
            ShareRemover objShare = new ShareRemover();
            HiddenShareChecker objChecker = new HiddenShareChecker();
            using (new Impersonator(m_strUserName, m_strDomain, m_strPassword))
            {
                foreach (DictionaryEntry objHost in p_hstblHosts)
                {
                    string strServer = objHost.Key.ToString();
                    if (!objChecker.IsHiddenShare("\\\\" + strServer, ShareName + "$"))
                    {
                        ShareRemover.NetShareError result = objShare.AddShare(strServer, m_strLocalPath, ShareName, "PST files to import", false, true);
                        if (result != ShareRemover.NetShareError.NERR_Success)
                        {
                            ExceptionLogger.LogInformation("SearchUNCcntrl ListFiles() : sharing " + m_strLocalPath + " on " + strServer + " gave " + result);
                        }
                    }
                    m_hstblSharedel[strServer] = ShareName;
                    foreach (ConnectionInfo objFile in (ArrayList)objHost.Value)
                    {
                        string strUNCFile = "\\\\" + strServer + "\\" + ShareName + "$\\" + objFile.folderPath.Substring(m_strLocalPath.Length) + objFile.fileName;
                        m_arrUNCFiles.Add(strUNCFile);
                        lstFiles.Items.Add(strUNCFile);
                    }
                }
            }
        }

        public ArrayList GetUNCFiles()
        {
            return m_arrUNCFiles;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            m_objform.Close();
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
            this.lstFiles = new ListBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            // The wizard fills its form with this page, below its header picture of 83 pixels.
            this.lblInfo.Location = new Point(12, 95);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(740, 18);
            this.lblInfo.Text = "These PST files are added to the import list when the wizard is closed :";
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstFiles.HorizontalScrollbar = true;
            this.lstFiles.Location = new Point(12, 118);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new Size(750, 380);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(687, 510);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "Finish";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // SearchUNCcntrl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.btnClose);
            this.Name = "SearchUNCcntrl";
            this.Size = new Size(775, 556);
            this.ResumeLayout(false);
        }
    }
}
