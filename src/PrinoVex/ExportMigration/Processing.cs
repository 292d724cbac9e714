/*
 * A borderless, centred "Processing..." window with a timer that starts in the constructor. Each
 * tick closes the window once StaticSettings.Flags.directoryReadDone is true and copies
 * processingMessage into the label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoVex.ExportMigration
{
    public class Processing : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlMain;
        private PictureBox pictureBox1;
        private Label lblMessage;
        private System.Windows.Forms.Timer tmrStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Panel();
            this.lblMessage = new Label();
            this.pictureBox1 = new PictureBox();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.Transparent;
            this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Margin = new Padding(0);
            this.pnlMain.Name = "pnl_main";
            this.pnlMain.Size = new Size(420, 100);
            this.pnlMain.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.SeaGreen;
            this.lblMessage.Location = new Point(104, 42);
            this.lblMessage.Name = "lblProcessingTextMsg";
            this.lblMessage.Size = new Size(102, 16);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Processing...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.GearsAnimFrame1Image();
            this.pictureBox1.Location = new Point(20, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(68, 68);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tmrStatus
            // 
            this.tmrStatus.Tick += new EventHandler(this.tmrStatus_Tick);
            // 
            // Processing
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            this.ClientSize = new Size(420, 100);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Processing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "  ";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        public Processing()
        {
            this.InitializeComponent();

            // Timer Interval is left at its default of 100 ms, so the flags are polled about ten
            // times a second.
            tmrStatus.Start();
        }

        private void tmrStatus_Tick(object sender, EventArgs e)
        {
           
            if (StaticSettings.Flags.directoryReadDone == true)
            {
                Close();
            }
            // This runs on the closing tick as well, after Close.
            lblMessage.Text = StaticSettings.Flags.processingMessage;
        }
    };
}
