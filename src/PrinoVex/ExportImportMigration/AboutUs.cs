/*
 * Shows an about dialog. Its OK button closes the form, and its link label opens the vendor's web
 * page in Internet Explorer. Dispose releases the designer's component container before the base
 * form.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace PrinoVex.ExportImportMigration
{
    public partial class AboutUs : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Button btnOk;
        private LinkLabel linkLabel1;
        private Label label3;

        public AboutUs()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts iexplore.exe by name rather than the default browser, so the page opens only
            // where that program can be found.
            Process.Start("iexplore.exe", "http://www.software-vendor.example");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
