namespace PrinoVex.ExportImportMigration
{
    partial class ExchangeDtlsForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpExchange = new System.Windows.Forms.GroupBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lbl = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.txtMailStore = new System.Windows.Forms.TextBox();
            this.lblUsrName = new System.Windows.Forms.Label();
            this.txtUsrName = new System.Windows.Forms.TextBox();
            this.lblSupprt = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblSysMailboxPath = new System.Windows.Forms.Label();
            this.txtSysMailboxPath = new System.Windows.Forms.TextBox();
            this.lblOU = new System.Windows.Forms.Label();
            this.txtOU = new System.Windows.Forms.TextBox();
            this.lblExchSrvr = new System.Windows.Forms.Label();
            this.txtExchSrvrName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInfoMsg = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpExchange.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpExchange
            // 
            this.grpExchange.Controls.Add(this.lblServerName);
            this.grpExchange.Controls.Add(this.txtServerName);
            this.grpExchange.Controls.Add(this.lbl);
            this.grpExchange.Controls.Add(this.txtDomain);
            this.grpExchange.Controls.Add(this.lbl3);
            this.grpExchange.Controls.Add(this.txtMailStore);
            this.grpExchange.Controls.Add(this.lblUsrName);
            this.grpExchange.Controls.Add(this.txtUsrName);
            this.grpExchange.Controls.Add(this.lblSupprt);
            this.grpExchange.Controls.Add(this.txtPassword);
            this.grpExchange.Controls.Add(this.lblSysMailboxPath);
            this.grpExchange.Controls.Add(this.txtSysMailboxPath);
            this.grpExchange.Controls.Add(this.lblOU);
            this.grpExchange.Controls.Add(this.txtOU);
            this.grpExchange.Controls.Add(this.lblExchSrvr);
            this.grpExchange.Controls.Add(this.txtExchSrvrName);
            this.grpExchange.Location = new System.Drawing.Point(12, 12);
            this.grpExchange.Name = "grpExchange";
            this.grpExchange.Size = new System.Drawing.Size(396, 256);
            this.grpExchange.Text = "Exchange Server Details";
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(12, 27);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(120, 18);
            this.lblServerName.Text = "Server Name :";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(140, 24);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(240, 20);
            this.txtServerName.TabIndex = 0;
            this.txtServerName.MouseHover += new System.EventHandler(this.txtServerName_MouseHover);
            this.txtServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtServerName_KeyDown);
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(12, 55);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(120, 18);
            this.lbl.Text = "Domain Name :";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(140, 52);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(240, 20);
            this.txtDomain.TabIndex = 1;
            this.txtDomain.MouseHover += new System.EventHandler(this.txtDomain_MouseHover);
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(12, 83);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(120, 18);
            this.lbl3.Text = "Mail Store :";
            // 
            // txtMailStore
            // 
            this.txtMailStore.Location = new System.Drawing.Point(140, 80);
            this.txtMailStore.Name = "txtMailStore";
            this.txtMailStore.Size = new System.Drawing.Size(240, 20);
            this.txtMailStore.TabIndex = 2;
            this.txtMailStore.MouseHover += new System.EventHandler(this.txtMailStore_MouseHover);
            // 
            // lblUsrName
            // 
            this.lblUsrName.Location = new System.Drawing.Point(12, 111);
            this.lblUsrName.Name = "lblUsrName";
            this.lblUsrName.Size = new System.Drawing.Size(120, 18);
            this.lblUsrName.Text = "User Name :";
            // 
            // txtUsrName
            // 
            this.txtUsrName.Location = new System.Drawing.Point(140, 108);
            this.txtUsrName.Name = "txtUsrName";
            this.txtUsrName.Size = new System.Drawing.Size(240, 20);
            this.txtUsrName.TabIndex = 3;
            this.txtUsrName.MouseHover += new System.EventHandler(this.txtUsrName_MouseHover);
            // 
            // lblSupprt
            // 
            this.lblSupprt.Location = new System.Drawing.Point(12, 139);
            this.lblSupprt.Name = "lblSupprt";
            this.lblSupprt.Size = new System.Drawing.Size(120, 18);
            this.lblSupprt.Text = "Password :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(140, 136);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(240, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.MouseHover += new System.EventHandler(this.txtPassword_MouseHover);
            // 
            // lblSysMailboxPath
            // 
            this.lblSysMailboxPath.Location = new System.Drawing.Point(12, 167);
            this.lblSysMailboxPath.Name = "lblSysMailboxPath";
            this.lblSysMailboxPath.Size = new System.Drawing.Size(120, 18);
            this.lblSysMailboxPath.Text = "Users Folder :";
            // 
            // txtSysMailboxPath
            // 
            this.txtSysMailboxPath.Location = new System.Drawing.Point(140, 164);
            this.txtSysMailboxPath.Name = "txtSysMailboxPath";
            this.txtSysMailboxPath.Size = new System.Drawing.Size(240, 20);
            this.txtSysMailboxPath.TabIndex = 5;
            this.txtSysMailboxPath.MouseHover += new System.EventHandler(this.txtSysMailboxPath_MouseHover_1);
            // 
            // lblOU
            // 
            this.lblOU.Location = new System.Drawing.Point(12, 195);
            this.lblOU.Name = "lblOU";
            this.lblOU.Size = new System.Drawing.Size(120, 18);
            this.lblOU.Text = "OU Path :";
            // 
            // txtOU
            // 
            this.txtOU.Location = new System.Drawing.Point(140, 192);
            this.txtOU.Name = "txtOU";
            this.txtOU.Size = new System.Drawing.Size(240, 20);
            this.txtOU.TabIndex = 6;
            this.txtOU.MouseHover += new System.EventHandler(this.txtOU_MouseHover);
            // 
            // lblExchSrvr
            // 
            this.lblExchSrvr.Location = new System.Drawing.Point(12, 223);
            this.lblExchSrvr.Name = "lblExchSrvr";
            this.lblExchSrvr.Size = new System.Drawing.Size(120, 18);
            this.lblExchSrvr.Text = "Exchange Server :";
            // 
            // txtExchSrvrName
            // 
            this.txtExchSrvrName.Location = new System.Drawing.Point(140, 220);
            this.txtExchSrvrName.Name = "txtExchSrvrName";
            this.txtExchSrvrName.Size = new System.Drawing.Size(240, 20);
            this.txtExchSrvrName.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblInfoMsg);
            this.panel1.Location = new System.Drawing.Point(12, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(396, 48);
            // 
            // lblInfoMsg
            // 
            this.lblInfoMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoMsg.Name = "lblInfoMsg";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(252, 334);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(333, 334);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExchangeDtlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 372);
            this.Controls.Add(this.grpExchange);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeDtlsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ExchangeDtlsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExchangeDtlsForm_FormClosing);
            this.grpExchange.ResumeLayout(false);
            this.grpExchange.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
