using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using log4net;
using log4net.Config;
using AppInfo;

namespace PrinoVex.ExportImportMigration
{
	/// <summary>
	/// Summary description for CreateUserStatusForm.
	/// </summary>
	public partial class CreateUserStatusForm : Form
	{   
        /// <summary>
		/// IContainer member
		/// </summary>
		private IContainer components;

		/// <summary>
		/// DataGridView control
		/// </summary>
		public DataGridView dgviewCreateUser;

		/// <summary>
		/// DataGridView Column for Account Type
		/// </summary>
		private DataGridViewTextBoxColumn colAccountType;

		/// <summary>
		/// DataGridView Column for Status
		/// </summary>
		private DataGridViewImageColumn colStatus;

		/// <summary>
		/// statusStrip1 status strip control
		/// </summary>
        private StatusStrip statusStrip1;

		/// <summary>
		/// status label 
		/// </summary>
        private ToolStripStatusLabel lblStatus;
        

		/// <summary>
		/// static object for log4net
		/// </summary>
		public static ILog m_objLogFile;

		#region attributes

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
		/// Constructor of CreateUserStatusForm
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public CreateUserStatusForm()
		{
			// Required for Windows Form Designer support
            InitializeComponent();

		}

		/// <summary>
		/// static constructor of CreateUserStatusForm to create the logger
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static CreateUserStatusForm()
		{
			m_objLogFile = LogManager.GetLogger("CreateUserStatusForm class");
		}
		#endregion attributes

        #region eventhandlers

		/// <summary>
		/// Form load event 
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void CreateUserStatusForm_Load(object sender, EventArgs e)
		{
			try
			{
				// The grid is emptied on every load, so the form always opens with no rows.
				this.Text = AppConstants.AppName;
				this.dgviewCreateUser.Rows.Clear();
			}
			catch(Exception ex)
			{
				// Load failures go to the log with their stack trace, and the form still opens.
				CreateUserStatusForm.m_objLogFile.Error("CreateUserStatusForm  class CreateUserStatusForm_Load() : " + ex.Message);
				CreateUserStatusForm.m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
			}
		}
		#endregion eventhandlers
	}
}
