/*
 * Drives the main window through its menu items, tool buttons and welcome links and checks what
 * each one opens: the refusal of a second start, the demo caption and menus, switching between the
 * welcome and export pages, the log viewer, About, activation, help and chat launches, and the
 * exit question. Every test builds the window with Open and ends with Close, which sets the
 * window's close flag before closing and disposing it. Close runs outside Ui.Run, where no message
 * box would be answered. Dialogs that open during an action go through Ui.Run, which returns the
 * message box texts in the order they appeared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.ExportImportMigration;
using PrinoVex.Gadgets;
using PrinoVex.UIFramework;
using Xunit;

/// <summary>
/// The main window's own jobs: start, navigation, log, About, activation, help and exit.
/// </summary>
public class MainWindowTests
{
    /// <summary>
    /// The caption is checked both at start and after a refused activation, so a failed activation
    /// must leave it unchanged.
    /// </summary>
    const string Title = "PrinoVex Exchange Export v2.0 - Demo Version";

    /// <summary>
    /// Pumps messages for 300 ms after showing, so that load handlers have run and the welcome page
    /// is in place before any control is read.
    /// </summary>
    internal static MainForm Open()
    {
        MainForm form = new MainForm();
        form.Show();
        Ui.Pump(300);
        return form;
    }

    internal static void Close(MainForm form)
    {
        form.m_flg_Close = 1;
        form.Close();
        form.Dispose();
    }

    /// <summary>
    /// Menu items are private fields, so they are fetched by name; PerformClick raises the same
    /// handler a user click would.
    /// </summary>
    static void ClickItem(MainForm form, string field)
    {
        Ui.Get<ToolStripItem>(form, field).PerformClick();
    }

    [Fact]
    public void SecondStartShowsTheAlertAndExits()
    {
        // The instance file is named after the running executable and kept in the temp folder, so
        // Main and Util.checkPrevInstance in this test host read the same file.
        string instanceFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".instance");
        // A live process supplies a real id and start time, so the recorded earlier copy looks
        // like it is still running.
        using (Process other = Process.Start("sleep", "30"))
        {
            // The file holds the id and the start-time ticks separated by one space; the check at
            // the end expects a fresh start to write its own record in the same form.
            File.WriteAllText(instanceFile, other.Id + " " + other.StartTime.Ticks);
            // Main is invoked by reflection; Ui.Run answers the alert with OK and collects its
            // text.
            List<string> alerts = Ui.Run(() => Ui.Call(typeof(Startup.AppStartup), "Main"));
            Assert.Equal(new[] { "An instance of this application is already running. Please close the previous instance and launch the application again." }, alerts);
            Assert.Empty(Application.OpenForms.Cast<Form>().OfType<MainForm>());
            // Killing the process and waiting for it ensures the recorded copy has ended before
            // the instance check runs again.
            other.Kill();
            other.WaitForExit();
        }
        // The copy that wrote the file has ended, so this one may start, and records itself.
        Assert.False(Util.checkPrevInstance());
        // The file now begins with this process's id, so the check has replaced the old record
        // with its own.
        Assert.StartsWith(Process.GetCurrentProcess().Id + " ", File.ReadAllText(instanceFile));
    }

    [Fact]
    public void StartShowsTheDemoVersionWithMenuToolBarsAndWelcomePage()
    {
        MainForm form = Open();
        try
        {
            Assert.Equal(Title, form.Text);
            // Exactly two top-level menus are expected, compared by their texts with their
            // accelerator ampersands.
            Assert.Equal(new[] { "&Actions", "&Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.IsType<WelCome>(form.contentPanel.Controls[0]);
            // The welcome button is disabled while its own page is shown, and activation stays
            // available in the demo.
            Assert.False(form.welcomeButton.Enabled);
            Assert.True(form.productActivateToolStripMenuItem.Enabled);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void WelcomeLinkAndExportButtonOpenTheExportPageAndWelcomeComesBack()
    {
        MainForm form = Open();
        try
        {
            // The welcome page's link handler is called directly with a null sender and null
            // arguments, and it works with both.
            Ui.Call(Ui.Get<WelCome>(form, "welcomePage"), "lnkExport_LinkClicked", null, null);
            // The export page shows a Processing dialog; waiting for it to close keeps the next
            // assertions from seeing a half-built page.
            Ui.WaitForProcessing();
            Assert.IsType<ExportToPstUsrCntrl>(form.contentPanel.Controls[0]);
            form.welcomeButton.PerformClick();
            Assert.IsType<WelCome>(form.contentPanel.Controls[0]);
            form.exportToPstButton.PerformClick();
            Ui.WaitForProcessing();
            // The panel holds the very object stored in m_ExprttopstUC, not some other instance.
            Assert.Same(form.m_ExprttopstUC, form.contentPanel.Controls[0]);
            // The buttons mark the current page: the shown page's button is disabled and the
            // others are enabled.
            Assert.True(form.welcomeButton.Enabled);
            Assert.False(form.exportToPstButton.Enabled);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void ViewLogShowsWhatTheProgramLogged()
    {
        // The log goes to the program's folder, where View Log reads it; here that is the test
        // host's folder.
        string line = "log line " + Guid.NewGuid();
        // The log has a fixed file name beside the startup path, which is where View Log reads it.
        string log = Path.Combine(Application.StartupPath, "PrinoVex Exchange ExportImport Wizard.txt");
        // Configuring logging creates the one file appender that is then pointed at this path;
        // Single throws unless there is exactly one.
        Logging.ExceptionLogger.ConfigureLogging();
        log4net.Appender.FileAppender appender = ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.Appenders.OfType<log4net.Appender.FileAppender>().Single();
        appender.File = log;
        // In log4net, setting File alone does not move the output; ActivateOptions reopens the
        // appender on the new file.
        appender.ActivateOptions();
        Logging.ExceptionLogger.LogInformation(line);
        MainForm form = Open();
        try
        {
            string shown = null;
            // The log viewer is modal, so its text is read inside the dialog callback, and Cancel
            // closes it so that the click can return.
            Ui.Run(() => ClickItem(form, "viewLogToolStripMenuItem"), null, dialog =>
            {
                shown = Ui.Get<TextBox>(dialog, "txtLogView").Text;
                Ui.Get<Button>(dialog, "btnCancel").PerformClick();
            });
            // Each logged line shows the level, two spaces, two colons and then the message, for
            // example "Information  :: log line …".
            Assert.Contains("Information  :: " + line, shown);
            // After showing the log, the viewer must not keep the file open in this process.
            Assert.False(StandIns.HeldOpen(Path.GetFileName(log)));
        }
        finally
        {
            Close(form);
            Logging.ExceptionLogger.ConfigureLogging();
            File.Delete(log);
        }
    }

    [Fact]
    public void AboutShowsNameAndVersionAndOkCloses()
    {
        MainForm form = Open();
        try
        {
            string[] shown = null;
            Form about = null;
            Ui.Run(() => ClickItem(form, "aboutToolStripMenuItem"), null, dialog =>
            {
                about = dialog;
                // The labels are looked up by name in the dialog's own Controls collection, so
                // they have to be its direct children.
                shown = new[] { dialog.Controls["label1"].Text, dialog.Controls["label2"].Text };
                Ui.Get<Button>(dialog, "btnOk").PerformClick();
            });
            Assert.Equal(new[] { "PrinoVex Exchange Export", "Version v2.0" }, shown);
            // Pressing OK may either dispose or just hide the dialog, and both count as closed.
            Assert.True(about.IsDisposed || !about.Visible);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void ActivateSendsTheKeyAndTheLicenceServerRefusesIt()
    {
        MainForm form = Open();
        try
        {
            bool asked = false;
            // The activation dialog has exactly one text box and one button labelled OK; the key
            // is typed and submitted from the callback.
            List<string> alerts = Ui.Run(() => ClickItem(form, "buyToolStripMenuItem"), null, dialog =>
            {
                asked = true;
                dialog.Controls.OfType<TextBox>().Single().Text = "ABCD-1234-EFGH-5678";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.True(asked);
            // The refusal arrives as a single message box, and afterwards the program still
            // reports the demo version and keeps the demo caption.
            Assert.Equal(new[] { "The licence server refused the activation key." }, alerts);
            Assert.False(Util.IsFullVersion());
            Assert.Equal(Title, form.Text);
        }
        finally
        {
            Close(form);
        }
    }

    /// <summary>
    /// Puts first on PATH an executable of the given name that records the argument it is started
    /// with in the returned file; returns PATH as it was.
    /// </summary>
    static string Recorder(string name, out string record)
    {
        // Writes a shell script under the given name into a new temp folder; each run appends its
        // first argument as a line, so repeated opens leave one line each.
        string bin = StandIns.NewFolder();
        record = Path.Combine(bin, "opened");
        File.WriteAllText(Path.Combine(bin, name), "#!/bin/sh\necho \"$1\" >> " + record + "\n");
        // The script has to be executable before a PATH lookup will run it.
        Process.Start("chmod", "+x " + Path.Combine(bin, name)).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Putting the folder first, followed by a colon, shadows any program of the same name
        // elsewhere on PATH.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        return path;
    }

    [Fact]
    public void HelpOpensTheManualThroughTheFileAssociation()
    {
        // A stand-in for the desktop's opener records what it is asked to open.
        string record;
        string path = Recorder("xdg-open", out record);
        MainForm form = Open();
        try
        {
            // Help is opened three ways: the tool button, the menu item and the welcome link, and
            // each must open the same manual.
            form.helpButton.PerformClick();
            ClickItem(form, "viewHelpToolStripMenuItem");
            Ui.Call(Ui.Get<WelCome>(form, "welcomePage"), "lnkHelp_LinkClicked", null, null);
            // Each open runs as a separate process, so the test polls for up to 3 s until three
            // lines have been recorded.
            Ui.Pump(3000, () => File.Exists(record) && File.ReadAllLines(record).Length == 3);
            string manual = Path.Combine(Application.StartupPath, "ExchangeExportHelpManual.pdf");
            Assert.Equal(new[] { manual, manual, manual }, File.ReadAllLines(record));
            // The manual ships beside the built program.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeExportHelpManual.pdf")));
        }
        finally
        {
            // PATH is restored even when an assertion fails.
            Environment.SetEnvironmentVariable("PATH", path);
            Close(form);
        }
    }

    [Fact]
    public void ChatMeNowStartsInternetExplorerWithTheChatAddress()
    {
        string record;
        // The chat button starts a browser by executable name, and the recorder takes that name
        // over on PATH.
        string path = Recorder("IExplore.exe", out record);
        MainForm form = Open();
        try
        {
            // The button is the field toolStripButton4; no message box may appear while it runs.
            List<string> asked = Ui.Run(() => Ui.Get<ToolStripItem>(form, "toolStripButton4").PerformClick());
            Ui.Pump(3000, () => File.Exists(record));
            // The chat address is passed as the only argument.
            Assert.Equal(new[] { "http://messenger.providesupport.com/messenger/ACCOUNT_ID.html" }, File.ReadAllLines(record));
            Assert.Empty(asked);
            Assert.True(form.Visible);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Close(form);
        }
    }

    [Fact]
    public void ExitAsksAndNoKeepsTheWindow()
    {
        MainForm form = Open();
        // Exit from the menu and exit from the tool button each ask the question, and a No answer
        // keeps the window open.
        List<string> asked = Ui.Run(() => ClickItem(form, "exitToolStripMenuItem"), text => DialogResult.No);
        asked.AddRange(Ui.Run(() => Ui.Get<ToolStripItem>(form, "toolStripButton5").PerformClick(), text => DialogResult.No));
        Assert.True(form.Visible);
        // Closing the window directly asks the same question; Yes closes it, which is why this
        // test has no call to Close.
        asked.AddRange(Ui.Run(() => form.Close(), text => DialogResult.Yes));
        Assert.Equal(Enumerable.Repeat("Are you sure, you want to close this application ?", 3), asked);
        Assert.True(form.IsDisposed || !form.Visible);
    }
}
