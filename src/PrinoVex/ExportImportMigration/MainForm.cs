using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Mail;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.UIFramework;
using AppInfo;

namespace PrinoVex.ExportImportMigration
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class MainForm : Form
	{
		#region attributes

		/// <summary>
		/// IContainer member
		/// </summary>
		private IContainer components;

		/// <summary>
		/// PictureBox to display Header
		/// </summary>
		public PictureBox picHeader;

		/// <summary>
		/// TableLayoutPanel 
		/// </summary>
		public TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// MenuStrip to display menustrip
		/// </summary>
		public MenuStrip menuStrip1;

		/// <summary>
		/// ToolStripMenuItem menuActions to load toolbar menus
		/// </summary>
		public ToolStripMenuItem mnuActions;

		/// <summary>
		/// ExportToPST ToolStripMenuItem to add to mnuActions
		/// </summary>
		private ToolStripMenuItem exportToPSTToolStripMenuItem;

		/// <summary>
		/// buyToolStripMenuItem ToolStripMenuItem to add to mnuActions
		/// </summary>
		private ToolStripMenuItem buyToolStripMenuItem;

		/// <summary>
		/// helpToolStripMenuItem ToolStripMenuItem to add to mnuActions
		/// </summary>
		private ToolStripMenuItem helpToolStripMenuItem;

		/// <summary>
		/// exitToolStripMenuItem ToolStripMenuItem to add to mnuActions
		/// </summary>
		private ToolStripMenuItem exitToolStripMenuItem;

		/// <summary>
		/// viewLogToolStripMenuItem ToolStripMenuItem to add to helpToolStripMenuItem
		/// </summary>
		public ToolStripMenuItem viewLogToolStripMenuItem;

		/// <summary>
		/// productActivateToolStripMenuItem ToolStripMenuItem to add to helpToolStripMenuItem
		/// </summary>
		public ToolStripMenuItem productActivateToolStripMenuItem;

		/// <summary>
		/// Panel control
		/// </summary>
		private Panel  pnlToolbar;

		/// <summary>
		/// ToolStrip control
		/// </summary>
		private ToolStrip mainToolStrip;

		/// <summary>
		/// ToolStripButton member
		/// </summary>
		internal ToolStripButton helpButton;

		/// <summary>
		/// ToolStripSeparator 
		/// </summary>
		private ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// ToolStripButton member
		/// </summary>
		internal ToolStripButton activateButton;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator2;

		/// <summary>
		/// ToolStripButton 
		/// </summary>
		private ToolStripButton toolStripButton3;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator3;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		private ToolStripButton toolStripButton4;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator4;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		private ToolStripButton toolStripButton5;

		/// <summary>
		/// TableLayoutPanel member
		/// </summary>
		private TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// TableLayoutPanel member
		/// </summary>
		private TableLayoutPanel tableLayoutPanel3;

		/// <summary>
		/// ToolStrip member
		/// </summary>
		private ToolStrip navigationToolStrip;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		internal ToolStripButton welcomeButton;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator5;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		internal ToolStripButton exportToPstButton;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator6;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		private ToolStripButton toolStripButton6;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator7;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		private ToolStripButton toolStripButton7;

		/// <summary>
		/// ToolStripSeparator
		/// </summary>
		private ToolStripSeparator toolStripSeparator8;

		/// <summary>
		/// ToolStripButton
		/// </summary>
		private ToolStripButton toolStripButton8;

		/// <summary>
		/// Welcome member
		/// </summary>
		private WelCome welcomePage;

		/// <summary>
		/// Panel member
		/// </summary>
		internal Panel contentPanel;

		/// <summary>
		/// ToolStripSeparator member
		/// </summary>
		private ToolStripSeparator toolStripSeparator9;

		/// <summary>
		/// bool member to check if it is limited version
		/// </summary>
		private bool isLimitedVersion;

		/// <summary>
		/// int member to check demo version 
		/// </summary>
		public int m_flagDateFilter;

		/// <summary>
		/// int member 
		/// </summary>
		public int m_flagExprttoPst;

		/// <summary>
		/// user control of ExportToPST usercontrol
		/// </summary>
		public ExportToPstUsrCntrl m_ExprttopstUC;

		/// <summary>
		/// user control of DateFilter usercontrol
		/// </summary>
		public UsrCntl_DateFilter m_DatefilterUC;

		/// <summary>
		///  user control of MigrationOptionUsrControl design
		/// </summary>
		public MigrationOptionUsrControl m_objMigrationCntrl;

		/// <summary>
		/// Flag - to work close method independantly
		/// </summary>
		public int m_flg_Close;

		#endregion attributes

		#region " Constructor(s)/Destructor "

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Display Splash screen of PrinoVex
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		void ShowSplash()
		{
			// The splash shows for a fixed two seconds on the UI thread before the main window is
			// built, so startup always waits this long; it is painted before the wait.
			PrinoVexSplash splash1 = new PrinoVexSplash();
			splash1.Show();
			splash1.Opacity = 1;
			Application.DoEvents();
			Thread.Sleep(2000);
			splash1.Close();
		}

        /// <summary>
		/// create Transparent background/colour for particular form
		/// </summary>
		protected override CreateParams CreateParams
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				// The first flag composites the window and its children, which cuts flicker when
				// pages are swapped in the content panel.
				createParams.ExStyle |= 0x02000000;
				// The second flag makes the window layered, which allows the transparent
				// background.
				createParams.ExStyle |= 0x00080000;
				return createParams;
			}
		}

		/// <summary>
		/// constructor of frmMain
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public MainForm()
		{
			ShowSplash();
			InitializeComponent();
			// The edition is decided once here; isLimitedVersion is later handed to every export
			// page, so the pages follow this check and not a later activation.
			if(PrinoVex.Gadgets.Util.IsFullVersion()) 
			{
				isLimitedVersion = false;
				// Activation is only offered in the demo edition.
				productActivateToolStripMenuItem.Enabled= false;
			}
			else
			{
				isLimitedVersion = true;
				productActivateToolStripMenuItem.Enabled= true;
			}
			// The welcome page is shown first, so its own button starts disabled.
			welcomeButton.Enabled = false;  

		} 
 
		#endregion " Constructor(s)/Destructor "

		#region " Event Handlers "

		/// <summary>
		/// Form load event to load gui elements
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void FrmMain_Load(object sender, EventArgs e)
		{	
			// The title bar shows the edition chosen in the constructor.
			if (isLimitedVersion) 
			{
                this.Text = AppConstants.AppName + " " + AppConstants.Version + " - Demo Version";
			}
			else
			{
                this.Text = AppConstants.AppName + " " +  AppConstants.Version + " - Full Version";
			}
		}

		/// <summary>
		/// Exit button click event to close the form
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// form close event 
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unless m_flg_Close is set, every close asks the user first; a non-zero flag lets
			// other code close the form without the prompt.
			if(m_flg_Close == 0 && PrinoVex.Gadgets.Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Are you sure, you want to close this application ?", Gadgets.Choice.YESNO, Gadgets.IconType.QUESTION)==DialogResult.No)
			{
				e.Cancel =true;
			}
		}

		/// <summary>
		/// about button click event to display about window
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PrinoVex.Gadgets.Util.ShowAboutUs(AppConstants.AppName, AppConstants.Version, "http://www.vendor.example");
		}

		/// <summary>
		/// Activate button click event to activate the product
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void buyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The edition is checked again here so that a product activated since startup only has
			// its activate item disabled.
			if(PrinoVex.Gadgets.Util.IsFullVersion())
			{
				productActivateToolStripMenuItem.Enabled = false; 
			}
			else
			{
				PrinoVex.Gadgets.Util.ActivateProduct(AppConstants.AppName);
			}
		}
		/// <summary>
		/// log menu button click event to view existing log file
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void viewLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The log window is modal, so the main form waits until it is closed.
			FrmLog frmLog = new FrmLog();
			frmLog.ShowDialog();
			frmLog.Dispose();
		}
		
		/// <summary>
		/// Welcome page display toolbar button click event
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void tbarWelcome_Click(object sender, EventArgs e)
		{
			// The two navigation buttons are always toggled so that the page being shown cannot be
			// chosen again.
			this.welcomeButton.Enabled = false;  
			this.exportToPstButton.Enabled = true; 

			// Clearing first keeps exactly one page in the content panel.
			this.contentPanel.Controls.Clear();

			welcomePage.Dock=DockStyle.Fill;
			this.contentPanel.Controls.Add(welcomePage);

		}

		/// <summary>
		/// ExportToPST toolbar button click event to load ExportToPST page
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void tbarExportToPst_Click(object sender, EventArgs e)
		{
			welcomeButton.Enabled = true; 
			exportToPstButton.Enabled = false;

			contentPanel.Controls.Clear();

			// A new export page is made on every visit, so earlier input is dropped;
			// m_ExprttopstUC always points to the latest one, and the one before is disposed.
			if (m_ExprttopstUC != null)
				m_ExprttopstUC.Dispose();
			m_ExprttopstUC = new ExportToPstUsrCntrl(this, isLimitedVersion);
			m_ExprttopstUC.Dock = DockStyle.Fill;
			contentPanel.Controls.Add(m_ExprttopstUC);
		}

		/// <summary>
		/// Chat Me Now toolbar button click event to display chat window
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void tbarChat_Click(object sender, EventArgs e)
		{
			Process.Start("IExplore.exe", "http://messenger.providesupport.com/messenger/ACCOUNT_ID.html");
		}

		/// <summary>
		/// Help toolbar button click event to load help document
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void localFilesTBButton_Click(object sender, EventArgs e)
		{
			ViewHelpFile();
		}

		/// <summary>
		/// Close toolbar button click event to close form
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void ExitTBButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// LinkCommand event of welcome page
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void welcomePage_LinkCommand(object sender, LinkEventArgs e)
		{
			// The same as the export toolbar button, so the welcome link and the toolbar leave the
			// form in the same state.
			welcomeButton.Enabled = true;
			exportToPstButton.Enabled = false;

			contentPanel.Controls.Clear();

			if (m_ExprttopstUC != null)
				m_ExprttopstUC.Dispose();
			m_ExprttopstUC = new ExportToPstUsrCntrl(this, isLimitedVersion);
			m_ExprttopstUC.Dock = DockStyle.Fill;
			contentPanel.Controls.Add(m_ExprttopstUC);
		}

		/// <summary>
		/// LinkHelpCommand event of welcome page
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void welcomePage_LinkHelpCommand(object sender, LinkEventArgs e)
		{
			this.ViewHelpFile();
		}

		/// <summary>
		/// Help menu button click event to load help document
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.ViewHelpFile();
			
		}

		#endregion " Event Handlers "

		#region " Methods "


		/// <summary>
		/// function to view help file
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		void ViewHelpFile()
		{
			try
			{
				System.Diagnostics.Process exportHelp=new Process();
				// The manual is opened through its file association from the application folder;
				// if it is missing or nothing can open it, the error is ignored and nothing
				// happens.
				exportHelp.StartInfo.FileName=Application.StartupPath + @"\ExchangeExportHelpManual.pdf";
				// Mono's shell execute does not hand a document to the desktop's opener, xdg-open.
				if (Environment.OSVersion.Platform == PlatformID.Unix)
				{
					exportHelp.StartInfo.Arguments = "\"" + System.IO.Path.Combine(Application.StartupPath, "ExchangeExportHelpManual.pdf") + "\"";
					exportHelp.StartInfo.FileName = "xdg-open";
				}
				exportHelp.Start();
				exportHelp.Dispose();
			}
			catch(Exception)
			{
			}
		}

		#endregion " Methods "
	}
}
