using System.ComponentModel;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;

namespace PrinoVex.ExportImportMigration
{
    partial class MigrationOptionUsrControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
