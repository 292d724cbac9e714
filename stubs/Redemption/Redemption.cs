// Stand-in for the Outlook Redemption library (RDO) with the Exchange server and the PST files
// behind it. Only the types and members that the program calls are here; collections are 1-based.
// The Exchange mailboxes live on disk under EXCHANGE_STANDIN_ROOT (default: "exchange" beside the
// program): a folder per mailbox alias, a folder per mail folder with a ".folder" file (its default
// item type, then its name), one text file per item and the folder's deleted items in ".deleted".
// A PST file is a zip of the same layout. See MessageStore.cs for the work behind these types.
using System;
using System.Collections;

namespace Redemption
{
    /// <summary>Outlook's default folder numbers, as Folders.Add takes them.</summary>
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        olFolderDrafts = 16
    }

    public interface IRDOSession
    {
        RDOStores Stores { get; }
        bool LoggedOn { get; }
        void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailbox);
        void LogonExchangeMailbox(string serverName, string mailbox);
        void Logoff();
        RDOFolder GetFolderFromPath(string path);
    }

    public interface RDOSession : IRDOSession { }

    public interface RDOStores : IEnumerable
    {
        int Count { get; }
        RDOStore this[int index] { get; }
        RDOPstStore AddPSTStore(string path, object format, object displayName);
    }

    public interface RDOStore
    {
        string Name { get; }
        RDOFolder IPMRootFolder { get; }
    }

    public interface RDOPstStore : RDOStore
    {
        void ValidateIPMTree();
        void Save();
    }

    public interface IRDOFolder
    {
        string Name { get; }
        int DefaultItemType { get; }
        RDOItems Items { get; }
        RDOFolders Folders { get; }
        RDODeletedItems DeletedItems { get; }
        RDOFolder CopyTo(object destinationFolder);
        void Delete();
    }

    public interface RDOFolder : IRDOFolder { }

    public interface RDOFolder2 : RDOFolder
    {
        string FolderPath { get; }
    }

    /// <summary>A search folder; the stand-in makes none, so only its type is here.</summary>
    public interface RDOSearchFolder : RDOFolder2
    {
        RDOSearchContainersList SearchContainers { get; }
    }

    public interface RDOSearchContainersList
    {
        void Add(object folder);
    }

    public interface RDOFolders : IEnumerable
    {
        int Count { get; }
        RDOFolder this[int index] { get; }
        RDOFolder Add(string name, object type);
    }

    public interface RDOItems : IEnumerable
    {
        int Count { get; }
        RDOMail this[int index] { get; }
        RDOMail Add(object type);
    }

    public interface RDODeletedItems : IEnumerable
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        RDOMail this[int index] { get; }
        RDOMail Item(int index);
    }

    public interface RDOMail
    {
        string MessageClass { get; set; }
        string Subject { get; set; }
        string SenderEmailAddress { get; set; }
        DateTime ReceivedTime { get; set; }
        bool Sent { get; set; }
        object CopyTo(object destinationFolder);
        void Delete(object deleteFlags);
        void Save();
        void SaveAs(string path, object type);
        void Import(string path, object type);
    }

    public interface RDOContactItem : RDOMail { }
    public interface RDOAppointmentItem : RDOMail { }
    public interface RDOTaskItem : RDOMail { }
    public interface RDOJournalItem : RDOMail { }
    public interface RDONoteItem : RDOMail { }
}
