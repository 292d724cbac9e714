/*
 * Exports mailboxes to PST files and checks the results: the item-count tip, the date filter page
 * whose Export button runs the exporter and shows a status report, each export option, the
 * refusals before an export and the mapping of odd folder names. Most tests first call
 * StandIns.FreshExchange so the mailboxes hold their seed items again after earlier exports or
 * deletions. ExportOne runs the common path: a reset, a new output folder, a page built outside
 * the main form, the test's settings, an export and the PST read back as lines of "folder path:
 * subjects joined by '; '". InFolder and AddMail log on to a mailbox directly, either to change it
 * before an export or to read it afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using PrinoVex.ExportMigration;
using Redemption;
using Xunit;

/// <summary>
/// Exporting mailboxes to PST files: the item count, UsrCntl_DateFilter running PstExporter, its
/// options and refusals, against the Exchange stand-in.
/// </summary>
public class ExportTests
{
    /// <summary>
    /// Appending an alias gives a mailbox's legacy DN; the page's selection entries join this DN,
    /// the server and the display name with ';'.
    /// </summary>
    const string Dn = "/o=Corp/ou=First Administrative Group/cn=Recipients/cn=";

    /// <summary>
    /// These are the lines of a full export of the jsmith seed mailbox; the first line, ": ", is
    /// the root folder with no items, and empty mail folders still appear with nothing after the
    /// colon.
    /// </summary>
    static readonly string[] JohnSmith =
    {
        ": ",
        "Calendar: Team meeting",
        "Contacts: Tony Stark",
        "Deleted Items: ",
        "Drafts: ",
        "Inbox: Weekly report 1 for John Smith; Weekly report 2 for John Smith; Weekly report 3 for John Smith; Weekly report 4 for John Smith",
        "Inbox\\Projects: Project budget; Project kick-off",
        "Journal: Call with the customer",
        "Notes: Parking spot 42",
        "Outbox: ",
        "Sent Items: Re: Weekly report",
        "Tasks: Prepare the quarterly report",
    };

    /// <summary>
    /// Runs the export of the date filter page as its Export button does; returns the alerts and
    /// the rows of the status report's completed grid once its OK is enabled.
    /// </summary>
    static List<string> Export(UsrCntl_DateFilter page, out List<string> completed, out bool runningLeft)
    {
        List<string> rows = new List<string>();
        bool left = false;
        // The callback returns early for any other dialog and while the report's OK button is
        // disabled, so it reads the grids only once the report has finished.
        List<string> alerts = Ui.Run(() => Ui.Get<Button>(page, "btnExport").PerformClick(), null, dialog =>
        {
            StatusReport report = dialog as StatusReport;
            if (report == null || !report.btnOk.Enabled)
                return;
            // Rows still in the current grid mean that a mailbox never finished.
            left = report.grdvwCurrent.Rows.Count != 0;
            foreach (DataGridViewRow row in report.grdvwComplete.Rows)
                rows.Add(string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
            // Clicking OK closes the report so the export click can return.
            report.btnOk.PerformClick();
        });
        completed = rows;
        runningLeft = left;
        return alerts;
    }

    static UsrCntl_DateFilter Page(bool demo, params string[] aliasAndNames)
    {
        ArrayList selected = new ArrayList();
        // Pairs of alias and display name become selection entries, so ("jsmith", "JOHN SMITH")
        // gives Dn + "jsmith;SRV1;JOHN SMITH"; an odd number of arguments throws when it reaches
        // the missing name.
        for (int i = 0; i < aliasAndNames.Length; i += 2)
            selected.Add(Dn + aliasAndNames[i] + ";SRV1;" + aliasAndNames[i + 1]);
        UsrCntl_DateFilter page = new UsrCntl_DateFilter(selected, null, demo, null);
        // The page has no parent form here, so its controls are created explicitly before the test
        // reads or clicks them.
        page.CreateControl();
        return page;
    }

    static void Set(UsrCntl_DateFilter page, string folder, params string[] uncheckedBoxes)
    {
        // Boxes that are not named keep their state, so a test unchecks only the types it wants
        // left out.
        Ui.Get<TextBox>(page, "txtPstPath").Text = folder;
        foreach (string box in uncheckedBoxes)
            Ui.Get<CheckBox>(page, box).Checked = false;
    }

    [Fact]
    public void TheItemCountShowsTheMailboxsCountsPerItemType()
    {
        // The reset makes the counts match the seed mailbox.
        StandIns.FreshExchange();
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl page = ExportPageTests.OpenPage(form);
            TreeView tree = Ui.Get<TreeView>(page, "tvwExchDomain");
            // The context menu acts on the selected node, so that node is selected first.
            tree.SelectedNode = Ui.Node(tree, "CORP.LOCAL\\USERS\\JOHN SMITH");
            string[] shown = null;
            Ui.Run(() => Ui.Click(page, "contextMenuForADTreeView_Click"), null, dialog =>
            {
                FendeVoTip tip = (FendeVoTip)dialog;
                shown = new[] { tip.headerLabel, tip.mailsCountLabel, tip.calendarsCountLabel, tip.contactsCountLabel, tip.journalsCountLabel, tip.taskCountLabel, tip.notesCountLabel }
                    .Select(l => l.Text.Replace(":    ", "")).ToArray();
                tip.Close();
            });
            // There are seven mails (four in Inbox, two in Inbox\Projects and one in Sent Items)
            // and one item of each other type.
            Assert.Equal(new[] { "JOHN SMITH", "7", "1", "1", "1", "1", "1" }, shown);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void CheckedMailboxesAreExportedToOnePstEachAndAgainBesideTheFirst()
    {
        StandIns.FreshExchange();
        string folder = StandIns.NewFolder();
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl tree = ExportPageTests.OpenPage(form);
            TreeView view = Ui.Get<TreeView>(tree, "tvwExchDomain");
            Ui.Node(view, "CORP.LOCAL\\USERS\\JOHN SMITH").Checked = true;
            Ui.Node(view, "CORP.LOCAL\\Sales\\CLARK KENT").Checked = true;
            // Next replaces the tree page in the content panel with the date filter page for the
            // two checked mailboxes.
            tree.btn_Next.PerformClick();
            UsrCntl_DateFilter page = (UsrCntl_DateFilter)form.contentPanel.Controls[0];
            Set(page, folder);
            List<string> completed;
            bool left;
            List<string> alerts = Export(page, out completed, out left);
            // One success alert covers both mailboxes, and no row is left running.
            Assert.Equal(new[] { "Mailbox(s) exported to PST file(s) successfully !!" }, alerts);
            Assert.False(left);
            Assert.Equal(new[] { "CLARK KENT 7 1 1 1 1 1", "JOHN SMITH 7 1 1 1 1 1" }, completed.OrderBy(r => r));
            // Each mailbox goes to its own PST, named after its display name.
            Assert.Equal(JohnSmith, StandIns.PstContents(Path.Combine(folder, "JOHN SMITH.pst")));
            // The second PST must match that mailbox folder for folder, as read from the mailbox
            // itself.
            Assert.Equal(StandIns.MailboxContents("ckent"), StandIns.PstContents(Path.Combine(folder, "CLARK KENT.pst")));

            // Exporting again to the same folder keeps the first files and writes new ones with
            // "(1)" before the extension.
            Export(page, out completed, out left);
            // Ordinal order puts '(' before '.', so each "(1)" file comes before the plain one.
            Assert.Equal(new[] { "CLARK KENT(1).pst", "CLARK KENT.pst", "JOHN SMITH(1).pst", "JOHN SMITH.pst" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    /// <summary>Exports one seed mailbox with the given settings; returns the PST's contents.</summary>
    static List<string> ExportOne(string alias, string name, bool demo, out List<string> completed, Action<UsrCntl_DateFilter> settings)
    {
        // The reset and a fresh output folder make each call independent of earlier tests.
        StandIns.FreshExchange();
        string folder = StandIns.NewFolder();
        UsrCntl_DateFilter page = Page(demo, alias, name);
        Set(page, folder);
        // The settings run after the output folder is set, so a setting may read or change it, and
        // any mailbox change it makes survives the reset.
        settings(page);
        bool left;
        Export(page, out completed, out left);
        // The PST file is the display name plus ".pst" inside the output folder.
        return StandIns.PstContents(Path.Combine(folder, name + ".pst"));
    }

    [Fact]
    public void TheDateFilterKeepsTheMailsReceivedFromTheFirstToTheLastDayInclusive()
    {
        List<string> completed;
        List<string> pst = ExportOne("jsmith", "JOHN SMITH", false, out completed, page =>
        {
            // The range spans three days and includes both end days.
            Ui.Get<CheckBox>(page, "chkFilterByDate").Checked = true;
            Ui.Get<DateTimePicker>(page, "dtpStart").Value = new DateTime(2026, 11, 2);
            Ui.Get<DateTimePicker>(page, "dtpEnd").Value = new DateTime(2026, 11, 4);
        });
        // Two of the four Inbox reports fall in the range; Inbox\Projects and Sent Items keep
        // their folders but hold no mail.
        Assert.Contains("Inbox: Weekly report 1 for John Smith; Weekly report 3 for John Smith", pst);
        Assert.Contains("Inbox\\Projects: ", pst);
        Assert.Contains("Sent Items: ", pst);
        // The calendar item is still exported, so here the dates narrow only the mails, and the
        // row counts two mails.
        Assert.Contains("Calendar: Team meeting", pst);
        Assert.Equal(new[] { "JOHN SMITH 2 1 1 1 1 1" }, completed);
    }

    [Fact]
    public void OnlyTheCheckedItemTypesAreExported()
    {
        List<string> completed;
        // The current path is passed back so that only the mail and contact boxes change; the PST
        // then holds the root and the four other types, with no mail folder and no contacts
        // folder.
        List<string> pst = ExportOne("jsmith", "JOHN SMITH", false, out completed, page => Set(page, Ui.Get<TextBox>(page, "txtPstPath").Text, "chkMails", "chkContacts"));
        Assert.Equal(new[] { ": ", "Calendar: Team meeting", "Journal: Call with the customer", "Notes: Parking spot 42", "Tasks: Prepare the quarterly report" }, pst);
    }

    [Fact]
    public void TheDumpsterOptionExportsTheDeletedItemsUnderTheDumpsterFolder()
    {
        List<string> completed;
        // Deleted items go under a Dumpster folder followed by the source folder's path; the two
        // deleted Inbox items raise the mail count from 7 to 9.
        List<string> pst = ExportOne("jsmith", "JOHN SMITH", false, out completed, page => Ui.Get<CheckBox>(page, "chkDumpster").Checked = true);
        Assert.Contains("Dumpster\\Inbox: Lunch on Friday?; Old newsletter", pst);
        Assert.Equal(new[] { "JOHN SMITH 9 1 1 1 1 1" }, completed);
    }

    [Fact]
    public void DeleteAfterExportEmptiesTheExportedMailFolders()
    {
        List<string> completed;
        List<string> pst = ExportOne("jsmith", "JOHN SMITH", false, out completed, page => Ui.Get<CheckBox>(page, "chkDeleteAfterExport").Checked = true);
        // The PST still holds everything, while only the mailbox's mail folders are emptied; the
        // contact stays.
        Assert.Equal(JohnSmith, pst);
        List<string> left = StandIns.MailboxContents("jsmith");
        Assert.Contains("Inbox: ", left);
        Assert.Contains("Inbox\\Projects: ", left);
        Assert.Contains("Sent Items: ", left);
        Assert.Contains("Contacts: Tony Stark", left);
    }

    [Fact]
    public void DeleteAfterExportWithTheDateFilterDeletesTheMailsInRangeBehindOneOutOfRange()
    {
        List<string> completed;
        List<string> pst = ExportOne("jsmith", "JOHN SMITH", false, out completed, page =>
        {
            Ui.Get<CheckBox>(page, "chkFilterByDate").Checked = true;
            // The range is two days this time, with delete after export turned on.
            Ui.Get<DateTimePicker>(page, "dtpStart").Value = new DateTime(2026, 11, 3);
            Ui.Get<DateTimePicker>(page, "dtpEnd").Value = new DateTime(2026, 11, 4);
            Ui.Get<CheckBox>(page, "chkDeleteAfterExport").Checked = true;
        });
        // Only one report falls in this range, and it is the only one exported.
        Assert.Contains("Inbox: Weekly report 3 for John Smith", pst);
        // The mailbox keeps the other three reports; only the exported one is removed.
        Assert.Contains("Inbox: Weekly report 1 for John Smith; Weekly report 2 for John Smith; Weekly report 4 for John Smith", StandIns.MailboxContents("jsmith"));
    }

    /// <summary>Logs on to a mailbox of the working copy and runs the action on one of its top folders.</summary>
    static void InFolder(string alias, string folderName, Action<RDOFolder> action)
    {
        // Each call uses a new session that logs on to the alias on SRV1 and logs off in the
        // finally block, even when the action throws.
        RDOSession session = new RDOSessionClass();
        session.LogonExchangeMailbox("SRV1", alias);
        try
        {
            // Stores[1] is the first store, because the collections count from 1; Single throws
            // unless exactly one top folder has that name.
            action(session.Stores[1].IPMRootFolder.Folders.Cast<RDOFolder>().Single(f => f.Name == folderName));
        }
        finally
        {
            session.Logoff();
        }
    }

    static void AddMail(string alias, string folderName, string messageClass, string subject)
    {
        InFolder(alias, folderName, folder =>
        {
            // The new item gets its class and subject and is written only when Save is called.
            RDOMail mail = folder.Items.Add(0);
            mail.MessageClass = messageClass;
            mail.Subject = subject;
            mail.Save();
        });
    }

    [Fact]
    public void TheExportChangesNoMailOfTheMailboxAndDeletesOnlyTheMailsItCopied()
    {
        List<string> completed;
        // The draft is added inside the settings action, which runs after the reset, so the draft
        // is present when the export runs.
        ExportOne("jsmith", "JOHN SMITH", false, out completed, page => AddMail("jsmith", "Drafts", "IPM.Note", "Unfinished"));
        bool sent = true;
        // Items[1] is the folder's first item; the export must leave the draft's Sent flag false.
        InFolder("jsmith", "Drafts", drafts => sent = drafts.Items[1].Sent);
        Assert.False(sent);

        // A meeting request is copied through import.msg beside the program, which cannot be
        // written while a folder stands in its place.
        string msg = Path.Combine(Application.StartupPath, "import.msg");
        // Deleting any file at that path first lets CreateDirectory make a folder there.
        File.Delete(msg);
        Directory.CreateDirectory(msg);
        try
        {
            ExportOne("jsmith", "JOHN SMITH", false, out completed, page =>
            {
                AddMail("jsmith", "Inbox", "IPM.Schedule.Meeting.Request", "Planning meeting");
                Ui.Get<CheckBox>(page, "chkDeleteAfterExport").Checked = true;
            });
        }
        finally
        {
            // The folder is removed even when the export throws, so later runs can write the file.
            Directory.Delete(msg);
        }
        // The request cannot be copied, so delete after export leaves it in the Inbox.
        Assert.Contains("Inbox: Planning meeting", StandIns.MailboxContents("jsmith"));
    }

    [Fact]
    public void ADumpsterSubfolderIsGivenUpWhenTheDumpsterFolderIsMissing()
    {
        // An exporter with no mailbox open has no dumpster folder to put the subfolder under.
        PstMigration.PstExporter exporter = new PstMigration.PstExporter(new StatusReport(0));
        System.Threading.Thread thread = new System.Threading.Thread(() => Ui.Call(exporter, "createDumpsterSubFolder", "Inbox"));
        // A background thread cannot keep the test process alive if the call never returns.
        thread.IsBackground = true;
        thread.Start();
        // The call must return within five seconds.
        Assert.True(thread.Join(5000));
    }

    [Fact]
    public void TheDemoVersionExportsAtMostFiftyMailsOfAFolder()
    {
        List<string> completed;
        List<string> pst = ExportOne("mjones", "MARY JONES", true, out completed, page => { });
        // Splitting the Inbox subjects on ';' gives fifty, the demo limit for one folder.
        Assert.Equal(50, pst.Single(l => l.StartsWith("Inbox: ")).Split(';').Length);
        // The row still counts all 53 mails of the mailbox, not the fifty that were copied.
        Assert.Equal(new[] { "MARY JONES 53 1 1 1 1 1" }, completed);
    }

    [Fact]
    public void ExportIsRefusedWithoutAnExistingFolderOrAnItemTypeAndPreviousKeepsTheSelection()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl tree = ExportPageTests.OpenPage(form);
            Ui.Node(Ui.Get<TreeView>(tree, "tvwExchDomain"), "CORP.LOCAL\\USERS\\JOHN SMITH").Checked = true;
            tree.btn_Next.PerformClick();
            UsrCntl_DateFilter page = (UsrCntl_DateFilter)form.contentPanel.Controls[0];
            Button export = Ui.Get<Button>(page, "btnExport");
            // The first click uses the path the page opens with, the second a folder that does not
            // exist, and the third has all six item types unchecked.
            List<string> alerts = Ui.Run(export.PerformClick);
            Set(page, "/no/such/folder");
            alerts.AddRange(Ui.Run(export.PerformClick));
            Set(page, StandIns.NewFolder(), "chkMails", "chkContacts", "chkCalendar", "chkJournal", "chkTasks", "chkNotes");
            alerts.AddRange(Ui.Run(export.PerformClick));
            Assert.Equal(new[] { "Please select an existing folder for the PST files.", "Please select an existing folder for the PST files.",
                "Please select at least one item type to export." }, alerts);
            // None of the refused clicks writes a PST into the new folder.
            Assert.Empty(Directory.GetFiles(Ui.Get<TextBox>(page, "txtPstPath").Text));

            // Previous brings back the same tree page instance, not a new one.
            Ui.Click(page, "btnPrevious_Click");
            Assert.Same(tree, form.contentPanel.Controls[0]);
            // The page keeps its selection, its single domain root and the check on the mailbox,
            // so the tree is not rebuilt.
            Assert.Single(Ui.Get<ArrayList>(tree, "m_objSelectedForExport"));
            Assert.Single(Ui.Get<TreeView>(tree, "tvwExchDomain").Nodes);
            Assert.True(Ui.Node(Ui.Get<TreeView>(tree, "tvwExchDomain"), "CORP.LOCAL\\USERS\\JOHN SMITH").Checked);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void FolderNamesWithBackslashSlashOrPercentAreMappedAsCreateFoldersDoes()
    {
        StandIns.FreshExchange();
        InFolder("jsmith", "Inbox", inbox =>
        {
            // This folder's name holds '%', '/' and spaces, and the folder gets no items.
            inbox.Folders.Add("Plans 50% / Q1", rdoDefaultFolders.olFolderInbox);
            RDOMail mail = inbox.Folders.Add("East\\West", rdoDefaultFolders.olFolderInbox).Items.Add(0);
            mail.Subject = "Across";
            mail.Save();
            // This nested folder's name starts with the PST's name, and its subfolder holds one
            // item.
            mail = inbox.Folders.Add("JOHN SMITH notes", rdoDefaultFolders.olFolderInbox).Folders.Add("Sub", rdoDefaultFolders.olFolderInbox).Items.Add(0);
            mail.Subject = "Deep";
            mail.Save();
        });
        string folder = StandIns.NewFolder();
        // The exporter runs directly, without a page, with only mails turned on.
        PstMigration.PstExporter exporter = new PstMigration.PstExporter(new StatusReport(0));
        exporter.ExportMails = true;
        // Exports the mailbox named by the DN on SRV1 into the output folder as a PST named after
        // the display name.
        exporter.ConvertMailboxToPst("JOHN SMITH", folder, Dn + "jsmith", "SRV1", false, false);
        List<string> pst = StandIns.PstContents(Path.Combine(folder, "JOHN SMITH.pst"));
        // A name keeps its "/" and "%"; a backslash in a name is a path separator of FolderPath,
        // so "East\West" becomes the folder West inside East.
        Assert.Contains("Inbox\\Plans 50% / Q1: ", pst);
        Assert.Contains("Inbox\\East\\West: Across", pst);
        // The PST is named JOHN SMITH too; the folder keeps its whole name and its subfolder.
        Assert.Contains("Inbox\\JOHN SMITH notes\\Sub: Deep", pst);
    }

    [Fact]
    public void MailboxesLeftRunningBecomeErrorRows()
    {
        StandIns.FreshExchange();
        string folder = StandIns.NewFolder();
        // No PST can be made under a name with "/" in it, so that mailbox never finishes.
        UsrCntl_DateFilter page = Page(false, "jsmith", "JOHN SMITH", "bwayne", "BRUCE/WAYNE");
        Set(page, folder);
        List<string> completed;
        bool left;
        List<string> alerts = Export(page, out completed, out left);
        // The mailbox whose name contains '/' is not left in the running grid.
        Assert.False(left);
        // That mailbox shows Error in each of the six count columns, while the other mailbox
        // completes normally.
        Assert.Equal(new[] { "BRUCE/WAYNE Error Error Error Error Error Error", "JOHN SMITH 7 1 1 1 1 1" }, completed.OrderBy(r => r));
        // A single failure alert replaces the success message.
        Assert.Equal(new[] { "Unable to export the following mailbox(s) to PST file(s)." }, alerts);
    }
}
