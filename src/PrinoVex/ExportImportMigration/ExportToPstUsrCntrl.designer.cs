namespace PrinoVex.ExportImportMigration
{
    partial class ExportToPstUsrCntrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.lbltitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.treePanel = new System.Windows.Forms.Panel();
            this.lblSectionTitle = new System.Windows.Forms.Label();
            this.tvwExchDomain = new System.Windows.Forms.TreeView();
            this.imgExchDomanIcon = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemCountToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.detailsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnDateTimeText = new System.Windows.Forms.Label();
            this.domainNameLabel = new System.Windows.Forms.Label();
            this.lblUserText = new System.Windows.Forms.Label();
            this.selectedDomainLabel = new System.Windows.Forms.Label();
            this.lblServerList = new System.Windows.Forms.Label();
            this.storeListLabel = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.adPanel = new System.Windows.Forms.Panel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnAddPst = new System.Windows.Forms.Button();
            this.btnCreateMsg = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.detailsLayout.SuspendLayout();
            this.adPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel.Controls.Add(this.tableLayoutPanel2);
            this.mainPanel.Controls.Add(this.adPanel);
            this.mainPanel.Controls.Add(this.lbltitle);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Name = "mainPanel";
            // 
            // lbltitle
            // 
            this.lbltitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbltitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.lbltitle.Size = new System.Drawing.Size(700, 32);
            this.lbltitle.Text = "Select the mailboxes to export";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.Controls.Add(this.treePanel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.detailsPanel, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.tvwExchDomain);
            this.treePanel.Controls.Add(this.lblSectionTitle);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePanel.Name = "treePanel";
            // 
            // lblSectionTitle
            // 
            this.lblSectionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSectionTitle.Name = "lblSectionTitle";
            this.lblSectionTitle.Size = new System.Drawing.Size(380, 20);
            this.lblSectionTitle.Text = "Active Directory mailboxes";
            // 
            // tvwExchDomain
            // 
            this.tvwExchDomain.CheckBoxes = true;
            this.tvwExchDomain.ContextMenuStrip = this.contextMenu;
            this.tvwExchDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwExchDomain.ImageIndex = 0;
            this.tvwExchDomain.ImageList = this.imgExchDomanIcon;
            this.tvwExchDomain.Name = "tvwExchDomain";
            this.tvwExchDomain.SelectedImageIndex = 0;
            this.tvwExchDomain.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwExchDomain_AfterCheck);
            this.tvwExchDomain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwExchDomain_AfterSelect);
            this.tvwExchDomain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvwExchDomain_MouseClick);
            this.tvwExchDomain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwExchDomain_MouseDown);
            // 
            // imgExchDomanIcon
            // 
            this.imgExchDomanIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.AccessImage());
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.MenuExportPstImage());
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.DeniedImage());
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.MenuHomeImage());
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.PendingImage());
            this.imgExchDomanIcon.Images.Add(PrinoVex.ExportMigration.Properties.Resources.DomainIcon());
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCountToolStripMenu});
            this.contextMenu.Name = "contextMenu";
            // 
            // itemCountToolStripMenu
            // 
            this.itemCountToolStripMenu.Name = "itemCountToolStripMenu";
            this.itemCountToolStripMenu.Text = "Item Count";
            this.itemCountToolStripMenu.Click += new System.EventHandler(this.contextMenuForADTreeView_Click);
            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.detailsLayout);
            this.detailsPanel.Controls.Add(this.lblNote);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Name = "detailsPanel";
            // 
            // detailsLayout
            // 
            this.detailsLayout.AutoSize = true;
            this.detailsLayout.ColumnCount = 2;
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.detailsLayout.Controls.Add(this.lblConnDateTimeText, 0, 0);
            this.detailsLayout.Controls.Add(this.domainNameLabel, 1, 0);
            this.detailsLayout.Controls.Add(this.lblUserText, 0, 1);
            this.detailsLayout.Controls.Add(this.selectedDomainLabel, 1, 1);
            this.detailsLayout.Controls.Add(this.lblServerList, 0, 2);
            this.detailsLayout.Controls.Add(this.storeListLabel, 1, 2);
            this.detailsLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailsLayout.Name = "detailsLayout";
            this.detailsLayout.RowCount = 3;
            // 
            // lblConnDateTimeText
            // 
            this.lblConnDateTimeText.AutoSize = true;
            this.lblConnDateTimeText.Name = "lblConnDateTimeText";
            this.lblConnDateTimeText.Text = "Domain :";
            // 
            // domainNameLabel
            // 
            this.domainNameLabel.AutoSize = true;
            this.domainNameLabel.Name = "domainNameLabel";
            this.domainNameLabel.Text = "######";
            // 
            // lblUserText
            // 
            this.lblUserText.AutoSize = true;
            this.lblUserText.Name = "lblUserText";
            this.lblUserText.Text = "Selected Domain :";
            // 
            // selectedDomainLabel
            // 
            this.selectedDomainLabel.AutoSize = true;
            this.selectedDomainLabel.Name = "selectedDomainLabel";
            // 
            // lblServerList
            // 
            this.lblServerList.AutoSize = true;
            this.lblServerList.Name = "lblServerList";
            this.lblServerList.Text = "Exchange Servers :";
            // 
            // storeListLabel
            // 
            this.storeListLabel.AutoSize = true;
            this.storeListLabel.Name = "storeListLabel";
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(300, 40);
            this.lblNote.Text = "Note : Right click a mailbox to see its item count.";
            // 
            // adPanel
            // 
            this.adPanel.Controls.Add(this.btnBrowse);
            this.adPanel.Controls.Add(this.btnAddPst);
            this.adPanel.Controls.Add(this.btnCreateMsg);
            this.adPanel.Controls.Add(this.btn_Next);
            this.adPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.adPanel.Name = "adPanel";
            this.adPanel.Size = new System.Drawing.Size(700, 44);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(8, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 25);
            this.btnBrowse.Text = "AD Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnAddPst
            // 
            this.btnAddPst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddPst.Location = new System.Drawing.Point(451, 10);
            this.btnAddPst.Name = "btnAddPst";
            this.btnAddPst.Size = new System.Drawing.Size(75, 25);
            this.btnAddPst.Text = "< Previous";
            this.btnAddPst.Click += new System.EventHandler(this.btn_Previous_Click);
            // 
            // btnCreateMsg
            // 
            this.btnCreateMsg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCreateMsg.Location = new System.Drawing.Point(532, 10);
            this.btnCreateMsg.Name = "btnCreateMsg";
            this.btnCreateMsg.Size = new System.Drawing.Size(75, 25);
            this.btnCreateMsg.Text = "Close";
            this.btnCreateMsg.Click += new System.EventHandler(this.btnCreateMsg_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Next.Location = new System.Drawing.Point(613, 10);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(75, 25);
            this.btn_Next.Text = "Next >";
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // ExportToPstUsrCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.mainPanel);
            this.Name = "ExportToPstUsrCntrl";
            this.Size = new System.Drawing.Size(700, 420);
            this.Load += new System.EventHandler(this.ExportToPstUsrCntrl_Load);
            this.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            this.detailsLayout.ResumeLayout(false);
            this.detailsLayout.PerformLayout();
            this.adPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView tvwExchDomain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        internal System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        private System.Windows.Forms.ImageList imgExchDomanIcon;
        private System.Windows.Forms.Button btnAddPst;
        public System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Panel adPanel;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem itemCountToolStripMenu;
        internal System.Windows.Forms.TableLayoutPanel detailsLayout;
        internal System.Windows.Forms.Panel detailsPanel;
        private System.Windows.Forms.Label lbltitle;
        internal System.Windows.Forms.Label selectedDomainLabel;
        private System.Windows.Forms.Label lblUserText;
        internal System.Windows.Forms.Label storeListLabel;
        private System.Windows.Forms.Label lblServerList;
        internal System.Windows.Forms.Label domainNameLabel;
        private System.Windows.Forms.Label lblConnDateTimeText;
        internal System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.Label lblSectionTitle;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnCreateMsg;

    }
}
