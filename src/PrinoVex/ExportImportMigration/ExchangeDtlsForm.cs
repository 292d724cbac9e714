using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using log4net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PrinoVex.Gadgets;
using AppInfo;
using ExchangeValidation;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Summary description for ExchangeDtlsForm.
    /// </summary>
    public partial class ExchangeDtlsForm : System.Windows.Forms.Form
    {        
        private System.ComponentModel.IContainer components; //Declare component container.
        #region "Declaration"
        private System.Windows.Forms.GroupBox grpExchange;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.TextBox txtMailStore;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblInfoMsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSupprt;
        private System.Windows.Forms.Label lblUsrName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsrName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtSysMailboxPath;
        private System.Windows.Forms.Label lblSysMailboxPath;
        private System.Windows.Forms.TextBox txtOU;
        private System.Windows.Forms.Label lblOU;
        private System.Windows.Forms.TextBox txtExchSrvrName;
        private System.Windows.Forms.Label lblExchSrvr;
        public string m_strServerName = null;
        public string m_strDomainName = null;
        public string m_strExchServerName = null;
        public string m_strMailStoreName = null;
        public string m_strSysMailboxPath = null;
        public string m_strHomeMDBPath = null;
        public string m_strHomeMTAPath = null;
        public string m_strExchHomeServerName = null;
        public bool m_bFormClose = false;
        public bool m_bIsSuccessfull = false;
        public string m_strUserName = null;
        public string m_strPwd = null;
        public string m_strOUPath = null;
        SerializationImport m_objSavedDetails;
        string m_strSerializationFileName = @" PrinoVexImportSerialization.txt ";
        string strServerName = null;
        public static ILog m_objLogFile = LogManager.GetLogger("ExchangeDtlsForm class");
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            } //IF Cond: disposing if completed...
            base.Dispose(disposing);
        }//Dispose...

        #region Constructor
        /// <summary>
        /// Constructor of the class - Initializes all the internal variables...
        /// </summary>
        public ExchangeDtlsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Reads log4net settings from the application config each time a form is built, so
            // logging works even when this form is the first place it is used.
            log4net.Config.XmlConfigurator.Configure();
            m_objLogFile.Debug("--------------------------- ExchangeDtlsForm Class -----------------------------");    
        }
        #endregion Constructor
        #region Event Handler

        /// <summary>
        /// Loads all control properties at the time of loading the form.
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void ExchangeDtlsForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                //Set text for the form title
                this.Text = AppConstants.AppName;
                //Set the default text to the textboxes
                txtDomain.Text = "";
                txtServerName.Text = "";
                txtMailStore.Text = "";
            }//try...
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeDtlsForm class ExchangeDtlsForm_Load() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);     
            }
        }//ExchangeDtlsForm_Load...

        /// <summary>
        ///  Displays the message in the message box of the Exchange details, when the mouse is over the textbox txtServerName
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void txtServerName_MouseHover(object sender, System.EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the machine where Exchange Server is installed.";
        }

        /// <summary>
        ///  Displays the message in the message box of the Domain name, when the mouse is over the textbox txtDomain
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void txtDomain_MouseHover(object sender, System.EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the domain name \" For ex: mycompany.example\" .";
        }

        /// <summary>
        ///  Displays the message in the message box of the Mail store name, when the mouse is over the textbox txtMailStore
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void txtMailStore_MouseHover(object sender, System.EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the mail store in which you need to create the mailboxes for each PST file.";
        }

        /// <summary>
        ///  Validates the entered Exchange details and closes the form when they are valid.
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strValidate=null;
                //Checks for blank test boxes
                if (txtDomain.Text == "" || txtServerName.Text == "" || txtMailStore.Text == "" || txtUsrName.Text == "" || txtPassword.Text == ""
                    || txtSysMailboxPath.Text == "" || txtOU.Text == "" || txtExchSrvrName.Text == "")
                {
                    Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "Please enter all the text fields.", Choice.OK, IconType.INFORMATION);
                    return;
                }//IF Cond: checks for blank text boxes ends here...
                m_strServerName = txtServerName.Text;
                m_strDomainName = txtDomain.Text;
                m_strMailStoreName = txtMailStore.Text;
                m_strSysMailboxPath = txtSysMailboxPath.Text;
                m_strUserName = txtUsrName.Text;
                m_strPwd = txtPassword.Text;
                m_strOUPath = txtOU.Text;
                m_strExchServerName = txtExchSrvrName.Text;
                // The Exchange server name is also published through
                // AppConstants.ExchangeServerName, so other parts of the application can read it
                // without holding this form.
                AppConstants.ExchangeServerName = txtExchSrvrName.Text;
                ExchangeValidator obj = new ExchangeValidator();
                // The OU path and the Exchange server name are not passed to the validator; only
                // the fields listed here are checked against the server.
                strValidate = obj.ValidateExchange(m_strServerName, m_strDomainName, m_strMailStoreName, m_strUserName, m_strPwd, m_strSysMailboxPath);
                // Each failure code only shows a message and leaves the form open with the entered
                // values kept, so the user can correct them and press OK again; a code not listed
                // here does nothing at all.
                switch (strValidate)
                {
                    case "SERVER_NAME_NOT_FOUND":
                        MessageBox.Show("Server name is invalid. \n\nError : The server is not operational.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "LOG_ON_FAILURE":
                        MessageBox.Show("User Name or Password is invalid. \n\nError : Logon failure: unknown user name or bad Password.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "UNABLE_TO_CONNECT":
                        MessageBox.Show("Unable to connect to the Exchange Server, please try again. \n\nError : The server is not operational.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "DOMAIN_NAME_INVALID":
                        MessageBox.Show("Invalid Domain Name. Please enter valid Domain Name. \n\nError : The server is not operational.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "RESULT_COLL_FAILURE":
                        MessageBox.Show("Please enter valid Administrator Name and Password. \n\nError : The server is not operational.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;                
                    // A missing store is not final: the user can pick another store in
                    // MaiboxDtlsFrm, and the paths returned from there are used in place of the
                    // validator's.
                    case "MAILSTORE_NAME_NOT_FOUND":
                        MessageBox.Show("MailStore Name does not exist.", AppConstants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        MaiboxDtlsFrm frmExch = new MaiboxDtlsFrm();
                        frmExch.ShowDialog();
                        // Its fields stay readable once the closed dialog is disposed.
                        frmExch.Dispose();
                        // Cancelling the alternate store dialog keeps this form open and leaves
                        // m_bIsSuccessfull false.
                        if (frmExch.m_bCancelForm == true)
                            break;
                        m_strHomeMDBPath = frmExch.m_strHomeMDBPath;
                        m_strHomeMTAPath = frmExch.m_strHomeMTAPath;
                        m_strExchHomeServerName = frmExch.m_strMSExchHomeServerName;
                        // m_bIsSuccessfull is set before Close so the caller can read it once the
                        // form is gone; both success paths must fill the three home fields first.
                        m_bIsSuccessfull = true;
                        this.Close();
                        break;
                    case "NO_ERROR":
                        // HomeMdb, HomeMta and HomeServerName are read only after a NO_ERROR
                        // result, when the validator has set them.
                        m_strHomeMDBPath = obj.HomeMdb;
                        m_strHomeMTAPath = obj.HomeMta;
                        m_strExchHomeServerName = obj.HomeServerName;
                        m_bIsSuccessfull = true;
                        this.Close();
                        break;
                }
            }//try...
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeDtlsForm class btnOk_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);       
            }
        }//btnOk_Click...

        /// <summary>
        /// Fires when the form is closing.
        /// </summary>
        /// <param name="sender">Object that raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void ExchangeDtlsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Set on every close path: OK success, Cancel and the window close box. So
                // m_bFormClose says only that the form closed, and callers must test
                // m_bIsSuccessfull to know if the input was accepted.
                m_bFormClose = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeDtlsForm class ExchangeDtlsForm_FormClosing() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);  
            }
        }
        #endregion Event Handler

        /// <summary>
        /// OK_Click and the *_MouseHover_1 handlers forward to the named handlers above, so the
        /// designer can wire either name and the behaviour stays in one place.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            btnOk_Click(sender, e);
        }

        private void txtServerName_MouseHover_1(object sender, EventArgs e)
        {
            txtServerName_MouseHover(sender, e);
        }

        private void txtDomain_MouseHover_1(object sender, EventArgs e)
        {
            txtDomain_MouseHover(sender, e);
        }

        private void txtMailStore_MouseHover_1(object sender, EventArgs e)
        {
            txtMailStore_MouseHover(sender, e);

        }

        /// <summary>
        /// The _2 hover handlers set their own text rather than calling the first versions, so
        /// edits to a hint have to be made in both places.
        /// </summary>
        private void txtServerName_MouseHover_2(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the machine where Exchange Server is installed.";
        }

        private void txtDomain_MouseHover_2(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the Domain Name \"For ex: mycompany.example\" .";
        }

        private void txtMailStore_MouseHover_2(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the name of the Mail Store in which you need to create the mailboxes for each PST file.";
        }

        private void txtUsrName_MouseHover(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the Administrator User Name for the Exchange Server.";
        }

        private void txtPassword_MouseHover(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the Password for the administrator of the Exchange Server.";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel only closes the form; m_bIsSuccessfull stays false, which is how callers tell
            // it apart from a successful OK.
            this.Close();
        }

        private void txtSysMailboxPath_MouseHover_1(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the Folder name from the Active Directory where the user's are been created. For ex : In Exchange server by default Users Folder contains the list of all the user's.";
        }

        private void txtServerName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The settings file is looked up under the application's startup folder; the name
                // in m_strSerializationFileName is used exactly as written, spaces included, so the
                // file on disk has to match it character for character.
                string strServeriFileNameWithPath = Application.StartupPath + "\\" + m_strSerializationFileName;
                if (File.Exists(strServeriFileNameWithPath))
                {
                    txtServerName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtServerName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
                    m_objSavedDetails = new SerializationImport();
                    FileStream fs = new FileStream(strServeriFileNameWithPath, FileMode.Open, FileAccess.Read);
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new SerializationImportBinder();
                    // Deserialization goes through SerializationImportBinder, so a settings file
                    // naming any type other than SerializationImport throws a
                    // SerializationException here, which the catch below logs.
                    // The stream is closed once read, also when Deserialize throws.
                    using (fs)
                    {
                        m_objSavedDetails = (SerializationImport)bf.Deserialize(fs);
                    }
                    strServerName = m_objSavedDetails.StrSrzServerName;

                    // Saved values are prefilled only when the typed server name matches the saved
                    // one exactly, case included; any other text clears domain, mail store and
                    // user name, while the OU, folder path and Exchange server boxes keep whatever
                    // they held.
                    if (txtServerName.Text == m_objSavedDetails.StrSrzServerName)
                    {
                        txtDomain.Text = m_objSavedDetails.StrSrzDomainName;
                        txtMailStore.Text = m_objSavedDetails.StrSrzMailStorename;
                        txtUsrName.Text = m_objSavedDetails.StrSrzUserName;
                        txtOU.Text = m_objSavedDetails.StrSrzUserOUPath;
                        txtSysMailboxPath.Text = m_objSavedDetails.StrSrzSystmMailbxFldrPath;                    
                        txtExchSrvrName.Text = m_objSavedDetails.StrSrzExchServerName;
                      
                    }
                    else
                    {
                        txtDomain.Text = null;
                        txtMailStore.Text = null;
                        txtUsrName.Text = null;
                        
                      
                    }
                    // Only the single saved server name is offered as a suggestion, and a new
                    // collection is built on every key press, so suggestions never pile up.
                    acsc.Add(strServerName);
                    txtServerName.AutoCompleteCustomSource = acsc;
                }
                else
                {
                    m_objLogFile.Error("ExchangeDtlsForm class txtServerName_KeyDown() in file does not exists  Stmt 18: ");
                }
            }
            catch (Exception ex)
            {
                // An empty settings file is treated as "nothing saved yet" and is not logged. The
                // check compares the exception message text, so it only matches when the framework
                // reports that exact English message.
                if (ex.Message == "Attempting to deserialize an empty stream.")
                {
                    // No error
                }//IF Cond: No Error...
                else
                {
                    m_objLogFile.Error("ExchangeDtlsForm class txtServerName_KeyDown() : " + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);   
                }//Else Part: Log the Error...
            }
        }

        private void txtOU_MouseHover(object sender, EventArgs e)
        {
            lblInfoMsg.Text = "Please enter the OU path only.";
        }

        /// <summary>
        /// Allows only the saved settings type to be read from the settings file.
        /// </summary>
        private sealed class SerializationImportBinder : SerializationBinder
        {
            /// <summary>
            /// Called by BinaryFormatter for every type named in the stream, nested ones included.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared, not the assembly name, so a
                // SerializationImport type written by another assembly version still binds.
                if (typeName == typeof(SerializationImport).FullName)
                    return typeof(SerializationImport);
                // Every other type name is rejected, which stops the settings file from creating
                // arbitrary objects during deserialization.
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

    }//CLASS Exchangeldtlsform ends here...
}//NameSpace ends here...
