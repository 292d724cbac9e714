/*
 * Builds a white welcome page with a title, a short text and two links. A click on either link
 * raises that link's own event, carrying the link's text, so the host page decides what the export
 * and help links do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Arguments of a link command of the welcome page: the text of the link that was clicked.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
        /// <summary>
        /// The Text of the clicked LinkLabel at the moment of the click, for example "Help" for the
        /// help link.
        /// </summary>
        public readonly string LinkText;

        public LinkEventArgs(string linkText)
        {
            LinkText = linkText;
        }
    }

    public delegate void LinkEventHandler(object sender, LinkEventArgs e);

    /// <summary>
    /// The welcome page: one link starts the export (LinkCommand), the other opens the help
    /// (LinkHelpCommand).
    /// </summary>
    public class WelCome : UserControl
    {
        private Label lblTitle;
        private Label lblText;
        private LinkLabel lnkExport;
        private LinkLabel lnkHelp;

        /// <summary>
        /// Raised only when a handler is attached. With no subscriber, a click on the link does
        /// nothing.
        /// </summary>
        public event LinkEventHandler LinkCommand;
        public event LinkEventHandler LinkHelpCommand;

        public WelCome()
        {
            lblTitle = new Label();
            lblText = new Label();
            lnkExport = new LinkLabel();
            lnkHelp = new LinkLabel();
            // Layout is held until every control is set up and added. ResumeLayout(false) then
            // resumes it without forcing an immediate layout pass.
            SuspendLayout();
            lblTitle.Font = new Font("Verdana", 12F, FontStyle.Bold);
            lblTitle.Location = new Point(30, 30);
            lblTitle.Size = new Size(600, 26);
            // The application name is read once, when the page is constructed, so a later change
            // to AppName does not update the title.
            lblTitle.Text = "Welcome to " + AppInfo.AppConstants.AppName;
            lblText.Location = new Point(30, 70);
            lblText.Size = new Size(600, 40);
            lblText.Text = "Export the mailboxes of your Exchange server to PST files, or import PST files into Exchange mailboxes.";
            lnkExport.Location = new Point(30, 120);
            lnkExport.Size = new Size(400, 20);
            lnkExport.Text = "Export / Import Exchange mailboxes";
            lnkExport.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkExport_LinkClicked);
            lnkHelp.Location = new Point(30, 150);
            lnkHelp.Size = new Size(400, 20);
            lnkHelp.Text = "Help";
            lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkHelp_LinkClicked);
            BackColor = Color.White;
            Controls.AddRange(new Control[] { lblTitle, lblText, lnkExport, lnkHelp });
            Name = "WelCome";
            Size = new Size(700, 400);
            ResumeLayout(false);
        }

        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The null check keeps a click from throwing when the host has not subscribed to
            // LinkCommand.
            if (LinkCommand != null)
                LinkCommand(this, new LinkEventArgs(lnkExport.Text));
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the help link's own text, so a handler shared by both events can tell the
            // links apart by LinkText.
            if (LinkHelpCommand != null)
                LinkHelpCommand(this, new LinkEventArgs(lnkHelp.Text));
        }
    }
}
