using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// The borderless splash screen with the splash image, shown while the main window is built.
    /// </summary>
    public class PrinoVexSplash : Form
    {
        public PrinoVexSplash()
        {
            BackgroundImage = PrinoVex.ExportMigration.Properties.Resources.SplashExchangeExportImage();
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new System.Drawing.Size(480, 300);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = AppInfo.AppConstants.AppName;
        }
    }
}
