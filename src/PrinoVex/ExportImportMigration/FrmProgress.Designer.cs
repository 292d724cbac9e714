namespace PrinoVex.ExportImportMigration
{
    partial class FrmProgress
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMailBoxName = new System.Windows.Forms.Label();
            this.lblValMailbox = new System.Windows.Forms.Label();
            this.lblFolderCnt = new System.Windows.Forms.Label();
            this.lblValFolderCnt = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMailBoxName
            // 
            this.lblMailBoxName.Location = new System.Drawing.Point(16, 16);
            this.lblMailBoxName.Name = "lblMailBoxName";
            this.lblMailBoxName.Size = new System.Drawing.Size(100, 18);
            this.lblMailBoxName.Text = "Mailbox :";
            // 
            // lblValMailbox
            // 
            this.lblValMailbox.Location = new System.Drawing.Point(120, 16);
            this.lblValMailbox.Name = "lblValMailbox";
            this.lblValMailbox.Size = new System.Drawing.Size(260, 18);
            // 
            // lblFolderCnt
            // 
            this.lblFolderCnt.Location = new System.Drawing.Point(16, 40);
            this.lblFolderCnt.Name = "lblFolderCnt";
            this.lblFolderCnt.Size = new System.Drawing.Size(100, 18);
            this.lblFolderCnt.Text = "Folders :";
            // 
            // lblValFolderCnt
            // 
            this.lblValFolderCnt.Location = new System.Drawing.Point(120, 40);
            this.lblValFolderCnt.Name = "lblValFolderCnt";
            this.lblValFolderCnt.Size = new System.Drawing.Size(260, 18);
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(16, 68);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(364, 20);
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 104);
            this.Controls.Add(this.lblMailBoxName);
            this.Controls.Add(this.lblValMailbox);
            this.Controls.Add(this.lblFolderCnt);
            this.Controls.Add(this.lblValFolderCnt);
            this.Controls.Add(this.pbStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmProgress_Load);
            this.ResumeLayout(false);
        }
    }
}
