// Stand-in for Outlook Redemption: the sessions, stores, folders and items behind the RDO types of
// Redemption.cs, kept as folders and text files on disk (see the top of Redemption.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Redemption
{
    /// <summary>A session: the Exchange mailbox it logged on to and the PST files it opened.</summary>
    public class RDOSessionClass : RDOSession
    {
        private static readonly string[,] StandardFolders =
        {
            { "Inbox", "0" }, { "Sent Items", "0" }, { "Deleted Items", "0" }, { "Drafts", "0" }, { "Outbox", "0" },
            { "Calendar", "1" }, { "Contacts", "2" }, { "Tasks", "3" }, { "Journal", "4" }, { "Notes", "5" }
        };

        private readonly StoreList stores = new StoreList();
        private bool loggedOn;

        public RDOStores Stores
        {
            get
            {
                if (!loggedOn)
                    throw new COMException("The session is not logged on.");
                return stores;
            }
        }

        public bool LoggedOn { get { return loggedOn; } }

        /// <summary>
        /// Only sets the logged-on flag and ignores every argument, so no profile, password or
        /// logon dialog is used. The real Redemption Logon opens a MAPI profile.
        /// </summary>
        public void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailbox)
        {
            loggedOn = true;
        }

        /// <summary>
        /// Opens a mailbox of the Exchange server: the second argument names it (a legacyExchangeDN,
        /// whose last cn= part is the alias, or the alias); without it the first one does. A mailbox
        /// that is not there yet is made with the standard folders, as Exchange does on first logon.
        /// </summary>
        public void LogonExchangeMailbox(string serverName, string mailbox)
        {
            string alias = string.IsNullOrEmpty(mailbox) ? serverName : mailbox;
            if (string.IsNullOrEmpty(alias))
                throw new COMException("No mailbox was given.");
            int cn = alias.LastIndexOf("cn=", StringComparison.OrdinalIgnoreCase);
            if (cn >= 0)
                alias = alias.Substring(cn + 3);

            string root = Environment.GetEnvironmentVariable("EXCHANGE_STANDIN_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exchange");
            Directory.CreateDirectory(root);
            string dir = Directory.GetDirectories(root).FirstOrDefault(d => string.Equals(Path.GetFileName(d), alias, StringComparison.OrdinalIgnoreCase));
            if (dir == null)
            {
                dir = Path.Combine(root, alias);
                MessageFolder.WriteInfo(dir, 0, "");
                for (int i = 0; i < StandardFolders.GetLength(0); i++)
                    MessageFolder.WriteInfo(Path.Combine(dir, StandardFolders[i, 0]), int.Parse(StandardFolders[i, 1]), StandardFolders[i, 0]);
            }
            stores.Add(new FolderStore("Mailbox - " + Path.GetFileName(dir), dir, null));
            loggedOn = true;
        }

        public void Logoff()
        {
            foreach (FolderStore store in stores)
                store.Close();
            stores.Clear();
            loggedOn = false;
        }

        /// <summary>Finds a folder by its path "\\Store name\Folder\Subfolder".</summary>
        public RDOFolder GetFolderFromPath(string path)
        {
            string[] parts = path.TrimStart('\\').Split('\\');
            foreach (FolderStore store in stores)
            {
                if (!string.Equals(store.Name, parts[0], StringComparison.OrdinalIgnoreCase))
                    continue;
                MessageFolder folder = (MessageFolder)store.IPMRootFolder;
                for (int i = 1; i < parts.Length && folder != null; i++)
                    folder = ((FolderList)folder.Folders).Find(parts[i]);
                if (folder != null)
                    return folder;
            }
            throw new COMException("The folder " + path + " was not found.");
        }
    }

    internal class StoreList : List<RDOStore>, RDOStores
    {
        RDOStore RDOStores.this[int index] { get { return this[index - 1]; } }

        /// <summary>Opens the PST file at the path, or creates it when it is not there.</summary>
        public RDOPstStore AddPSTStore(string path, object format, object displayName)
        {
            // A PST file here is a zip archive of folder files, unpacked into a fresh temporary
            // directory. It is not a file in Outlook's PST format, as the real AddPSTStore reads
            // and creates. Changes reach the file only when Save repacks the directory.
            string dir = Path.Combine(Path.GetTempPath(), "pst-" + Guid.NewGuid().ToString("N"));
            bool exists = File.Exists(path);
            if (exists)
                ZipFile.ExtractToDirectory(path, dir);
            else
                MessageFolder.WriteInfo(dir, 0, "");
            string name = displayName as string;
            FolderStore store = new FolderStore(string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(path) : name, dir, path);
            if (!exists)
                store.Save();
            Add(store);
            return store;
        }
    }

    /// <summary>A mailbox (a folder of the Exchange root) or a PST file (unpacked while open).</summary>
    internal class FolderStore : RDOPstStore
    {
        private readonly string rootDir;
        private readonly string pstPath;

        public FolderStore(string name, string rootDir, string pstPath)
        {
            Name = name;
            this.rootDir = rootDir;
            this.pstPath = pstPath;
        }

        public string Name { get; private set; }

        public RDOFolder IPMRootFolder { get { return new MessageFolder(this, null, rootDir); } }

        public void ValidateIPMTree()
        {
            if (!File.Exists(Path.Combine(rootDir, MessageFolder.InfoFile)))
                MessageFolder.WriteInfo(rootDir, 0, "");
        }

        /// <summary>Writes a PST store back to its file.</summary>
        public void Save()
        {
            if (pstPath == null)
                return;
            string temp = pstPath + ".tmp";
            File.Delete(temp);
            ZipFile.CreateFromDirectory(rootDir, temp);
            File.Delete(pstPath);
            File.Move(temp, pstPath);
        }

        /// <summary>
        /// Deletes the unpacked directory of a PST store without saving, so changes not written by
        /// Save are lost. Changes to a real PST store are kept in the file itself.
        /// </summary>
        internal void Close()
        {
            if (pstPath != null && Directory.Exists(rootDir))
                Directory.Delete(rootDir, true);
        }
    }

    /// <summary>A folder: a directory with its ".folder" file, its items and its subfolders.</summary>
    internal class MessageFolder : RDOFolder2
    {
        internal const string InfoFile = ".folder";
        internal readonly string Dir;
        private readonly FolderStore store;
        private readonly MessageFolder parent;

        public MessageFolder(FolderStore store, MessageFolder parent, string dir)
        {
            this.store = store;
            this.parent = parent;
            Dir = dir;
        }

        /// <summary>Creates the folder's directory and writes its default item type and name.</summary>
        internal static void WriteInfo(string dir, int itemType, string name)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, InfoFile), itemType + "\n" + name + "\n");
        }

        private string[] Info
        {
            get
            {
                string file = Path.Combine(Dir, InfoFile);
                return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            }
        }

        public string Name
        {
            get
            {
                string[] info = Info;
                return info.Length > 1 && info[1] != "" ? info[1] : Path.GetFileName(Dir);
            }
        }

        public int DefaultItemType
        {
            get
            {
                string[] info = Info;
                return info.Length > 0 ? int.Parse(info[0]) : 0;
            }
        }

        public string FolderPath { get { return parent == null ? "\\\\" + store.Name : parent.FolderPath + "\\" + Name; } }

        public RDOItems Items { get { return new ItemList(Dir, DefaultItemType); } }

        public RDODeletedItems DeletedItems { get { return new ItemList(Path.Combine(Dir, ".deleted"), DefaultItemType); } }

        public RDOFolders Folders { get { return new FolderList(this, store); } }

        /// <summary>Copies the folder with its items and subfolders (not its deleted items) into another.</summary>
        public RDOFolder CopyTo(object destinationFolder)
        {
            MessageFolder copy = (MessageFolder)((MessageFolder)destinationFolder).Folders.Add(Name, FolderList.DefaultFolderOf(DefaultItemType));
            foreach (RDOMail item in Items)
                item.CopyTo(copy);
            foreach (MessageFolder sub in Folders)
                sub.CopyTo(copy);
            return copy;
        }

        public void Delete()
        {
            Directory.Delete(Dir, true);
        }
    }

    internal class FolderList : RDOFolders
    {
        private static readonly int[] ItemTypeOfDefaultFolder = { 9, 1, 10, 2, 13, 3, 11, 4, 12, 5 };
        private readonly MessageFolder owner;
        private readonly FolderStore store;

        public FolderList(MessageFolder owner, FolderStore store)
        {
            this.owner = owner;
            this.store = store;
        }

        private List<MessageFolder> List
        {
            get
            {
                return Directory.GetDirectories(owner.Dir).Where(d => !Path.GetFileName(d).StartsWith("."))
                    .OrderBy(d => d, StringComparer.Ordinal).Select(d => new MessageFolder(store, owner, d)).ToList();
            }
        }

        /// <summary>The rdoDefaultFolders number whose folders hold items of the given type.</summary>
        internal static int DefaultFolderOf(int itemType)
        {
            for (int i = 0; i < ItemTypeOfDefaultFolder.Length; i += 2)
                if (ItemTypeOfDefaultFolder[i + 1] == itemType)
                    return ItemTypeOfDefaultFolder[i];
            return (int)rdoDefaultFolders.olFolderInbox;
        }

        /// <summary>The item type held by folders of the given rdoDefaultFolders number (mail for others).</summary>
        private static int ItemTypeOf(int folderType)
        {
            for (int i = 0; i < ItemTypeOfDefaultFolder.Length; i += 2)
                if (ItemTypeOfDefaultFolder[i] == folderType)
                    return ItemTypeOfDefaultFolder[i + 1];
            return 0;
        }

        internal MessageFolder Find(string name)
        {
            return List.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public int Count { get { return List.Count; } }

        public RDOFolder this[int index] { get { return List[index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        /// <summary>Adds a subfolder; the type is a default folder number (rdoDefaultFolders).</summary>
        public RDOFolder Add(string name, object type)
        {
            if (Find(name) != null)
                throw new COMException("A folder named " + name + " already exists.");
            int itemType = ItemTypeOf(Convert.ToInt32(type));
            string dirName = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == '\\' || c == '%' ? '_' : c));
            string dir = Path.Combine(owner.Dir, dirName);
            for (int n = 1; Directory.Exists(dir); n++)
                dir = Path.Combine(owner.Dir, dirName + n);
            MessageFolder.WriteInfo(dir, itemType, name);
            return new MessageFolder(store, owner, dir);
        }
    }

    /// <summary>The items of a folder, or its deleted items: the text files of one directory.</summary>
    internal class ItemList : RDOItems, RDODeletedItems
    {
        private static readonly string[] ClassOfItemType = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" };
        private readonly string dir;
        private readonly int itemType;

        public ItemList(string dir, int itemType)
        {
            this.dir = dir;
            this.itemType = itemType;
        }

        private List<MessageItem> List
        {
            get
            {
                if (!Directory.Exists(dir))
                    return new List<MessageItem>();
                return Directory.GetFiles(dir, "*.txt").OrderBy(f => f, StringComparer.Ordinal).Select(f => new MessageItem(dir, f)).ToList();
            }
        }

        public int Count { get { return List.Count; } }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public RDOMail this[int index] { get { return List[index - 1]; } }

        public RDOMail Item(int index)
        {
            return this[index];
        }

        /// <summary>A new item of the given type (0 mail ... 5 note), written to the folder by Save.</summary>
        public RDOMail Add(object type)
        {
            MessageItem item = new MessageItem(dir, null);
            int t = type == null ? itemType : Convert.ToInt32(type);
            item.MessageClass = ClassOfItemType[t >= 0 && t < ClassOfItemType.Length ? t : 0];
            return item;
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    /// <summary>
    /// One item: a text file with "Name: value" lines (MessageClass, Subject, SenderEmailAddress,
    /// ReceivedTime, Sent), an empty line and the body.
    /// </summary>
    internal class MessageItem : RDOContactItem, RDOAppointmentItem, RDOTaskItem, RDOJournalItem, RDONoteItem
    {
        private static readonly object NumberLock = new object();
        private readonly string dir;
        private string file;
        private string body = "";

        public MessageItem(string dir, string file)
        {
            this.dir = dir;
            this.file = file;
            MessageClass = "IPM.Note";
            Subject = "";
            SenderEmailAddress = "";
            ReceivedTime = DateTime.Now;
            if (file != null)
                Read(file);
        }

        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string SenderEmailAddress { get; set; }
        public DateTime ReceivedTime { get; set; }
        public bool Sent { get; set; }

        private void Read(string path)
        {
            string[] lines = File.ReadAllLines(path);
            int i = 0;
            for (; i < lines.Length && lines[i] != ""; i++)
            {
                int colon = lines[i].IndexOf(": ", StringComparison.Ordinal);
                string name = colon < 0 ? lines[i].TrimEnd(':') : lines[i].Substring(0, colon);
                string value = colon < 0 ? "" : lines[i].Substring(colon + 2);
                switch (name)
                {
                    case "MessageClass": MessageClass = value; break;
                    case "Subject": Subject = value; break;
                    case "SenderEmailAddress": SenderEmailAddress = value; break;
                    case "ReceivedTime": ReceivedTime = DateTime.Parse(value, CultureInfo.InvariantCulture); break;
                    case "Sent": Sent = bool.Parse(value); break;
                }
            }
            body = string.Join("\n", lines.Skip(i + 1));
        }

        private void Write(string path)
        {
            StringBuilder text = new StringBuilder();
            text.Append("MessageClass: ").Append(MessageClass).Append('\n');
            text.Append("Subject: ").Append(Subject).Append('\n');
            text.Append("SenderEmailAddress: ").Append(SenderEmailAddress).Append('\n');
            text.Append("ReceivedTime: ").Append(ReceivedTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\n');
            text.Append("Sent: ").Append(Sent).Append("\n\n").Append(body).Append('\n');
            File.WriteAllText(path, text.ToString());
        }

        /// <summary>Writes the item to its file; a new item gets the folder's next number.</summary>
        public void Save()
        {
            if (file == null)
            {
                lock (NumberLock)
                {
                    Directory.CreateDirectory(dir);
                    int next = Directory.GetFiles(dir, "*.txt").Select(f => { int n; return int.TryParse(Path.GetFileNameWithoutExtension(f), out n) ? n : 0; })
                        .DefaultIfEmpty(0).Max() + 1;
                    file = Path.Combine(dir, next.ToString("D6") + ".txt");
                    Write(file);
                }
                return;
            }
            Write(file);
        }

        public object CopyTo(object destinationFolder)
        {
            MessageItem copy = new MessageItem(((MessageFolder)destinationFolder).Dir, null);
            copy.MessageClass = MessageClass;
            copy.Subject = Subject;
            copy.SenderEmailAddress = SenderEmailAddress;
            copy.ReceivedTime = ReceivedTime;
            copy.Sent = Sent;
            copy.body = body;
            copy.Save();
            return copy;
        }

        /// <summary>
        /// Removes the item's file whatever the flags say. The real Delete honours them, for
        /// example by moving the item to Deleted Items. Nothing is ever written to the ".deleted"
        /// directory that DeletedItems reads.
        /// </summary>
        public void Delete(object deleteFlags)
        {
            if (file != null)
                File.Delete(file);
        }

        /// <summary>Writes the item to a file of its own (the .msg format, 3, in the real library).</summary>
        public void SaveAs(string path, object type)
        {
            Write(path);
        }

        /// <summary>Fills the item from a file that SaveAs wrote.</summary>
        public void Import(string path, object type)
        {
            // The type is ignored and the file is parsed as this stub's "Name: value" text. The
            // real Import reads the format the type names, such as .msg.
            Read(path);
        }
    }
}
