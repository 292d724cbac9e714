/*
 * Starts the application: when checkPrevInstance returns false it sets up visual styles and runs
 * MainForm as the message loop; otherwise it shows an error alert and returns without opening a
 * main window.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using PrinoVex.ExportImportMigration;
using DomainBrowsing;
using AppInfo;

namespace Startup
{
    static class AppStartup
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            if (!PrinoVex.Gadgets.Util.checkPrevInstance())
            {
                // Both calls must come before the first window is created, so they precede
                // constructing MainForm.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            else
            {
                PrinoVex.Gadgets.Util.ShowAlert(AppConstants.Vendor, AppConstants.AppName, "An instance of this application is already running. Please close the previous instance and launch the application again.", 
                    PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
        }
    }
}
