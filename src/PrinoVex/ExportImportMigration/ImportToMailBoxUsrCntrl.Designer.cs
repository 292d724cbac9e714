namespace PrinoVex.ExportImportMigration
{
    partial class ImportToMailBoxUsrCntrl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.dgViewForPSTColl = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddPST = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbGenDupRep = new System.Windows.Forms.CheckBox();
            this.lnklblBack = new System.Windows.Forms.LinkLabel();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btn_Import = new System.Windows.Forms.Button();
            this.btn_Previous = new System.Windows.Forms.Button();
            this.btnCreateUser = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewForPSTColl)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.label1.Size = new System.Drawing.Size(700, 32);
            this.label1.Text = "Add the MS Outlook PST files to import and enter the mailbox name for each of them.";
            // 
            // dgViewForPSTColl
            // 
            this.dgViewForPSTColl.AllowUserToAddRows = false;
            this.dgViewForPSTColl.AllowUserToDeleteRows = false;
            this.dgViewForPSTColl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgViewForPSTColl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgViewForPSTColl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgViewForPSTColl.Name = "dgViewForPSTColl";
            this.dgViewForPSTColl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgViewForPSTColl.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgViewForPSTColl_CellContentClick);
            this.dgViewForPSTColl.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgViewForPSTColl_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 65F;
            this.Column1.HeaderText = "PST File";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 35F;
            this.Column2.HeaderText = "Mailbox Name";
            this.Column2.Name = "Column2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddPST);
            this.panel1.Controls.Add(this.btnAddFolder);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.cbGenDupRep);
            this.panel1.Controls.Add(this.lnklblBack);
            this.panel1.Controls.Add(this.btnPreview);
            this.panel1.Controls.Add(this.btn_Import);
            this.panel1.Controls.Add(this.btn_Previous);
            this.panel1.Controls.Add(this.btnCreateUser);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 76);
            // 
            // btnAddPST
            // 
            this.btnAddPST.Location = new System.Drawing.Point(8, 8);
            this.btnAddPST.Name = "btnAddPST";
            this.btnAddPST.Size = new System.Drawing.Size(90, 25);
            this.btnAddPST.Text = "Add PST";
            this.btnAddPST.Click += new System.EventHandler(this.btnAddPST_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(104, 8);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(90, 25);
            this.btnAddFolder.Text = "Add Folder";
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(200, 8);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(90, 25);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(296, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(90, 25);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbGenDupRep
            // 
            this.cbGenDupRep.Location = new System.Drawing.Point(400, 10);
            this.cbGenDupRep.Name = "cbGenDupRep";
            this.cbGenDupRep.Size = new System.Drawing.Size(200, 22);
            this.cbGenDupRep.Text = "Generate duplicate report";
            // 
            // lnklblBack
            // 
            this.lnklblBack.Location = new System.Drawing.Point(8, 48);
            this.lnklblBack.Name = "lnklblBack";
            this.lnklblBack.Size = new System.Drawing.Size(60, 18);
            this.lnklblBack.TabStop = true;
            this.lnklblBack.Text = "Back";
            this.lnklblBack.Click += new System.EventHandler(this.lnklblBack_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Text = "Preview";
            this.btnPreview.Visible = false;
            // 
            // btn_Import
            // 
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.Text = "Import";
            this.btn_Import.Visible = false;
            // 
            // btn_Previous
            // 
            this.btn_Previous.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Previous.Location = new System.Drawing.Point(409, 44);
            this.btn_Previous.Name = "btn_Previous";
            this.btn_Previous.Size = new System.Drawing.Size(90, 25);
            this.btn_Previous.Text = "< Previous";
            this.btn_Previous.Click += new System.EventHandler(this.btn_Previous_Click);
            // 
            // btnCreateUser
            // 
            this.btnCreateUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCreateUser.Location = new System.Drawing.Point(505, 44);
            this.btnCreateUser.Name = "btnCreateUser";
            this.btnCreateUser.Size = new System.Drawing.Size(90, 25);
            this.btnCreateUser.Text = "Create Users";
            this.btnCreateUser.Click += new System.EventHandler(this.btnCreateUser_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImport.Location = new System.Drawing.Point(601, 44);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(90, 25);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // ImportToMailBoxUsrCntrl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgViewForPSTColl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "ImportToMailBoxUsrCntrl";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Size = new System.Drawing.Size(700, 420);
            this.Load += new System.EventHandler(this.ImportToMailBoxUsrCntrl_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImportToMailBoxUsrCntrl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImportToMailBoxUsrCntrl_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewForPSTColl)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
