using System;
using PrinoVex.ExportImportMigration;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Summary description for FrmProgress.
    /// </summary>
    public partial class FrmProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region ** Control Declaration **
        /// <summary>
        /// Contains reference to progress bar.
        /// </summary>
        public System.Windows.Forms.ProgressBar pbStatus;

        /// <summary>
        /// Contains reference to label lblMbName.
        /// </summary>
        public System.Windows.Forms.Label lblMailBoxName;

        /// <summary>
        /// Contains reference to label lblFolderCnt.
        /// </summary>
        public System.Windows.Forms.Label lblFolderCnt;

        /// <summary>
        /// Contains reference to label lblValMailbox.
        /// </summary>
        public System.Windows.Forms.Label lblValMailbox;

        /// <summary>
        /// Contains reference to label lblValFolderCnt.
        /// </summary>
        public System.Windows.Forms.Label lblValFolderCnt;

        #endregion ** Control Declaration **

        #region ** Constructor **

        /// <summary>
        /// This constructor calls InitializeComponet() method to initialzes
        /// components.
        /// </summary>
        public FrmProgress()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion ** Constructor **

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if ( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			// The base Form must always be disposed as well, even when there are no components.
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        #region ** FrmDemoProgress_Load **

        /// <summary>
        /// This function is used to set the form title.
        /// Also used to clear the labels.
        /// </summary>
        private void FrmProgress_Load(object sender, EventArgs e)
        {
            // The title and the two value labels are reset on every load, so the window never
            // shows values left over from an earlier run.
            this.Text = AppInfo.AppConstants.AppName;
            // The value labels start empty and are filled in later by code that runs the
            // migration, through these public fields.
            lblValMailbox.Text = "";
            lblValFolderCnt.Text = "";
        }
		#endregion ** FrmDemoProgress_Load **
		#endregion Windows Form Designer generated code
	}
}
