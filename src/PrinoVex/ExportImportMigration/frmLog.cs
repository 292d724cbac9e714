using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PrinoVex.ExportImportMigration
{
	/// <summary>
	/// Summary description for frmLog.
	/// </summary>
	public partial class FrmLog : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// TEXTBOX control for log view
		/// </summary>
		private TextBox txtLogView;

		private Panel  pnlButtons;

        private Button btnCancel;

		/// <summary>
		/// Button to view the log file
		/// </summary>
		public Button btnView;

		/// <summary>
		/// log4net variable
		/// </summary>
		public static log4net.ILog m_objLogFile;

		/// <summary>
		/// clean the components after form close
		/// </summary>
		/// <param name="disposing">clean flag</param>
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

		#region " Constructor(s)/Destructor "
		
		/// <summary>
		/// constructor of FrmLog
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public FrmLog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// static constructor of FrmLog to create the logger
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static FrmLog()
		{
			m_objLogFile = log4net.LogManager.GetLogger("CreateUserStatusForm class");
		}

		#endregion " Constructor(s)/Destructor "

		#region " Event handlers "

		/// <summary>
		/// Form load event of FrmLog to load the log file
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void FrmLog_Load(object sender, EventArgs e)
		{
			try
			{
				// The log file is read from the application folder; when it is absent the text box
				// stays empty and the View button keeps its designer state.
				if(File.Exists(System.IO.Path.Combine(Application.StartupPath,"PrinoVex Exchange ExportImport Wizard.txt")))
				{
					StreamReader sr=new StreamReader(System.IO.Path.Combine(Application.StartupPath,"PrinoVex Exchange ExportImport Wizard.txt"));
					int lineCnt=0;
					ArrayList arrLines=new ArrayList();
					string line;
					// Every line is kept in order, so an empty file yields an empty array and a
					// blank text box.
					while((line = sr.ReadLine())!=null)
					{
						arrLines.Add(line);
						lineCnt++;
					}
					sr.Close();
					// The typed conversion gives the string array that TextBox.Lines needs.
					string[] arrLogLines = arrLines.ToArray(Type.GetType("System.String")) as string[];
					txtLogView.Lines = arrLogLines;
					// Viewing is disabled once the log is shown, so the file is loaded only once
					// per form.
					btnView.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				// Read or access failures are logged rather than shown, so the form still opens
				// with whatever was loaded.
				FrmLog.m_objLogFile.Error("FrmLog  class btnView_Click() : " + ex.Message);
			}

		}

		/// <summary>
		/// Cancel button click event of FrmLog to close form
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// view button click event of FrmLog to view the existing log file
		/// </summary>
		/// <param name="sender">sender in build object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		private void btnView_Click(object sender, System.EventArgs e)
		{
			// The button is only disabled here, never re-enabled, when the log file is missing.
			if(!File.Exists(System.IO.Path.Combine(Application.StartupPath,"PrinoVex Exchange ExportImport Wizard.txt")))
			{
				btnView.Enabled =false;
			}

		}
		#endregion " Event handlers "
	}
}
