/*
 * Drives the PST import page and its dialogs through the Ui helper, then reads the directory and
 * mailbox contents back to check what was created and copied. The shared helpers each do one job:
 * NewName makes a random letters-only account name, OpenPage puts a fresh import page into the
 * main form's content panel, CopyOfPst copies the sample PST into a new folder, and FillDetails
 * fills and confirms the Exchange details dialog. Every test that imports a PST calls
 * StandIns.FreshExchange first. Many steps call the page's private handlers by name through
 * Ui.Click and Ui.Call rather than by real clicks.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using Xunit;

/// <summary>
/// Importing PST files into Exchange mailboxes, creating their directory users, against the
/// directory and Exchange stand-ins.
/// </summary>
public class ImportTests
{
    /// <summary>
    /// Distinguished name used as the Exchange user name in FillDetails, for the directory binds in
    /// User, and as the saved user name in the serialization test.
    /// </summary>
    internal const string Admin = "CN=Administrator,CN=Users,DC=corp,DC=local";
    /// <summary>
    /// One shared instance serves every NewName call in the run.
    /// </summary>
    static readonly Random random = new Random();

    /// <summary>
    /// Returns "imp" followed by six random lowercase letters, for example "impqkzbaw". Letters
    /// only are used because the page refuses mailbox names containing spaces or signs. 26^6 gives
    /// about 309 million endings, so two tests picking the same account is unlikely.
    /// </summary>
    internal static string NewName()
    {
        return "imp" + new string(Enumerable.Range(0, 6).Select(i => (char)('a' + random.Next(26))).ToArray());
    }

    internal static ImportToMailBoxUsrCntrl OpenPage(MainForm form)
    {
        // The second constructor argument is passed as the tests need it; its meaning is not
        // asserted here.
        ImportToMailBoxUsrCntrl page = new ImportToMailBoxUsrCntrl(form, true);
        page.Dock = DockStyle.Fill;
        // Clearing first leaves the new page as the only child, which is what the tests later read
        // as contentPanel.Controls[0].
        form.contentPanel.Controls.Clear();
        form.contentPanel.Controls.Add(page);
        Ui.Pump(200);
        return page;
    }

    internal static string CopyOfPst()
    {
        // Each call gets its own new folder, so the file under stubs is never handed to the page
        // or the exporter, and tests never share one PST path.
        string pst = Path.Combine(StandIns.NewFolder(), "archive-2024.pst");
        File.Copy(Path.Combine(StandIns.Repo, "stubs", "exchange", "pst", "archive-2024.pst"), pst);
        return pst;
    }

    /// <summary>Fills the Exchange details form and presses OK.</summary>
    internal static void FillDetails(Form dialog, string password, string store, string ou, string server = "SRV1")
    {
        // The two arrays pair by index: values[2] goes into txtMailStore and values[6] into txtOU,
        // so both must keep the same order and length. Only the first box takes the server
        // argument; txtExchSrvrName is always SRV1.
        string[] values = { server, "corp.local", store, Admin, password, "Users", ou, "SRV1" };
        string[] boxes = { "txtServerName", "txtDomain", "txtMailStore", "txtUsrName", "txtPassword", "txtSysMailboxPath", "txtOU", "txtExchSrvrName" };
        for (int i = 0; i < boxes.Length; i++)
            Ui.Get<TextBox>(dialog, boxes[i]).Text = values[i];
        Ui.Get<Button>(dialog, "btnOk").PerformClick();
    }

    static DirectoryEntry User(string cn, string container)
    {
        return new DirectoryEntry("LDAP://corp.local/CN=" + cn + "," + container + ",DC=corp,DC=local", Admin, "Passw0rd!");
    }

    [Fact]
    public void ImportCreatesTheUserAndItsMailboxAndCopiesThePstIntoIt()
    {
        StandIns.FreshExchange();
        string name = NewName();
        string pst = CopyOfPst();
        // The spaces around the file name belong to it: the serialization test writes the same
        // string and the details form reads it back from there.
        string saved = Path.Combine(Application.StartupPath, " PrinoVexImportSerialization.txt ");
        // Deleted first, so the File.Exists check near the end shows that this import wrote the
        // file.
        File.Delete(saved);
        MainForm form = MainWindowTests.Open();
        ImportToMailBoxUsrCntrl page = OpenPage(form);
        // The dialog handler picks the copied PST in the file dialog that the add handler opens.
        Ui.Run(() => Ui.Click(page, "btnAddPST_Click"), null, dialog => Ui.Choose(dialog, pst));
        DataGridView grid = Ui.Get<DataGridView>(page, "dgViewForPSTColl");
        // Column 1 holds the mailbox name and column 0 the PST path; the name given here becomes
        // the new account's name.
        grid.Rows[0].Cells[1].Value = name;
        // With this box checked, the import writes Duplicate Report.csv to the startup path, which
        // is deleted beforehand so the read below shows only this run.
        Ui.Get<CheckBox>(page, "cbGenDupRep").Checked = true;
        string duplicates = Path.Combine(Application.StartupPath, "Duplicate Report.csv");
        File.Delete(duplicates);
        List<string> rows = new List<string>();
        // The handler is called for each dialog that appears; the flag makes sure the details form
        // is filled only the first time it shows.
        bool detailsGiven = false;
        List<string> alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"), null, dialog =>
        {
            if (dialog is ExchangeDtlsForm && !detailsGiven)
            {
                detailsGiven = true;
                FillDetails(dialog, "Passw0rd!", "Mailbox Database", "OU=Sales");
            }
            StatusReport report = dialog as StatusReport;
            // The status report is read only once its OK button is enabled; until then nothing is
            // collected and the report is left open.
            if (report != null && report.btnOk.Enabled)
            {
                foreach (DataGridViewRow row in report.grdvwComplete.Rows)
                    rows.Add(string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                report.btnOk.PerformClick();
            }
        });
        Assert.Equal(new[] { "MS Outlook PST file(s) imported into the Exchange Server successfully !!" }, alerts);
        // The same PST gives 3 instead of 4 in the second cell when one of its items is reported
        // as a duplicate, as the duplicate-report test shows.
        Assert.Equal(new[] { pst + " 4 1 1 0 0 0" }, rows);
        DirectoryEntry user = User(name, "OU=Sales");
        Assert.Equal(new object[] { name, name, name + "@corp.local" }, new[] { "sAMAccountName", "mailNickname", "userPrincipalName" }.Select(a => user.Properties[a].Value));
        // homeMDB points at the store given in the details form, and homeMTA and
        // msExchHomeServerName at server SRV1.
        Assert.StartsWith("CN=Mailbox Database,", (string)user.Properties["homeMDB"].Value);
        Assert.StartsWith("CN=Microsoft MTA,CN=SRV1,", (string)user.Properties["homeMTA"].Value);
        Assert.EndsWith("/cn=SRV1", (string)user.Properties["msExchHomeServerName"].Value);
        // MailboxContents gives one line per folder, written as the folder path, a colon and the
        // item subjects joined by "; ", with subfolders separated by a backslash.
        List<string> mailbox = StandIns.MailboxContents(name);
        Assert.Contains("Inbox: Conference tickets; Invoice 2024-117; Weekly report 1 for John Smith", mailbox);
        Assert.Contains("Inbox\\Archive 2024: Welcome aboard", mailbox);
        Assert.Contains("Calendar: Annual review", mailbox);
        Assert.Contains("Contacts: Pepper Potts", mailbox);
        Assert.True(File.Exists(saved));
        // Nothing of the PST stood in the new mailbox before: the report has its header only.
        Assert.Equal(new[] { "FolderPath,Subject,SenderEmailAddress" }, File.ReadAllLines(duplicates));
        File.Delete(duplicates);
        // A finished import leaves the main form closed or hidden, so this test does not close it
        // itself.
        Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void EachOptionShowsItsDescriptionAndNextOpensItsPage()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ExportToPstUsrCntrl export = ExportPageTests.OpenPage(form);
            // The export page's add button replaces the content with the migration options page.
            Ui.Get<Button>(export, "btnAddPst").PerformClick();
            MigrationOptionUsrControl options = (MigrationOptionUsrControl)form.contentPanel.Controls[0];
            Label description = Ui.Get<Label>(options, "lblDesc");
            // The description label follows whichever radio button is checked, and it changes as
            // soon as Checked is set.
            Ui.Get<RadioButton>(options, "rbtnImport").Checked = true;
            Assert.StartsWith(" Import to Exchange server :", description.Text);
            Ui.Get<RadioButton>(options, "rbtnExportToPst").Checked = true;
            Assert.StartsWith(" Export to PST :", description.Text);
            // Next with the export option checked returns to an export page; with the import
            // option checked, it opens the import page.
            Ui.Get<Button>(options, "btnNext").PerformClick();
            Ui.WaitForProcessing();
            Assert.IsType<ExportToPstUsrCntrl>(form.contentPanel.Controls[0]);

            Ui.Get<Button>(form.m_ExprttopstUC, "btnAddPst").PerformClick();
            options = (MigrationOptionUsrControl)form.contentPanel.Controls[0];
            Ui.Get<RadioButton>(options, "rbtnImport").Checked = true;
            Ui.Get<Button>(options, "btnNext").PerformClick();
            Assert.IsType<ImportToMailBoxUsrCntrl>(form.contentPanel.Controls[0]);

            // Previous from the import page brings the options page back as the content.
            Ui.Get<Button>(((ImportToMailBoxUsrCntrl)form.contentPanel.Controls[0]), "btn_Previous").PerformClick();
            options = (MigrationOptionUsrControl)form.contentPanel.Controls[0];
            // The second argument answers every message box; answering No to the close question
            // must leave the main form open.
            List<string> asked = Ui.Run(Ui.Get<Button>(options, "btnClose").PerformClick, text => DialogResult.No);
            Assert.Equal(new[] { "Are you sure, you want to close this application ?" }, asked);
            Assert.True(form.Visible);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void TheListTakesPstFilesByDialogFolderAndDropAndRefusesTheSameFileTwice()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ImportToMailBoxUsrCntrl page = OpenPage(form);
            DataGridView grid = Ui.Get<DataGridView>(page, "dgViewForPSTColl");
            string first = CopyOfPst();
            string second = Path.Combine(Path.GetDirectoryName(first), "second.pst");
            File.Copy(first, second);
            // The Demo Version offers no folder and takes one PST only.
            Assert.False(Ui.Get<Button>(page, "btnAddFolder").Enabled);
            Ui.Run(() => Ui.Click(page, "btnAddPST_Click"), null, dialog => Ui.Choose(dialog, first));
            // The second file is refused with the demo-limit message, and the grid keeps only the
            // first path with its placeholder name.
            List<string> alerts = Ui.Run(() => Ui.Click(page, "btnAddPST_Click"), null, dialog => Ui.Choose(dialog, second));
            Assert.Equal(new[] { "Demo version allows only 1 PST file to import." }, alerts);
            Assert.Equal(new[] { first + "|<Enter Mailbox Name>" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value));

            // Adjacent rows go together.
            grid.Rows.Add(second, "<Enter Mailbox Name>");
            grid.Rows.Add("/a/third.pst", "<Enter Mailbox Name>");
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;
            // Rows 0 and 1 are removed in one call, leaving only the third path; removing that one
            // empties the grid.
            Ui.Click(page, "btnRemove_Click");
            Assert.Equal(new[] { "/a/third.pst" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            grid.Rows[0].Selected = true;
            Ui.Click(page, "btnRemove_Click");
            Assert.Equal(0, grid.Rows.Count);
            Ui.Run(() => Ui.Click(page, "btnAddPST_Click"), null, dialog => Ui.Choose(dialog, first));
            DataObject drop = new DataObject(DataFormats.FileDrop, new[] { first });
            // The drop handler is called directly with FileDrop data; a path already in the grid
            // is refused with a message naming it.
            alerts = Ui.Run(() => Ui.Call(page, "ImportToMailBoxUsrCntrl_DragDrop", page, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All)));
            Assert.Equal(new[] { "PST file named \"" + first + "\" is already present in the list." }, alerts);
            drop = new DataObject(DataFormats.FileDrop, new[] { second });
            // A path not yet listed is appended by the drop, giving two rows.
            Ui.Call(page, "ImportToMailBoxUsrCntrl_DragDrop", page, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            Assert.Equal(new[] { first, second }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Import stops while any row still shows the placeholder instead of a mailbox name.
            alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"));
            Assert.Equal(new[] { "please enter the mailbox names in the table corresponding to each pst name." }, alerts);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void MailboxNamesWithSpacesOrSignsOrUsedTwiceAreRefused()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ImportToMailBoxUsrCntrl page = OpenPage(form);
            DataGridView grid = Ui.Get<DataGridView>(page, "dgViewForPSTColl");
            grid.Rows.Add("/a/one.pst", "<Enter Mailbox Name>");
            grid.Rows.Add("/a/two.pst", "<Enter Mailbox Name>");
            List<string> alerts = new List<string>();
            foreach (string name in new[] { "john smith", "john-smith", "john.smith", "jsmith" })
            {
                // The handler checks the current cell, so the edited cell is made current before
                // its value is set; the event arguments give column 1, row 1.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.CurrentCell.Value = name;
                alerts.AddRange(Ui.Run(() => Ui.Call(page, "dgViewForPSTColl_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 1))));
                // Row 0 gets the name only after the first pass, so only the fourth name, equal to
                // row 0's, meets the duplicate check. The first three contain a space, a hyphen
                // and a dot, and each gives the letters-only message.
                grid.Rows[0].Cells[1].Value = "jsmith";
            }
            Assert.Equal(new[] { "Please enter only alphabets from {A to Z} or {a to z}", "Please enter only alphabets from {A to Z} or {a to z}",
                "Please enter only alphabets from {A to Z} or {a to z}", "Mailbox named \"jsmith\" already added in the list" }, alerts);
            // Both rows still hold the same name, since setting a cell value directly skips the
            // end-edit check, so import asks for unique names.
            alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"));
            // A later edit of another row leaves the two names as they are.
            grid.Rows.Add("/a/three.pst", "bwayne");
            grid.CurrentCell = grid.Rows[2].Cells[1];
            Ui.Call(page, "dgViewForPSTColl_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 2));
            alerts.AddRange(Ui.Run(() => Ui.Click(page, "btnImport_Click")));
            Assert.Equal(new[] { "Please enter unique mailbox names to proceed further.", "Please enter unique mailbox names to proceed further." }, alerts);
            // With distinct names in both rows, the import is stopped only by the demo limit on
            // the number of PSTs.
            grid.Rows[1].Cells[1].Value = "mjones";
            Ui.Call(page, "dgViewForPSTColl_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 1));
            alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"));
            Assert.Equal(new[] { "Demo Version allow only one PST file to import at a time." }, alerts);
            // A name with a space set directly is caught at import time; that message ends in a
            // space, unlike the one shown when editing.
            grid.Rows[1].Cells[1].Value = "mary jones";
            alerts = Ui.Run(() => Ui.Click(page, "btnImport_Click"));
            Assert.Equal(new[] { "Please enter only alphabets from {A to Z} or {a to z} " }, alerts);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void ExchangeDetailsAreCheckedAgainstTheDirectory()
    {
        int step = 0;
        ExchangeDtlsForm details = new ExchangeDtlsForm();
        List<string> alerts = Ui.Run(() => details.ShowDialog(), null, dialog =>
        {
            // Each appearance of the details form takes the next case: OK with empty fields, then
            // a wrong password, then an unknown host, then correct details. The form reappears
            // after each failure.
            switch (step++)
            {
                case 0: Ui.Get<Button>(dialog, "btnOk").PerformClick(); break;
                case 1: FillDetails(dialog, "wrong", "Mailbox Database", "CN=Users"); break;
                case 2: FillDetails(dialog, "Passw0rd!", "Mailbox Database", "CN=Users", "nosuchhost"); break;
                case 3: FillDetails(dialog, "Passw0rd!", "Mailbox Database", "CN=Users"); break;
            }
        });
        // Mono's directory client says neither "Logon failure" nor "not operational", so both
        // failures give the message for any other failure.
        string unable = "Unable to connect to the Exchange Server, please try again. \n\nError : The server is not operational.";
        Assert.Equal(new[] { "Please enter all the text fields.", unable, unable }, alerts);
        // Four appearances mean the form kept coming back until the correct details were given.
        Assert.Equal(4, step);
        Assert.True(details.m_bIsSuccessfull);
        Assert.StartsWith("CN=Mailbox Database,", details.m_strHomeMDBPath);
        // A successful check keeps the OU path exactly as it was typed.
        Assert.Equal("CN=Users", details.m_strOUPath);
    }

    [Fact]
    public void AStoreThatNoUserCarriesOpensTheStoreListWhereOneCanBeChosenOrNot()
    {
        int chosen = 0;
        string[] stores = null;
        ExchangeDtlsForm details = new ExchangeDtlsForm();
        List<string> alerts = Ui.Run(() => details.ShowDialog(), null, dialog =>
        {
            // The handler receives both the details form and the store list form; anything other
            // than the list is the details form, and it is refilled.
            if (!(dialog is MaiboxDtlsFrm))
            {
                FillDetails(dialog, "Passw0rd!", "Public Store", "CN=Users");
                return;
            }
            ListBox list = Ui.Get<ListBox>(dialog, "lstStores");
            stores = list.Items.Cast<string>().ToArray();
            // The first time the list appears it is cancelled, which brings the details form back
            // with the same unknown store and a second "does not exist" message. The second time a
            // store is chosen.
            if (chosen++ == 0)
            {
                Ui.Get<Button>(dialog, "btnCancel").PerformClick();
                return;
            }
            list.SelectedItem = "Sales Database";
            Ui.Get<Button>(dialog, "btnOk").PerformClick();
        });
        Assert.Equal(new[] { "MailStore Name does not exist.", "MailStore Name does not exist." }, alerts);
        // The listed stores are sorted before the comparison, so the order the list shows them in
        // does not matter.
        Assert.Equal(new[] { "Mailbox Database", "Sales Database" }, stores.OrderBy(s => s));
        Assert.True(details.m_bIsSuccessfull);
        // After a store is picked from the list, homeMDB points at it and the MTA path at server
        // SRV1.
        Assert.StartsWith("CN=Sales Database,", details.m_strHomeMDBPath);
        Assert.StartsWith("CN=Microsoft MTA,CN=SRV1,", details.m_strHomeMTAPath);
    }

    [Fact]
    public void TypingTheSavedServerNameFillsTheSavedDetails()
    {
        SerializationImport saved = new SerializationImport();
        saved.StrSrzServerName = "SRV1";
        saved.StrSrzDomainName = "corp.local";
        saved.StrSrzMailStorename = "Sales Database";
        saved.StrSrzUserName = Admin;
        saved.StrSrzUserOUPath = "OU=Sales";
        saved.StrSrzSystmMailbxFldrPath = "Users";
        saved.StrSrzExchServerName = "SRV1";
        string file = Path.Combine(Application.StartupPath, " PrinoVexImportSerialization.txt ");
        // The using block closes the file before the form opens it.
        using (FileStream stream = File.Create(file))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, saved);
        try
        {
            ExchangeDtlsForm details = new ExchangeDtlsForm();
            TextBox server = Ui.Get<TextBox>(details, "txtServerName");
            server.Text = "SRV1";
            // Enter on a server name equal to the saved one fills the other boxes from the saved
            // details.
            Ui.Call(details, "txtServerName_KeyDown", server, new KeyEventArgs(Keys.Enter));
            Assert.Equal(new[] { "corp.local", "Sales Database", Admin, "OU=Sales", "Users", "SRV1" },
                new[] { "txtDomain", "txtMailStore", "txtUsrName", "txtOU", "txtSysMailboxPath", "txtExchSrvrName" }.Select(b => Ui.Get<TextBox>(details, b).Text));
            server.Text = "SRV2";
            // A different server name clears the filled boxes again; the domain box is checked as
            // the sample.
            Ui.Call(details, "txtServerName_KeyDown", server, new KeyEventArgs(Keys.D2));
            Assert.Equal("", Ui.Get<TextBox>(details, "txtDomain").Text);
            // A file that does not read as the saved details is closed again.
            File.WriteAllText(file, "not the saved details");
            Ui.Call(details, "txtServerName_KeyDown", server, new KeyEventArgs(Keys.D2));
            // After a failed read, the file must not stay open; HeldOpen checks this by file name.
            Assert.False(StandIns.HeldOpen(Path.GetFileName(file)));
        }
        finally
        {
            // Removes the saved details even when an assertion fails, so they cannot fill the form
            // in later tests.
            File.Delete(file);
        }
    }

    [Fact]
    public void CreateUsersAsksForTheNamesFirstAndNeedsTheFullVersion()
    {
        MainForm form = MainWindowTests.Open();
        try
        {
            ImportToMailBoxUsrCntrl page = OpenPage(form);
            DataGridView grid = Ui.Get<DataGridView>(page, "dgViewForPSTColl");
            // The three clicks go through the checks in order: an empty grid, then a row still
            // showing the placeholder, then a valid name, which the demo version refuses.
            List<string> alerts = Ui.Run(() => Ui.Click(page, "btnCreateUser_Click"));
            grid.Rows.Add("/a/one.pst", "<Enter Mailbox Name>");
            alerts.AddRange(Ui.Run(() => Ui.Click(page, "btnCreateUser_Click")));
            grid.Rows[0].Cells[1].Value = NewName();
            alerts.AddRange(Ui.Run(() => Ui.Click(page, "btnCreateUser_Click")));
            Assert.Equal(new[] { "Please select one or more MS Outlook PST file(s) to import.",
                "Please enter the mailbox names in the table corresponding to each PST name.",
                "Please purchase full version to import the MS Outlook PST file(s) to Exchange mailbox(s)." }, alerts);
        }
        finally
        {
            MainWindowTests.Close(form);
        }
    }

    [Fact]
    public void TheValidatorMatchesAStoreByItsWholeNameAndTellsAMissingFolder()
    {
        ExchangeValidation.ExchangeValidator validator = new ExchangeValidation.ExchangeValidator();
        // A full store name gives NO_ERROR and fills HomeMdb and HomeServerName from the
        // directory.
        Assert.Equal("NO_ERROR", validator.ValidateExchange("SRV1", "corp.local", "Sales Database", Admin, "Passw0rd!", "Users"));
        Assert.StartsWith("CN=Sales Database,", validator.HomeMdb);
        Assert.Equal("/o=Corp/ou=First Administrative Group/cn=Configuration/cn=Servers/cn=SRV1", validator.HomeServerName);
        // Part of a store's name, or a container on the path behind it, is no store.
        foreach (string store in new[] { "Public Store", "Sales", "First Storage Group" })
            Assert.Equal("MAILSTORE_NAME_NOT_FOUND", validator.ValidateExchange("SRV1", "corp.local", store, Admin, "Passw0rd!", "Users"));
        // With both a missing folder and a wrong store, the folder error is reported: the same
        // store under "Users" gives MAILSTORE_NAME_NOT_FOUND instead.
        Assert.Equal("DOMAIN_NAME_INVALID", validator.ValidateExchange("SRV1", "corp.local", "Sales", Admin, "Passw0rd!", "OU=Nowhere"));
    }

    [Fact]
    public void AnExistingUserGetsTheMailboxAttributesOnlyWhenItHasNoMailboxAndAFailureIsTold()
    {
        PrinoVex.ExportImportMigration.ExchangeInfoClass info = new PrinoVex.ExportImportMigration.ExchangeInfoClass();
        info.m_strDomainName = "corp.local";
        info.m_strServerName = "SRV1";
        info.m_strUserName = Admin;
        info.m_strPassword = "Passw0rd!";
        info.m_strUserOUPath = "CN=Users";
        info.m_strHomeMDBPath = "CN=Sales Database,CN=First Storage Group,CN=InformationStore,CN=SRV1";
        info.m_strExchHomeServerName = "/o=Corp/cn=SRV1";
        // The call is made by account name; an account without a mailbox gets mailNickname,
        // homeMDB and msExchHomeServerName taken from info.
        Assert.True(new d.CreateActiveDirUser().CreateMailboxForUser(info, "nmailless"));
        // Ida Lane, before John Smith, has a mail address but no mailNickname.
        Assert.True(new d.CreateActiveDirUser().CreateMailboxForUser(info, "jsmith"));
        DirectoryEntry nora = User("Nora Mailless", "CN=Users");
        Assert.Equal(new object[] { "nmailless", info.m_strHomeMDBPath, info.m_strExchHomeServerName },
            new[] { "mailNickname", "homeMDB", "msExchHomeServerName" }.Select(a => nora.Properties[a].Value));
        // The account that already had a mailbox keeps its own store rather than info's Sales
        // Database, even though the call for it returned true.
        Assert.StartsWith("CN=Mailbox Database,", (string)User("John Smith", "CN=Users").Properties["homeMDB"].Value);
        info.m_strUserOUPath = "OU=Nowhere";
        // An OU path that does not exist makes the call return false.
        Assert.False(new d.CreateActiveDirUser().CreateMailboxForUser(info, NewName()));
    }

    [Fact]
    public void AnItemWhoseSubjectAndSenderStandInTheFolderIsReportedInsteadOfCopied()
    {
        StandIns.FreshExchange();
        string pst = CopyOfPst();
        string report = Path.Combine(StandIns.NewFolder(), "Duplicate Report.csv");
        StatusReport status = new StatusReport(1);
        status.grdvwCurrent.Rows.Add(pst, "", "", "", "", "", "");
        // The exporter moves its row from grdvwCurrent to grdvwComplete when done, so one current
        // row is set up for the one PST.
        ExchangeMigration.ExchangeMailboxExporter exporter = new ExchangeMigration.ExchangeMailboxExporter(status);
        exporter.GenerateDuplicateReport = true;
        // The duplicate report goes through a static writer on the page class; it is closed and
        // set back to null in finally, so the static field holds no closed writer afterwards.
        ImportToMailBoxUsrCntrl.strmWr = new StreamWriter(report);
        try
        {
            exporter.ImportPstFile("jsmith", pst, "SRV1", "corp.local", Admin, "Passw0rd!", "CN=Users");
        }
        finally
        {
            ImportToMailBoxUsrCntrl.strmWr.Close();
            ImportToMailBoxUsrCntrl.strmWr = null;
        }
        // Exactly one line: the item whose subject and sender already stood in the folder, written
        // as folder path, subject and sender. There is no header, because this writer is not
        // opened by the page.
        Assert.Equal(new[] { "\\\\Mailbox - jsmith\\Inbox,Weekly report 1 for John Smith,bwayne@corp.local" }, File.ReadAllLines(report));
        // The reported item appears only once in the folder, while the rest of the PST's Inbox
        // items were added around it.
        Assert.Contains("Inbox: Conference tickets; Invoice 2024-117; Weekly report 1 for John Smith; Weekly report 2 for John Smith; Weekly report 3 for John Smith; Weekly report 4 for John Smith",
            StandIns.MailboxContents("jsmith"));
        Assert.Equal(pst + " 3 1 1 0 0 0", string.Join(" ", status.grdvwComplete.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
        Assert.Equal(0, status.grdvwCurrent.Rows.Count);
    }

    [Fact]
    public void AnImportThatFailsLeavesItsRowRunning()
    {
        StandIns.FreshExchange();
        string missing = Path.Combine(StandIns.NewFolder(), "missing", "gone.pst");
        StatusReport status = new StatusReport(1);
        status.grdvwCurrent.Rows.Add(missing, "", "", "", "", "", "");
        // A missing PST path does not throw here; it only leaves the status rows as they were.
        new ExchangeMigration.ExchangeMailboxExporter(status).ImportPstFile("jsmith", missing, "SRV1", "corp.local", Admin, "Passw0rd!", "CN=Users");
        // The row stays in grdvwCurrent and nothing reaches grdvwComplete, so a failed import is
        // told apart from a finished one.
        Assert.Equal(1, status.grdvwCurrent.Rows.Count);
        Assert.Equal(0, status.grdvwComplete.Rows.Count);
    }
}
