/*
 * Drives the main form's export page against the directory data: the page builds a tree of the
 * domain, its organizational units and the users that have a mailbox, and checking nodes fills a
 * private selection list that Next passes on. The helpers open the page and read its tree and that
 * list; ExportTests reuses OpenPage to reach the same page. Every test opens its own main form and
 * closes it in a finally block, so a failed assertion still releases the window. The last test
 * stops the directory service and starts it again in its finally block, because the other tests
 * need it running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using Xunit;

/// <summary>
/// The export page reading the domain's mailboxes from the directory stand-in.
/// </summary>
public class ExportPageTests
{
    /// <summary>
    /// Reaches the page the way a user does, through the form's export button, and returns the page
    /// instance the form holds afterwards.
    /// </summary>
    internal static ExportToPstUsrCntrl OpenPage(MainForm form)
    {
        form.exportToPstButton.PerformClick();
        Ui.WaitForProcessing();
        return form.m_ExprttopstUC;
    }

    /// <summary>
    /// Returns the texts of a node's direct children, sorted with the culture-aware default
    /// comparer so the assertions do not depend on the order the page adds nodes; that comparer is
    /// why "East" sorts between two upper-case names.
    /// </summary>
    static string[] Children(TreeView tree, string path)
    {
        return Ui.Node(tree, path).Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray();
    }

    /// <summary>
    /// Each entry reads "legacy DN;server;display name", as the assertions on checked nodes show.
    /// </summary>
    static ArrayList Selected(ExportToPstUsrCntrl page)
    {
        return Ui.Get<ArrayList>(page, "m_objSelectedForExport");
    }

    [Fact]
    public void ThePageShowsTheDomainsOrganizationalUnitsAndMailboxUsers()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            TreeView tree = Ui.Get<TreeView>(page, "tvwExchDomain");
            // There is one root node, the domain name in upper case.
            Assert.Equal(new[] { "CORP.LOCAL" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Sales", "USERS" }, Children(tree, "CORP.LOCAL"));
            // Nora Mailless and Ida Lane have no mailbox.
            Assert.Equal(new[] { "BRUCE WAYNE", "JOHN SMITH", "MARY JONES" }, Children(tree, "CORP.LOCAL\\USERS"));
            Assert.Equal(new[] { "CLARK KENT", "East", "PETER PARKER" }, Children(tree, "CORP.LOCAL\\Sales"));
            Assert.Equal(new[] { "ANNA LEE", "DIANA PRINCE" }, Children(tree, "CORP.LOCAL\\Sales\\East"));
            // A mailbox node's tag joins the legacy DN and the home server with ';'.
            Assert.Equal("/o=Corp/ou=First Administrative Group/cn=Recipients/cn=alee;SRV1", Ui.Node(tree, "CORP.LOCAL\\Sales\\East\\ANNA LEE").Tag);
            Assert.Equal("CORP.LOCAL", Ui.Get<Label>(page, "domainNameLabel").Text);
            Assert.Equal("CORP.LOCAL", Ui.Get<Label>(page, "selectedDomainLabel").Text);
            // Each server that holds mailboxes is followed by a newline, so one server gives a
            // single line.
            Assert.Equal("SRV1\n", Ui.Get<Label>(page, "storeListLabel").Text);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void UsersWithoutHomeMdbOrLegacyExchangeDnGetNoNode()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            TreeView tree = Ui.Get<TreeView>(page, "tvwExchDomain");
            // Each pass builds a fresh entry for the same user, clears one property (homeMDB, then
            // legacyExchangeDN, then none for null) and passes it to the page's private user-found
            // handler under the name "Without " plus that property.
            foreach (string missing in new[] { "homeMDB", "legacyExchangeDN", null })
            {
                DirectoryEntry user = new DirectoryEntry("LDAP://corp.local/CN=John Smith,CN=Users,DC=corp,DC=local");
                if (missing != null)
                    user.Properties[missing].Clear();
                Ui.Call(page, "adReader_UserFound", user, "Without " + missing);
            }
            // Only the null pass keeps both properties; "Without " + null is "Without ", which is
            // shown upper-cased as "WITHOUT " beside the seed users.
            Assert.Equal(new[] { "BRUCE WAYNE", "JOHN SMITH", "MARY JONES", "WITHOUT " }, Children(tree, "CORP.LOCAL\\USERS"));
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void CheckingANodeSelectsEveryMailboxBelowItAndUncheckingClearsThem()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            TreeView tree = Ui.Get<TreeView>(page, "tvwExchDomain");
            // The Sales unit holds two mailboxes and its nested East unit two more, so checking it
            // selects four.
            Ui.Node(tree, "CORP.LOCAL\\Sales").Checked = true;
            // Cutting after the last '=' drops the DN prefix, leaving "alias;server;NAME".
            Assert.Equal(new[] { "alee;SRV1;ANNA LEE", "ckent;SRV1;CLARK KENT", "dprince;SRV1;DIANA PRINCE", "pparker;SRV1;PETER PARKER" },
                Selected(page).Cast<string>().Select(s => s.Substring(s.LastIndexOf('=') + 1)).OrderBy(s => s));
            Ui.Node(tree, "CORP.LOCAL\\USERS\\JOHN SMITH").Checked = true;
            // Four mailboxes from Sales plus the one user checked on its own gives 5.
            Assert.Equal(5, Selected(page).Count);
            Ui.Node(tree, "CORP.LOCAL\\Sales").Checked = false;
            // Unchecking the unit removes only the mailboxes under it; the user checked separately
            // stays selected.
            Assert.Equal(new[] { "/o=Corp/ou=First Administrative Group/cn=Recipients/cn=jsmith;SRV1;JOHN SMITH" }, Selected(page).Cast<string>());
            // The uncheck also reaches nodes two levels below the unit.
            Assert.False(Ui.Node(tree, "CORP.LOCAL\\Sales\\East\\ANNA LEE").Checked);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void TheDemoVersionRefusesASixthMailbox()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            TreeView tree = Ui.Get<TreeView>(page, "tvwExchDomain");
            // The domain holds seven mailboxes (three in USERS, two in Sales, two in East);
            // checking its root selects five and raises the limit alert once.
            List<string> alerts = Ui.Run(() => Ui.Node(tree, "CORP.LOCAL").Checked = true);
            Assert.Equal(new[] { "Demo version allows only 5 mailboxes to select." }, alerts);
            Assert.Equal(5, Selected(page).Count);
            Ui.Call(page, "tvwExchDomain_MouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // Searches all three units for a node whose selected image index is 1 and that is
            // still unchecked; two of the seven remain after five are taken.
            TreeNode unchecked6 = Ui.Node(tree, "CORP.LOCAL\\USERS").Nodes.Cast<TreeNode>().Concat(Ui.Node(tree, "CORP.LOCAL\\Sales\\East").Nodes.Cast<TreeNode>())
                .Concat(Ui.Node(tree, "CORP.LOCAL\\Sales").Nodes.Cast<TreeNode>()).First(n => n.SelectedImageIndex == 1 && !n.Checked);
            alerts = Ui.Run(() => unchecked6.Checked = true);
            Assert.Equal(new[] { "Demo version allows only 5 mailboxes to select." }, alerts);
            // The refused check is undone on the node itself, and the list stays at five.
            Assert.False(unchecked6.Checked);
            Assert.Equal(5, Selected(page).Count);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void NextWithNothingCheckedAsksForTheMailboxes()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            // With nothing checked, Next raises an alert and the content panel keeps showing this
            // page.
            List<string> alerts = Ui.Run(() => page.btn_Next.PerformClick());
            Assert.Equal(new[] { "Please select the mailboxes to proceed further." }, alerts);
            Assert.Same(page, form.contentPanel.Controls[0]);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void AdBrowseListsTheOrganizationalUnitsOfTheSelectedNode()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = OpenPage(form);
            List<string> levels = new List<string>();
            // In the browse dialog the root is selected, then its first child, recording each
            // node's child texts after selecting it: the root lists "Sales" and Sales lists
            // "East".
            Ui.Run(() => Ui.Get<Button>(page, "btnBrowse").PerformClick(), null, dialog =>
            {
                TreeView tree = Ui.Get<TreeView>(dialog, "treeView1");
                TreeNode node = tree.Nodes[0];
                levels.Add(node.Text);
                for (int i = 0; i < 2; i++)
                {
                    tree.SelectedNode = node;
                    levels.Add(string.Join(",", node.Nodes.Cast<TreeNode>().Select(n => n.Text)));
                    node = node.Nodes[0];
                }
                // Selected again, the root lists its units once.
                tree.SelectedNode = tree.Nodes[0];
                levels.Add(string.Join(",", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                // Closing the dialog lets the browse click finish.
                dialog.Close();
            });
            // The expected order is the root's text, the children of the root and then of Sales,
            // and finally the root's children again with no repeat.
            Assert.Equal(new[] { "DC=corp,DC=local", "Sales", "East", "Sales" }, levels);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void WithTheDirectoryDownThePageSaysItCannotConnect()
    {
        string start = System.IO.Path.Combine(StandIns.Repo, "stubs", "directory", "start.sh");
        // The script's "stop" argument brings the directory down; waiting for it to exit ensures
        // the directory is down before the form opens.
        Process.Start(start, "stop").WaitForExit();
        MainForm form = MainWindowTests.Open();
        try
        {
            // Opening the page shows the connection failure as its only alert and leaves the tree
            // with no nodes.
            List<string> alerts = Ui.Run(() => OpenPage(form));
            Assert.Equal(new[] { "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted." }, alerts);
            Assert.Empty(Ui.Get<TreeView>(form.m_ExprttopstUC, "tvwExchDomain").Nodes);
        }
        finally
        {
            MainWindowTests.Close(form);
            // Running the script with no argument brings the directory back for later tests, even
            // when an assertion above failed.
            Process.Start(start).WaitForExit();
        }
    }
}
