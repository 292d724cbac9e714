using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Redemption;
using Xunit;

// WinForms under Mono takes one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's windows: private members, and the modal dialogs that open while an action
/// runs (message boxes are answered, other dialogs are handed to the test).
/// </summary>
static class Ui
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Get<T>(object obj, string name)
    {
        Type type = obj as Type ?? obj.GetType();
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, All);
            if (field != null)
                return (T)field.GetValue(obj is Type ? null : obj);
        }
        throw new MissingFieldException(name);
    }

    public static object Call(object obj, string name, params object[] args)
    {
        Type type = obj as Type ?? obj.GetType();
        MethodInfo method = type.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
        try
        {
            return method.Invoke(obj is Type ? null : obj, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>Raises a control's handler as a click would.</summary>
    public static void Click(object obj, string handler)
    {
        Call(obj, handler, obj, EventArgs.Empty);
    }

    /// <summary>
    /// Runs the action; message boxes that open meanwhile are answered by onMessage (OK by
    /// default), and each other modal dialog is offered to onDialog at every tick until it closes
    /// (or closed at once without onDialog). Returns the texts of the message boxes, in order.
    /// </summary>
    public static List<string> Run(Action action, Func<string, DialogResult> onMessage = null, Action<Form> onDialog = null)
    {
        List<string> messages = new List<string>();
        HashSet<Form> busy = new HashSet<Form>();
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || busy.Contains(form))
                    continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    busy.Add(form);
                    string text = Get<string>(form, "msgbox_text");
                    messages.Add(text);
                    DialogResult answer = onMessage != null ? onMessage(text) : DialogResult.OK;
                    // A worker thread's message box is answered on its own thread.
                    form.BeginInvoke((Action)(() => form.DialogResult = answer));
                    continue;
                }
                if (form.InvokeRequired)
                    continue;
                busy.Add(form);
                // Handled after this tick, so that the timer ticks on in the dialogs it opens.
                Form dialog = form;
                form.BeginInvoke((Action)(() =>
                {
                    if (onDialog != null)
                        onDialog(dialog);
                    else
                        dialog.Close();
                    busy.Remove(dialog);
                }));
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        return messages;
    }

    /// <summary>Answers a file or folder dialog with the given path.</summary>
    public static void Choose(Form dialogForm, string path)
    {
        object dialog = Get<object>(dialogForm, "owner");
        if (dialog is FolderBrowserDialog)
            ((FolderBrowserDialog)dialog).SelectedPath = path;
        else
            ((FileDialog)dialog).FileName = path;
        dialogForm.DialogResult = DialogResult.OK;
    }

    /// <summary>Lets the windows handle their messages for a while, or until the condition holds.</summary>
    public static void Pump(int milliseconds, Func<bool> until = null)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds && (until == null || !until()))
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    /// <summary>Waits until the Processing dialog of the export page has closed.</summary>
    public static void WaitForProcessing()
    {
        Pump(10000, () => !Application.OpenForms.OfType<PrinoVex.ExportMigration.Processing>().Any());
        Pump(200);
    }

    public static TreeNode Node(TreeView tree, string path)
    {
        TreeNodeCollection nodes = tree.Nodes;
        TreeNode node = null;
        foreach (string part in path.Split('\\'))
        {
            node = nodes.Cast<TreeNode>().First(n => n.Text == part);
            nodes = node.Nodes;
        }
        return node;
    }
}

/// <summary>
/// The stand-ins the tests use: a working copy of the Exchange mailboxes, the domain's computers,
/// and the contents of a PST file read back through Redemption.
/// </summary>
static class StandIns
{
    public static readonly string Repo = FindRepo();

    static string FindRepo()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>A fresh copy of the seed mailboxes, made the Exchange server's store.</summary>
    public static string FreshExchange()
    {
        string root = Path.Combine(Path.GetTempPath(), "exchange-test-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Repo, "stubs", "exchange", "mailboxes"), root);
        Environment.SetEnvironmentVariable("EXCHANGE_STANDIN_ROOT", root);
        return root;
    }

    /// <summary>The computers PC01 and PC02 at the file system's root, from their seed.</summary>
    public static void FreshComputers()
    {
        foreach (string pc in new[] { "PC01", "PC02" })
        {
            if (Directory.Exists("/" + pc))
                Process.Start("rm", "-rf /" + pc).WaitForExit();
            Copy(Path.Combine(Repo, "stubs", "computers", pc), "/" + pc);
        }
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "pst-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    /// <summary>
    /// One line per folder of a PST file or mailbox store: its path below the root and the subjects
    /// of its items, e.g. "Inbox\Projects: Project budget; Project kick-off".
    /// </summary>
    public static List<string> Contents(RDOFolder root)
    {
        List<string> lines = new List<string>();
        AddContents(root, "", lines);
        return lines;
    }

    public static List<string> PstContents(string path)
    {
        RDOSession session = new RDOSessionClass();
        session.Logon(null, null, null, null, null, null);
        try
        {
            return Contents(session.Stores.AddPSTStore(path, 2, null).IPMRootFolder);
        }
        finally
        {
            session.Logoff();
        }
    }

    /// <summary>Whether this process holds a file of the given name open.</summary>
    public static bool HeldOpen(string fileName)
    {
        ProcessStartInfo info = new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd");
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (Process ls = Process.Start(info))
            return ls.StandardOutput.ReadToEnd().Contains(fileName);
    }

    public static List<string> MailboxContents(string alias)
    {
        RDOSession session = new RDOSessionClass();
        session.LogonExchangeMailbox("SRV1", alias);
        try
        {
            return Contents(session.Stores[1].IPMRootFolder);
        }
        finally
        {
            session.Logoff();
        }
    }

    static void AddContents(RDOFolder folder, string path, List<string> lines)
    {
        List<string> subjects = new List<string>();
        foreach (RDOMail item in folder.Items)
            subjects.Add(item.Subject);
        subjects.Sort(StringComparer.Ordinal);
        lines.Add(path + ": " + string.Join("; ", subjects));
        foreach (RDOFolder sub in folder.Folders)
            AddContents(sub, path == "" ? sub.Name : path + "\\" + sub.Name, lines);
    }
}
