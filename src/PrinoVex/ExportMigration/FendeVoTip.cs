/*
 * Shows a fixed-size tool window with a header and six item counts. The caller writes the header
 * and counts into the public labels before showing it. OK, or the Enter key through AcceptButton,
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.ExportMigration
{
    /// <summary>
    /// Shows the item counts of one mailbox: the export page fills the header and the six count
    /// labels.
    /// </summary>
    public class FendeVoTip : Form
    {
        private System.ComponentModel.IContainer components = null;
        public Label headerLabel;
        public Label mailsCountLabel;
        public Label calendarsCountLabel;
        public Label contactsCountLabel;
        public Label journalsCountLabel;
        public Label taskCountLabel;
        public Label notesCountLabel;
        private Button btnOk;

        public FendeVoTip()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The six captions and count labels are built in one loop. Row i sits at y = 44 + 22·i, so
        /// the last row (i = 5) is at 154, above the OK button at 182.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerLabel = new Label();
            this.mailsCountLabel = new Label();
            this.calendarsCountLabel = new Label();
            this.contactsCountLabel = new Label();
            this.journalsCountLabel = new Label();
            this.taskCountLabel = new Label();
            this.notesCountLabel = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            this.headerLabel.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            this.headerLabel.Location = new Point(16, 12);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(260, 20);
            this.Controls.Add(this.headerLabel);
            // 
            // count labels, each beside its caption
            // 
            Label[] countLabels = { this.mailsCountLabel, this.calendarsCountLabel, this.contactsCountLabel, this.journalsCountLabel, this.taskCountLabel, this.notesCountLabel };
            string[] captions = { "Mails", "Calendars", "Contacts", "Journals", "Tasks", "Notes" };
            for (int i = 0; i < countLabels.Length; i++)
            {
                Label caption = new Label();
                caption.Location = new Point(24, 44 + i * 22);
                caption.Size = new Size(90, 18);
                caption.Text = captions[i];
                countLabels[i].Location = new Point(120, 44 + i * 22);
                countLabels[i].Name = captions[i].ToLower() + "CountLabel";
                countLabels[i].Size = new Size(150, 18);
                this.Controls.Add(caption);
                this.Controls.Add(countLabels[i]);
            }
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(200, 182);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // FendeVoTip
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 220);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FendeVoTip";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Item Count";
            this.ResumeLayout(false);
        }
    }
}
