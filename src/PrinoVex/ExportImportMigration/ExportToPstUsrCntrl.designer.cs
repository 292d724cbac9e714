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

    }
}
