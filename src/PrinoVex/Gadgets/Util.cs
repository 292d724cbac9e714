using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using PrinoVex.Licensing;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Buttons of an alert.
    /// </summary>
    public enum Choice
    {
        OK,
        YESNO
    }

    /// <summary>
    /// Icon of an alert.
    /// </summary>
    public enum IconType
    {
        ERROR,
        QUESTION,
        INFORMATION
    }

    /// <summary>
    /// The vendor's helpers: alerts, the single-instance check, the About dialog and the licence
    /// check, which asks the vendor's licence server.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows an alert with the given buttons and icon and returns the button pressed.
        /// </summary>
        public static DialogResult ShowAlert(string vendor, string title, string text, Choice choice, IconType icon)
        {
            MessageBoxButtons buttons = choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            MessageBoxIcon boxIcon = icon == IconType.ERROR ? MessageBoxIcon.Error
                : icon == IconType.QUESTION ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            return MessageBox.Show(text, title, buttons, boxIcon);
        }

        /// <summary>
        /// Shows a plain alert.
        /// </summary>
        public static DialogResult ShowAlert(string title, string text)
        {
            return MessageBox.Show(text, title);
        }

        /// <summary>
        /// True when another copy of this program already runs. Each copy writes its process id
        /// and start time to a file in the temporary folder; a later copy finds that process alive,
        /// started at that time (to the second, as the start time is read back with some jitter).
        /// </summary>
        public static bool checkPrevInstance()
        {
            Process current = Process.GetCurrentProcess();
            string instanceFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".instance");
            try
            {
                string[] saved = File.ReadAllText(instanceFile).Split(' ');
                Process other = Process.GetProcessById(int.Parse(saved[0]));
                if (other.Id != current.Id && !other.HasExited && Math.Abs(other.StartTime.Ticks - long.Parse(saved[1])) < TimeSpan.TicksPerSecond)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // No file, or the copy that wrote it has ended.
            }
            File.WriteAllText(instanceFile, current.Id + " " + current.StartTime.Ticks);
            return false;
        }

        /// <summary>
        /// Opens the About dialog with the product's name, version and site.
        /// </summary>
        public static void ShowAboutUs(string name, string version, string site)
        {
            using (AboutUs about = new AboutUs())
            {
                about.Controls["label1"].Text = name;
                about.Controls["label2"].Text = "Version " + version;
                about.Controls["linkLabel1"].Text = site;
                about.ShowDialog();
            }
        }

        /// <summary>
        /// True when the vendor's licence server knows this copy as activated.
        /// </summary>
        public static bool IsFullVersion()
        {
            return LicenceServer.IsActivated(Application.ProductName);
        }

        /// <summary>
        /// Asks the user for the activation key, sends it to the vendor's licence server and tells
        /// the answer.
        /// </summary>
        public static void ActivateProduct(string productName)
        {
            using (Form keyForm = new Form())
            {
                Label prompt = new Label();
                TextBox keyBox = new TextBox();
                Button btnOk = new Button();
                Button btnCancel = new Button();
                prompt.Text = "Please enter the activation key of " + productName + ":";
                prompt.SetBounds(12, 12, 360, 20);
                keyBox.SetBounds(12, 36, 360, 20);
                btnOk.Text = "OK";
                btnOk.DialogResult = DialogResult.OK;
                btnOk.SetBounds(216, 68, 75, 25);
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(297, 68, 75, 25);
                keyForm.Text = productName + " - Activation";
                keyForm.ClientSize = new Size(384, 105);
                keyForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                keyForm.StartPosition = FormStartPosition.CenterParent;
                keyForm.MaximizeBox = false;
                keyForm.MinimizeBox = false;
                keyForm.Controls.AddRange(new Control[] { prompt, keyBox, btnOk, btnCancel });
                keyForm.AcceptButton = btnOk;
                keyForm.CancelButton = btnCancel;
                if (keyForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (LicenceServer.Activate(productName, keyBox.Text))
                {
                    ShowAlert("PrinoVex", productName, "The product has been activated. Please restart the application.", Choice.OK, IconType.INFORMATION);
                }
                else
                {
                    ShowAlert("PrinoVex", productName, "The licence server refused the activation key.", Choice.OK, IconType.ERROR);
                }
            }
        }
    }
}
