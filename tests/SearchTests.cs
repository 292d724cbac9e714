/*
 * Tests the wizard that finds PST files on the domain's computers and passes them to the import
 * page. Tests that touch the machines first reset PC01 and PC02 from their seed folders, then open
 * the main window and reach the import page through ImportTests.OpenPage. Search fills in the
 * account, password and folder, checks machines in the tree and waits for Next to become enabled,
 * which marks the end of the search. RunWizard builds on Search to walk the whole wizard from the
 * import page. The last two tests use the notifier and the search manager directly, without any
 * windows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using Xunit;

/// <summary>
/// The PST search wizard over the domain's computers, against the directory and computer
/// stand-ins.
/// </summary>
public class SearchTests
{
    static IEnumerable<string> Rows(DataGridView grid)
    {
        // Each row becomes its cell values joined by "|", for example "False|PC01|alice.pst|1
        // KB|C:\Users\alice\Documents\", so that a grid can be compared as plain strings.
        return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
    }

    /// <summary>Fills the account and folder, checks the machines and searches until it ends.</summary>
    static void Search(SearchUsrCntrl search, params string[] machines)
    {
        Ui.Get<TextBox>(search, "txtUN").Text = ImportTests.Admin;
        Ui.Get<TextBox>(search, "txtpass").Text = "Passw0rd!";
        Ui.Get<TextBox>(search, "txtPath").Text = "C:\\Users";
        // Machines are found by their tree path under the domain node, for example
        // "CORP.LOCAL\PC01", and checking a node selects that machine.
        foreach (string machine in machines)
            Ui.Node(search.trvSearch, "CORP.LOCAL\\" + machine).Checked = true;
        Ui.Get<Button>(search, "btnSearch").PerformClick();
        // The search runs in the background, and Next becomes enabled when it finishes; the wait
        // gives up after 10 s.
        Ui.Pump(10000, () => Ui.Get<Button>(search, "btnNext").Enabled);
    }

    [Fact]
    public void SearchListsTheDomainsComputersOnlineByPing()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ImportToMailBoxUsrCntrl page = ImportTests.OpenPage(form);
            string[] computers = null;
            // The search button opens the wizard modally, so the tree is read in the callback, and
            // the wizard is closed so that the click can return.
            Ui.Run(() => Ui.Get<Button>(page, "btnSearch").PerformClick(), null, dialog =>
            {
                TreeNode domain = ((PrinoVex_Search)dialog).m_objUserCntrl.trvSearch.Nodes[0];
                // Each computer is recorded with its image index, so the test checks both the name
                // and the icon.
                computers = new[] { domain.Text }.Concat(domain.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex)).ToArray();
                dialog.Close();
            });
            Assert.Equal(new[] { "CORP.LOCAL", "PC01:9", "PC02:9" }, computers);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void SearchIsRefusedWithoutAccountFolderOrMachineAndListsThePstFilesOfTheCheckedOnes()
    {
        StandIns.FreshComputers();
        MainForm form = MainWindowTests.Open();
        // Here the wizard is built directly over the import page and shown non-modally, so the
        // test can drive it without Ui.Run callbacks.
        PrinoVex_Search wizard = new PrinoVex_Search(ImportTests.OpenPage(form));
        try
        {
            wizard.Show();
            SearchUsrCntrl search = wizard.m_objUserCntrl;
            Button button = Ui.Get<Button>(search, "btnSearch");
            // Each click raises one alert, and filling one more field before each click walks the
            // checks in order: user name, password, folder, then machine.
            List<string> alerts = Ui.Run(button.PerformClick);
            Ui.Get<TextBox>(search, "txtUN").Text = ImportTests.Admin;
            alerts.AddRange(Ui.Run(button.PerformClick));
            Ui.Get<TextBox>(search, "txtpass").Text = "Passw0rd!";
            alerts.AddRange(Ui.Run(button.PerformClick));
            Ui.Get<TextBox>(search, "txtPath").Text = "C:\\Users";
            alerts.AddRange(Ui.Run(button.PerformClick));
            Assert.Equal(new[] { "Please provide the username.", "Please provide the password.", "Please provide the localath.", "Please check atleast one machine." }, alerts);

            Search(search, "PC01");
            // A click on a column header checks no row.
            search.dgvFiles.CurrentCell = search.dgvFiles.Rows[0].Cells[2];
            // Row index -1 is the column header, so the click must leave every check box False.
            Ui.Call(search, "dgvFiles_CellClick", search.dgvFiles, new DataGridViewCellEventArgs(2, -1));
            // The rows are sorted so that the assertion does not depend on the order in which
            // results arrive.
            Assert.Equal(new[] { "False|PC01|alice.pst|1 KB|C:\\Users\\alice\\Documents\\", "False|PC01|bob-old-mail.pst|1 KB|C:\\Users\\bob\\" }, Rows(search.dgvFiles).OrderBy(r => r));
        }
        finally
        {
            // The wizard is closed before the main window it was opened over.
            wizard.Close();
            MainWindowTests.Close(form);
        }
    }

    /// <summary>
    /// Runs the wizard from the import page: searches the machines, checks the first file by a
    /// click and the rest by the select-all box, goes Next and closes it. Returns the files that
    /// the last page listed.
    /// </summary>
    internal static string[] RunWizard(ImportToMailBoxUsrCntrl page, List<string> alerts, params string[] machines)
    {
        string[] listed = null;
        alerts.AddRange(Ui.Run(() => Ui.Get<Button>(page, "btnSearch").PerformClick(), null, dialog =>
        {
            PrinoVex_Search wizard = (PrinoVex_Search)dialog;
            SearchUsrCntrl search = wizard.m_objUserCntrl;
            Search(search, machines);
            // Clicking Next with nothing checked raises the alert about checking at least one
            // file, which the outer Run collects.
            Ui.Click(search, "button3_Click");
            search.dgvFiles.CurrentCell = search.dgvFiles.Rows[0].Cells[2];
            // A cell click on row 0 checks that row, and the select-all box then checks the rest.
            Ui.Call(search, "dgvFiles_CellClick", search.dgvFiles, new DataGridViewCellEventArgs(2, 0));
            Ui.Get<CheckBox>(search, "checkBox1").Checked = true;
            // Next now moves to the last page, which becomes the first control of the wizard
            // panel.
            Ui.Click(search, "button3_Click");
            SearchUNCcntrl last = (SearchUNCcntrl)wizard.MainPanelSrch.Controls[0];
            listed = Ui.Get<ListBox>(last, "lstFiles").Items.Cast<string>().ToArray();
            // Closing the last page ends the modal wizard, so the search click returns.
            Ui.Click(last, "btnClose_Click");
        }));
        return listed;
    }

    [Fact]
    public void CheckedFilesGoNextToTheirUncPathsAndIntoTheImportList()
    {
        StandIns.FreshComputers();
        MainForm form = MainWindowTests.Open();
        try
        {
            ImportToMailBoxUsrCntrl page = ImportTests.OpenPage(form);
            List<string> alerts = new List<string>();
            // The one alert comes from the Next click made before any file was checked.
            string[] listed = RunWizard(page, alerts, "PC01", "PC02");
            Assert.Equal(new[] { "Please check atleast one File." }, alerts);
            string[] files = { "\\\\PC01\\PrinoVexPST$\\alice\\Documents\\alice.pst", "\\\\PC01\\PrinoVexPST$\\bob\\bob-old-mail.pst", "\\\\PC02\\PrinoVexPST$\\carol\\carol.pst" };
            // Each path goes through a hidden share (ending in "$") of the searched folder
            // C:\Users, keeping the part below it, for example \Users\alice\Documents\alice.pst
            // becomes \alice\Documents\alice.pst on the share; the ordinal sort removes the
            // dependence on result order.
            Assert.Equal(files, listed.OrderBy(f => f, StringComparer.Ordinal));
            // Each listed file becomes an import row whose mailbox cell holds the placeholder text
            // until a name is entered.
            Assert.Equal(files.Select(f => f + "|<Enter Mailbox Name>"), Ui.Get<DataGridView>(page, "dgViewForPSTColl").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value).OrderBy(f => f, StringComparer.Ordinal));
            // One hidden share of the searched folder on each machine, by which the files are read.
            Assert.Equal("PrinoVexPST", page.m_hsShareDel["PC01"]);
            // m_hsShareDel maps each machine to the share name that the page keeps for later
            // removal.
            Assert.Equal("PrinoVexPST", page.m_hsShareDel["PC02"]);
            // The share path resolves to a file with the same bytes as the original under the
            // machine's C$ folder.
            Assert.True(File.Exists(files[2]));
            Assert.Equal(File.ReadAllBytes("/PC02/C$/Users/carol/carol.pst"), File.ReadAllBytes(files[2]));
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void AFoundFileIsImportedAndTheShareIsRemovedAfterwards()
    {
        // Fresh machines and a fresh mailbox store keep earlier runs out of the contents checked
        // below.
        StandIns.FreshComputers();
        StandIns.FreshExchange();
        MainForm form = MainWindowTests.Open();
        ImportToMailBoxUsrCntrl page = ImportTests.OpenPage(form);
        List<string> alerts = new List<string>();
        RunWizard(page, alerts, "PC01");
        // The share exists once the wizard has closed, before the import has run.
        Assert.True(Directory.Exists("/PC01/PrinoVexPST$"));
        DataGridView grid = Ui.Get<DataGridView>(page, "dgViewForPSTColl");
        // ToList copies the rows first, because removing rows while enumerating the grid would
        // change the collection.
        foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => !r.Cells[0].Value.ToString().EndsWith("alice.pst")).ToList())
            grid.Rows.Remove(row);
        grid.Rows[0].Cells[1].Value = "jsmith";
        bool detailsGiven = false;
        // Exchange details are filled in only once; the status report is offered to the callback
        // at every tick, so OK is clicked on the first tick where it is enabled.
        alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"), null, dialog =>
        {
            if (dialog is ExchangeDtlsForm && !detailsGiven)
            {
                detailsGiven = true;
                ImportTests.FillDetails(dialog, "Passw0rd!", "Mailbox Database", "CN=Users");
            }
            StatusReport report = dialog as StatusReport;
            if (report != null && report.btnOk.Enabled)
                report.btnOk.PerformClick();
        });
        Assert.Equal(new[] { "MS Outlook PST file(s) imported into the Exchange Server successfully !!" }, alerts);
        // The Inbox now holds alice's two items alongside the mailbox's own four reports, with
        // subjects sorted ordinally.
        Assert.Contains("Inbox: Holiday photos from alice; Meeting notes of alice; Weekly report 1 for John Smith; Weekly report 2 for John Smith; Weekly report 3 for John Smith; Weekly report 4 for John Smith",
            StandIns.MailboxContents("jsmith"));
        // After the import the share folder is gone, while the original file stays where it was.
        Assert.False(Directory.Exists("/PC01/PrinoVexPST$"));
        Assert.True(File.Exists("/PC01/C$/Users/alice/Documents/alice.pst"));
        // A successful import leaves the main window closed, so this test has no Close in a
        // finally block.
        Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void SizesAreToldInWholeKilobytesAndAtLeastOne()
    {
        SearchNotifications.SearchNotifier notifier = new SearchNotifications.SearchNotifier();
        List<string> told = new List<string>();
        // Results arrive on other threads, so the list is locked; each result is recorded as host,
        // name, size text and folder.
        notifier.ResultFound += (host, name, size, folder) => { lock (told) told.Add(host + " " + name + " " + size + " " + folder); };
        // A stored file name, no search result, is passed over and the results after it are told.
        notifier.StorePstList(new ArrayList { "C:\\a.pst" });
        ListHolder.ItemList list = new ListHolder.ItemList();
        // Sizes are in bytes and shown in whole kilobytes rounded down, with at least 1: 500 and 0
        // show as 1 KB, 2047 as 1 KB and 2048 as 2 KB.
        list.SetItems("PC01", new ArrayList { new ItemModels.ItemDescriptor("a.pst", "C:\\", 500), new ItemModels.ItemDescriptor("b.pst", "C:\\", 2047),
            new ItemModels.ItemDescriptor("c.pst", "C:\\", 2048), new ItemModels.ItemDescriptor("d.pst", "C:\\", 0) });
        notifier.AddSearchResult(ref list);
        // Polls up to 100 times at 50 ms intervals, about 5 s, until all four results are in.
        for (int i = 0; i < 100 && told.Count < 4; i++)
            Thread.Sleep(50);
        Assert.Equal(new[] { "PC01 a.pst 1 KB C:\\", "PC01 b.pst 1 KB C:\\", "PC01 c.pst 2 KB C:\\", "PC01 d.pst 1 KB C:\\" }, told);
    }

    [Fact]
    public void ACancelledSearchEndsWithoutSearching()
    {
        StandIns.FreshComputers();
        SearchManager manager = new SearchManager(new ArrayList { "PC01" }, "C:\\Users\\", ImportTests.Admin, "Passw0rd!", "corp.local", "pst");
        List<string> found = new List<string>();
        ManualResetEvent ended = new ManualResetEvent(false);
        manager.evntUpdateFileUI += (host, name, size, folder) => found.Add(name);
        manager.CancelSearch(true);
        // The end-of-search handler is attached after cancelling and is still expected to fire
        // within 5 s.
        manager.evntUpdateStatus += () => ended.Set();
        Assert.True(ended.WaitOne(5000));
        // Nothing is reported, even though the fresh PC01 holds PST files under C:\Users.
        Assert.Empty(found);
    }
}
