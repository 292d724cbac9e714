namespace PrinoVex.ExportImportMigration
{
    partial class MainForm
    {
        private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuActions = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToPSTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productActivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.activateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.navigationToolStrip = new System.Windows.Forms.ToolStrip();
            this.welcomeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToPstButton = new System.Windows.Forms.ToolStripButton();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.welcomePage = new PrinoVex.UIFramework.WelCome();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.pnlToolbar.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.navigationToolStrip.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActions,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuActions
            // 
            this.mnuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToPSTToolStripMenuItem,
            this.buyToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.mnuActions.Name = "mnuActions";
            this.mnuActions.Text = "&Actions";
            // 
            // exportToPSTToolStripMenuItem
            // 
            this.exportToPSTToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuExportPstImage();
            this.exportToPSTToolStripMenuItem.Name = "exportToPSTToolStripMenuItem";
            this.exportToPSTToolStripMenuItem.Text = "&Export to PST";
            this.exportToPSTToolStripMenuItem.Click += new System.EventHandler(this.tbarExportToPst_Click);
            // 
            // buyToolStripMenuItem
            // 
            this.buyToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuActivateImage();
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            this.buyToolStripMenuItem.Text = "&Buy / Activate";
            this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuExitImage();
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewHelpToolStripMenuItem,
            this.viewLogToolStripMenuItem,
            this.productActivateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // viewHelpToolStripMenuItem
            // 
            this.viewHelpToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuHelpContentImage();
            this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
            this.viewHelpToolStripMenuItem.Text = "View &Help";
            this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
            // 
            // viewLogToolStripMenuItem
            // 
            this.viewLogToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuViewReportImage();
            this.viewLogToolStripMenuItem.Name = "viewLogToolStripMenuItem";
            this.viewLogToolStripMenuItem.Text = "View &Log";
            this.viewLogToolStripMenuItem.Click += new System.EventHandler(this.viewLogToolStripMenuItem_Click);
            // 
            // productActivateToolStripMenuItem
            // 
            this.productActivateToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuActivateImage();
            this.productActivateToolStripMenuItem.Name = "productActivateToolStripMenuItem";
            this.productActivateToolStripMenuItem.Text = "&Activate Product";
            this.productActivateToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = PrinoVex.ExportMigration.Properties.Resources.MenuAboutImage();
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "A&bout";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // picHeader
            // 
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Image = PrinoVex.ExportMigration.Properties.Resources.HeaderExchangeExportImage();
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(800, 60);
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHeader.TabStop = false;
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.Controls.Add(this.navigationToolStrip);
            this.pnlToolbar.Controls.Add(this.mainToolStrip);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.Size = new System.Drawing.Size(800, 50);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpButton,
            this.toolStripSeparator1,
            this.activateButton,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4,
            this.toolStripSeparator4,
            this.toolStripButton5});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(800, 25);
            // 
            // helpButton
            // 
            this.helpButton.Image = PrinoVex.ExportMigration.Properties.Resources.HelpImage();
            this.helpButton.Name = "helpButton";
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.localFilesTBButton_Click);
            // 
            // activateButton
            // 
            this.activateButton.Image = PrinoVex.ExportMigration.Properties.Resources.AccessImage();
            this.activateButton.Name = "activateButton";
            this.activateButton.Text = "Activate";
            this.activateButton.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = PrinoVex.ExportMigration.Properties.Resources.AboutsImage();
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "About";
            this.toolStripButton3.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = PrinoVex.ExportMigration.Properties.Resources.MenuSupportOnlineImage();
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "Chat Me Now";
            this.toolStripButton4.Click += new System.EventHandler(this.tbarChat_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = PrinoVex.ExportMigration.Properties.Resources.ExitImage();
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Exit";
            this.toolStripButton5.Click += new System.EventHandler(this.ExitTBButton_Click);
            // 
            // navigationToolStrip
            // 
            this.navigationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.welcomeButton,
            this.toolStripSeparator5,
            this.exportToPstButton});
            this.navigationToolStrip.Name = "navigationToolStrip";
            this.navigationToolStrip.Size = new System.Drawing.Size(800, 25);
            // 
            // welcomeButton
            // 
            this.welcomeButton.Image = PrinoVex.ExportMigration.Properties.Resources.MenuHomeImage();
            this.welcomeButton.Name = "welcomeButton";
            this.welcomeButton.Text = "Welcome";
            this.welcomeButton.Click += new System.EventHandler(this.tbarWelcome_Click);
            // 
            // exportToPstButton
            // 
            this.exportToPstButton.Image = PrinoVex.ExportMigration.Properties.Resources.MenuExportPstImage();
            this.exportToPstButton.Name = "exportToPstButton";
            this.exportToPstButton.Text = "Export to PST";
            this.exportToPstButton.Click += new System.EventHandler(this.tbarExportToPst_Click);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.welcomePage);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.TabIndex = 1;
            // 
            // welcomePage
            // 
            this.welcomePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomePage.Name = "welcomePage";
            this.welcomePage.LinkCommand += new PrinoVex.UIFramework.LinkEventHandler(this.welcomePage_LinkCommand);
            this.welcomePage.LinkHelpCommand += new PrinoVex.UIFramework.LinkEventHandler(this.welcomePage_LinkHelpCommand);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 660);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.pnlToolbar);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.menuStrip1);
            this.Icon = PrinoVex.ExportMigration.Properties.Resources.DomainIcon();
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.pnlToolbar.ResumeLayout(false);
            this.pnlToolbar.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.navigationToolStrip.ResumeLayout(false);
            this.navigationToolStrip.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
