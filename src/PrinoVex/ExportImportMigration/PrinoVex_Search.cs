/*
 * Hosts the file-search wizard page in a fixed dialog under a banner image: LoadForm fills
 * MainPanelSrch with a new SearchUsrCntrl, whose later steps may swap the panel's contents. When
 * the dialog closes, the search control's chosen file list and share table are copied into the
 * parent ImportToMailBoxUsrCntrl. ArryFiles and DeleteShare return the same two values on demand.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using PrinoVex.ExportMigration;

namespace PrinoVex.ExportImportMigration
{
    public class PrinoVex_Search : Form
    {
        /// <summary>
        /// Set once in LoadForm and never replaced, so it keeps pointing at the search control even
        /// after that control is removed from MainPanelSrch.
        /// </summary>
        public SearchUsrCntrl m_objUserCntrl;
        ImportToMailBoxUsrCntrl m_objParentFrm;
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private PictureBox pictureBox1;
        public Panel MainPanelSrch;

        public PrinoVex_Search(ImportToMailBoxUsrCntrl objParentFrm)
        {
            InitializeComponent();
            // LoadForm runs before m_objParentFrm is set. This is fine only because building the
            // search control never reaches back into m_objParentFrm.
            LoadForm();
            m_objParentFrm = objParentFrm;
        }
        private void LoadForm()
        {
            MainPanelSrch.Controls.Clear();
            m_objUserCntrl = new SearchUsrCntrl(this);
            m_objUserCntrl.Dock = DockStyle.Fill;
            MainPanelSrch.Controls.Add(m_objUserCntrl);
        }
        public ArrayList ArryFiles()
        {
            return m_objUserCntrl.GetFoundFiles();
        }
        public Hashtable DeleteShare()
        {
            return m_objUserCntrl.ShareDel();
        }
        private void PrinoVex_Search_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both values stay null if the dialog closes before SearchUsrCntrl.button3_Click has
            // stored them, and the parent receives those nulls.
            m_objParentFrm.m_FilesSelected = m_objUserCntrl.GetFoundFiles();

            m_objParentFrm.m_hsShareDel = m_objUserCntrl.ShareDel();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinoVex_Search));
            this.MainPanelSrch = new Panel();
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // MainPanelSrch
            // 
            this.MainPanelSrch.Location = new Point(1, 80);
            this.MainPanelSrch.Name = "MainPanelSrch";
            this.MainPanelSrch.Size = new Size(775, 556);
            this.MainPanelSrch.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(774, 83);
            this.panel2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = PrinoVex.ExportMigration.Properties.Resources.ExportImportWizardNewImage();
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(774, 83);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PrinoVex_Search
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(774, 635);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.MainPanelSrch);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinoVex_Search";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PrinoVex_Search";
            this.FormClosed += new FormClosedEventHandler(this.PrinoVex_Search_FormClosed);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
