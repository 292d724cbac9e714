namespace PrinoVex.ExportImportMigration
{
    partial class CreateUserStatusForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgviewCreateUser = new System.Windows.Forms.DataGridView();
            this.colAccountType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgviewCreateUser)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgviewCreateUser
            // 
            this.dgviewCreateUser.AllowUserToAddRows = false;
            this.dgviewCreateUser.AllowUserToDeleteRows = false;
            this.dgviewCreateUser.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgviewCreateUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAccountType,
            this.colStatus});
            this.dgviewCreateUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgviewCreateUser.Name = "dgviewCreateUser";
            this.dgviewCreateUser.ReadOnly = true;
            this.dgviewCreateUser.RowHeadersVisible = false;
            // 
            // colAccountType
            // 
            this.colAccountType.HeaderText = "Mailbox";
            this.colAccountType.Name = "colAccountType";
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Creating the mailbox users ...";
            // 
            // CreateUserStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Controls.Add(this.dgviewCreateUser);
            this.Controls.Add(this.statusStrip1);
            this.Name = "CreateUserStatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CreateUserStatusForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgviewCreateUser)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
