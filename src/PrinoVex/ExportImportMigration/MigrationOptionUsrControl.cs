/*
 * Lets the user choose a migration direction inside MainForm. Two radio buttons choose between
 * exporting to PST and importing PST files, and checking one rewrites lblDesc with that option's
 * description. Next disables four MainForm controls, clears MainForm.contentPanel and docks a new
 * import or export control there, passing on the demo flag. Close shuts MainForm itself. Only the
 * two-argument constructor sets objMainForm, which both button handlers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;


namespace PrinoVex.ExportImportMigration
{
    /// <summary> 
    /// Summary description for MigrationOptionUsrControl.
    /// </summary>
    public partial class MigrationOptionUsrControl : System.Windows.Forms.UserControl
    {
        #region **Controls**

        /// <summary>
        /// InitializeComponent in the designer partial creates these controls. It wires lblTitle,
        /// both radio buttons and both buttons to the handlers below; neither radio button starts
        /// checked.
        /// </summary>
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlMainTitle;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.RadioButton rbtnImport;
        private System.Windows.Forms.RadioButton rbtnExportToPst;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        #endregion **Controls**

        #region **Variables**

        /// <summary>
        /// Crates reference object of mainform
        /// </summary>
        private MainForm objMainForm;

        /// <summary>
        /// A static logger shared by every instance, so each message names its method.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("ExportToPst class");

        /// <summary>
        /// This control never reads the flag itself; Next hands it unchanged to whichever control
        /// it creates.
        /// </summary>
        private bool m_bDemo = false;

        #endregion

        #region **Constructor**

        /// <summary>
        /// With this constructor objMainForm stays null and m_bDemo stays false.
        /// </summary>
        public MigrationOptionUsrControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public MigrationOptionUsrControl(MainForm p_objMainForm, bool p_bIsDemoVersion)
        {
            InitializeComponent();

            // This host form supplies the contentPanel and the items that Next and Close act on.
            objMainForm = p_objMainForm;

            m_bDemo = p_bIsDemoVersion;
        }
        #endregion**Constructor**

        #region Menu Events

        #region Button Events

        /// <summary>
        /// Next Button Click Event Used to user selected provider and move control to appropriate 
        /// User Control.
        /// </summary>
        ///<param>
        ///No Input Parameter
        ///</param>
        ///<returns>
        ///No Return Value
        ///</returns>
        ///<exceptions>
        ///No Exceptions
        /// </exceptions>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Any exception, such as one from a null objMainForm, is logged and not rethrown, so
            // the wizard simply stays where it is.
            try
            {
                // These four are disabled before the radio buttons are checked, so they stay
                // disabled even when neither option is checked and nothing new is shown.
                objMainForm.welcomeButton.Enabled = false;
                objMainForm.exportToPstButton.Enabled = false;
                objMainForm.viewLogToolStripMenuItem.Enabled = false;
                objMainForm.productActivateToolStripMenuItem.Enabled = false;

                if (rbtnImport.Checked)
                {
                    // Emptying the panel first leaves the new control as the only child of
                    // contentPanel.
                    objMainForm.contentPanel.Controls.Clear();

                    // The import control is kept only in this local variable. The export control
                    // below is stored in MainForm.m_ExprttopstUC, where other code can reach it.
                    ImportToMailBoxUsrCntrl ImportMailBox_UC = new ImportToMailBoxUsrCntrl(objMainForm, m_bDemo);

                    // Fill makes the new control take up the whole panel.
                    ImportMailBox_UC.Dock = DockStyle.Fill;

                    objMainForm.contentPanel.Controls.Add(ImportMailBox_UC);
                }
                else if (rbtnExportToPst.Checked)
                {
                    objMainForm.contentPanel.Controls.Clear();

                    objMainForm.m_ExprttopstUC = new ExportToPstUsrCntrl(objMainForm, m_bDemo);

                    objMainForm.m_ExprttopstUC.Dock = DockStyle.Fill;

                    objMainForm.contentPanel.Controls.Add(objMainForm.m_ExprttopstUC);
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace as two separate lines.
                m_objLogFile.Error("MigrationOptionUsrControl Class btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        #endregion Button Events

        #region RadioButton Events

        /// <summary>
        /// rbtnExportToPst Check Change Event Used to set the description for the 
        /// ExportToPst option.
        /// </summary>
        ///<param>
        ///No Input Parameter
        ///</param>
        ///<returns>
        ///No Return Value
        ///</returns>
        ///<exceptions>
        ///No Exceptions
        /// </exceptions>
        private void rbtnExportToPst_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckedChanged also fires when the button becomes unchecked. Only the checking
                // side sets the text, because the other radio button's handler covers the switch.
                if (rbtnExportToPst.Checked == true)
                {

                    lblDesc.Text = " Export to PST :\n\n" + 
                                      "                      This option allow to convert each Exchange Server mailbox(s) into the "+
                                      "Microsoft Outlook PST file(s).\n\n" +                                      
                                      "                      It supports the following MS Outlook version(s) : \n\n"+
                                      "                      - Microsoft Outlook 2000\n"+ 
                                      "                      - Microsoft Outlook 2002\n"+
                                      "                      - Microsoft Outlook 2003\n"+ 
                                      "                      - Microsoft Outlook 2007\n" +
                                      "                      - Microsoft Outlook 2010 (32 bit)\n";

                    // Focusing Next lets Enter or Space move on right after a choice.
                    btnNext.Focus();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MigrationOptionUsrControl Class rbtnExportToPst_CheckedChanged() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// rbtnImport Check Change Event Used to set the description for the ImportToMailBox option.
        /// </summary>
        ///<param>
        ///No Input Parameter
        ///</param>
        ///<returns>
        ///No Return Value
        ///</returns>
        ///<exceptions>
        ///No Exceptions
        /// </exceptions>
        private void rbtnImport_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unlike the export handler, this one has no try/catch, so an exception here reaches
            // the WinForms event loop.
            if (rbtnImport.Checked == true)
            {
                lblDesc.Text = " Import to Exchange server :\n\n" + 
                                      "                      This option converts one or more Microsoft Outlook PST file(s) into an Exchange Server mailbox(s).\n\n" +                                      
                                      "                      It supports the following MS Outlook version(s) : \n\n" +
                                      "                      - Microsoft Outlook 2000\n" +
                                      "                      - Microsoft Outlook 2002\n" +
                                      "                      - Microsoft Outlook 2003\n" +
                                      "                      - Microsoft Outlook 2007\n" +
                                      "                      - Microsoft Outlook 2010 (32 bit)\n";

                btnNext.Focus();
            }
        }
        #endregion RadioButton Events

        #endregion Menu Events

        #region PictureBox Events

        /// <summary>
        /// lblHead Click Event Used to Check ExportToPst option
        /// </summary>
        ///<param>
        ///No Input Parameter
        ///</param>
        ///<returns>
        ///No Return Value
        ///</returns>
        ///<exceptions>
        ///No Exceptions
        /// </exceptions>
        private void lblHead_Click(object sender, System.EventArgs e)
        {
            // The designer wires this to lblTitle.Click. Checking the export option fires
            // rbtnExportToPst_CheckedChanged when it was not already checked, which fills lblDesc.
            btnNext.Focus();	    
            rbtnExportToPst.Checked = true;
        }

        /// <summary>
        /// This closes the host form, not just this control. It is not wrapped in try/catch and
        /// needs objMainForm from the two-argument constructor.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            objMainForm.Close();
        }
        #endregion PictureBox Events
    }
}
