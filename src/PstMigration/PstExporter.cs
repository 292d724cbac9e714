/*
 * Exports one mailbox into a new PST file through two Redemption sessions and reports running
 * per-type item counts to a status form. ConvertMailboxToPst first has createPst log a session on
 * and add a uniquely named PST store. It then optionally adds a Dumpster folder and hands over to
 * logonToExchangeMailbox, which opens a second session on the mailbox and dispatches each
 * top-level folder of every non-public store by its DefaultItemType. Mail folders are rebuilt one
 * by one and copied item by item (calculateParentIDofFolder, createMailTypeFolders, createFolders,
 * exportMails, copyMail); the other folder types are copied whole with CopyTo and counted
 * afterwards. The counters, the current destination folder and the COM references are instance
 * fields shared by all these calls, and grid updates reach the UI thread through
 * statusReport.Invoke. At the end the PST store is saved, both sessions are logged off and the COM
 * objects are released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using Redemption;
using System.Collections;
using log4net;
using log4net.Config;
using PrinoVex.Gadgets;
using PrinoVex.ExportImportMigration;

namespace PstMigration
{
    /// <summary>
    /// Holds the state of one export run: the options, both sessions, the PST store, the folder
    /// being written to and the six item counters. ConvertMailboxToPst sets nothing back to zero,
    /// so counts from an earlier run on the same instance carry into the next.
    /// </summary>
    class PstExporter
    {

        /// <summary>
        /// Static, so every instance writes to the same named log4net logger. Each catch block in
        /// the class writes the message and then the stack trace through it.
        /// </summary>
        public static log4net.ILog logger = log4net.LogManager.GetLogger("ExportToPst class");
        /// <summary>
        /// Static lock object shared by all instances. It is used only around the write of
        /// StaticSettings.Flags.outlookAlertShown in createPst.
        /// </summary>
        private static object syncRoot = new object();

        #region Constants

        /// <summary>
        /// Passed as the format argument of Stores.AddPSTStore when the new PST is created.
        /// </summary>
        private const int PstFormatUnicode = 2;
        /// <summary>
        /// Passed to RDOMail.Delete wherever a mail is removed from the mailbox in delete mode.
        /// </summary>
        private const int HardDelete = 2;
        /// <summary>
        /// Passed to both SaveAs and Import in copyMail. The two calls must use the same format, or
        /// Import would read a file written in another layout.
        /// </summary>
        private const int MsgFormat = 3;

        /// <summary>
        /// The values are compared with the int that RDOFolder.DefaultItemType returns. The number
        /// of each member is what matters, so reordering or renumbering them would send folders to
        /// the wrong branch in every switch below.
        /// </summary>
        private enum FolderItemType
        {
            Mail = 0,
            Appointment = 1,
            Contact = 2,
            Task = 3,
            Journal = 4,
            Note = 5
        }

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Read only by getSubFolderItemCount, where a value of 1 stops a mail folder's own item
        /// count from being added to mailCount.
        /// </summary>
        int mailCountLocked;
        /// <summary>
        /// Set from blnMigDumpster in ConvertMailboxToPst. When true, a Dumpster folder is created
        /// in the PST and deleted items are copied by migrateDumpster, exportMails and
        /// exportMails_prev.
        /// </summary>
        bool exportDumpster;
        /// <summary>
        /// Holds 0 or 1. logonToExchangeMailbox sets it from DeleteAfterExport; 1 makes exportMails
        /// hard-delete each copied mail and changes how it indexes the folder's items.
        /// </summary>
        int deleteMode;
        /// <summary>
        /// Increased by iterateMailboxFolderDeleteMails_prev by the item count of each folder it
        /// empties. In delete mode getSubFolderItemCount copies it into mailCount.
        /// </summary>
        int deletedMailCount;
        /// <summary>
        /// The logonUser passed to ConvertMailboxToPst. getExportItemCount uses it as the key of
        /// the progress row it updates.
        /// </summary>
        string sourceMailbox;
        string logonMailbox;
        /// <summary>
        /// Directory that receives the PST. createPst and getNewPstName combine it with the file
        /// name.
        /// </summary>
        string pstPath;
        /// <summary>
        /// When true, exportMails stops after 50 copied mails in each folder it is called for.
        /// </summary>
        bool isDemo;
        /// <summary>
        /// The form whose Invoke runs the update methods on the UI thread. Its grdvwCurrent grid
        /// holds one row per mailbox in progress, and its grdvwComplete grid receives the final
        /// totals.
        /// </summary>
        StatusReport statusReport;

        #endregion

        #region Global Variable Declaration

        /// <summary>
        /// Running totals shown in the grid columns. Each starts at 0 when the instance is created,
        /// is only ever increased by the export methods (getSubFolderItemCount can also overwrite
        /// mailCount), and is copied into the completed row by removeRowStatus.
        /// </summary>
        int mailCount;
        int calendarCount;
        int contactCount;
        int journalCount;
        int taskCount;
        int noteCount;

        #endregion

        #region Export options

        /// <summary>
        /// Public fields that are also exposed through the Export* properties, so setting either
        /// one changes the same flag. Each flag gates both the dispatch in logonToExchangeMailbox
        /// and the counting in getExportItemCount.
        /// </summary>
        public bool includeNotes;
        public bool includeMails;
        public bool includeContacts;
        public bool includeJournal;
        public bool includeCalendar;
        public bool includeTasks;

        /// <summary>
        /// When FilterByDate is true, exportMails parses StartDate and EndDate with DateTime.Parse
        /// for every mail. A string that does not parse throws inside that mail's try block, so the
        /// mail is logged and counted as skipped instead of being copied.
        /// </summary>
        public bool FilterByDate { get; set; }
        public string ProfileName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// Read once at the start of logonToExchangeMailbox; changing it later has no effect on the
        /// run in progress. When true, each exported mail is hard-deleted from the mailbox after
        /// its copy succeeds.
        /// </summary>
        public bool DeleteAfterExport { get; set; }

        /// <summary>
        /// This property and the five after it wrap the include* fields without adding any logic of
        /// their own.
        /// </summary>
        public bool ExportNotes
        {
            get { return includeNotes; }
            set { includeNotes = value; }
        }

        public bool ExportMails
        {
            get { return includeMails; }
            set { includeMails = value; }
        }

        public bool ExportContacts
        {
            get { return includeContacts; }
            set { includeContacts = value; }
        }

        public bool ExportJournal
        {
            get { return includeJournal; }
            set { includeJournal = value; }
        }

        public bool ExportCalendar
        {
            get { return includeCalendar; }
            set { includeCalendar = value; }
        }

        public bool ExportTasks
        {
            get { return includeTasks; }
            set { includeTasks = value; }
        }

        #endregion

        #region Exchange Variables

        /// <summary>
        /// First session. createPst logs it on with all arguments null, and the PST store is added
        /// through it. createFolders also uses it for GetFolderFromPath, so it must stay logged on
        /// until the export is done.
        /// </summary>
        Redemption.RDOSession rdoSe;
        /// <summary>
        /// The target store. Its Name is cut out of folder paths in GetFolderInstance and put back
        /// into them in createFolders, so both methods rely on the display name given to it in
        /// createPst.
        /// </summary>
        Redemption.RDOPstStore rdoPstStore;

        /// <summary>
        /// The mailbox store being exported at the moment. It is reassigned for each store in
        /// logonToExchangeMailbox's loop and released in releaseResources.
        /// </summary>
        Redemption.RDOStore rdoStr;
        /// <summary>
        /// Top-level "Dumpster" folder in the PST, created only when exportDumpster is true. It
        /// stays null if creation fails, and then createDumpsterSubFolder returns null, so every
        /// dumpster copy into it fails and is logged or swallowed.
        /// </summary>
        Redemption.RDOFolder rdoDFDumpsterFolder;
        Redemption.RDOFolder sourceFolder;

        /// <summary>
        /// Second session, logged on to the source mailbox by logonToExchangeMailbox. Its Stores
        /// collection is the source of everything that is exported.
        /// </summary>
        Redemption.RDOSession rdoSsn;
        /// <summary>
        /// The search folder whose SearchContainers iterateMailboxFolders fills. It must be
        /// assigned before that method is called.
        /// </summary>
        Redemption.RDOSearchFolder rdoMailSearchFolder;
        /// <summary>
        /// The dumpster subfolder most recently made by createDumpsterSubFolder; the deleted items
        /// of the current folder are copied into it.
        /// </summary>
        Redemption.RDOFolder rdoExportFolder;

        /// <summary>
        /// Shared slot for the deleted-items collection of the folder being processed. In
        /// migrateDumpster the recursive calls overwrite it only after the parent's copy loop has
        /// finished, so that loop still reads its own folder's items.
        /// </summary>
        Redemption.RDODeletedItems rdoDeletedItms;

        string exchangeAddress;
        /// <summary>
        /// rdoDestinationFolder is where exportMails copies to; it is set by createMailTypeFolders
        /// or, for mails in the mailbox root, to the PST's IPM root. rdoFolderIn is the result slot
        /// of GetFolderInstance, and null there means no match was found.
        /// </summary>
        Redemption.RDOFolder rdoRootFolder;
        Redemption.RDOFolder rdoDestinationFolder;
        Redemption.RDOFolder rdoMailFolder;
        Redemption.RDOFolder rdoFolderIn;

        #endregion

        #region ProgressBar Deligates

        /// <summary>
        /// These signatures match the update methods, so statusReport.Invoke can run them on the UI
        /// thread with an object[] of arguments. Invoke blocks until the delegate has run there.
        /// </summary>
        public delegate void MailStatusHandler(string s, string source);
        public delegate void TaskStatusHandler(string s, string source);
        public delegate void NoteStatusHandler(string s, string source);
        public delegate void RowStatusHandler(String folderPath);
        public delegate void ContactStatusHandler(string s, string source);
        public delegate void CalendarStatusHandler(string s, string source);
        public delegate void JournalStatusHandler(string s, string source);
        
        #endregion

        #region export to pst

        /// <summary>
        /// Each construction reads the log4net configuration again from the application
        /// configuration. The status form is kept for all later grid updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PstExporter(StatusReport autObjStatus)
        {
                log4net.Config.XmlConfigurator.Configure();
                statusReport = autObjStatus;
        }

        /// <summary>
        /// Function to convert exchange mailbox objects to .pst file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertMailboxToPst(string logonUser, string strPstPath, string logonName, string mailboxName, bool blnMigDumpster, bool blnDemoMode)
        {

            // Every exception in the run ends here and is only logged, so the caller gets no sign
            // of whether the export succeeded.
            try
            {
                // These fields must be set before createPst runs, because it reads pstPath and
                // later methods read the others.
                isDemo = blnDemoMode;
                exportDumpster = blnMigDumpster;
                sourceMailbox = logonUser;
                logonMailbox = logonName;
                pstPath = strPstPath;
                // The PST must exist first, because the Dumpster folder and every export write
                // into rdoPstStore. If createPst fails, only its session is logged off.
                bool status = createPst(logonUser);
                if (status)
                {
                    // The Dumpster folder has to exist before the mailbox walk starts, because
                    // createDumpsterSubFolder adds its subfolders under it.
                    if (exportDumpster)
                    {
                        createDumpsterFolder();
                    }

                    // logonUser is passed as destinationMB, so the PST file name and the progress
                    // row key come from the same value.
                    logonToExchangeMailbox(logonUser, logonName, mailboxName, exportDumpster);

                    // Save the Redemption Type PST Store.
                    try
                    {
                        // Runs after the whole mailbox walk, so everything copied into the PST is
                        // saved in one call. A failure here is logged, and the logoff and release
                        // steps still run.
                        if (rdoPstStore != null)
                            rdoPstStore.Save();
                    }
                    catch (Exception ex)
                    {
                        logger.Error("ExportToPst Class convertMailboxToPst()[RemovePstFromOutlook] : " + ex.Message);
                        logger.Error("Stack Strace ::" + ex.StackTrace);
                    }
                    // Forces a garbage collection before the logoffs, so COM wrappers from the
                    // copy loops that are no longer referenced can be collected first.
                    GC.Collect();
                    // Both sessions are logged off before their COM objects are released in
                    // releaseResources.
                    if (rdoSsn.LoggedOn)
                        rdoSsn.Logoff();
                    if (rdoSe.LoggedOn)
                        rdoSe.Logoff();
                    releaseResources();
                }
                else if (rdoSe != null && rdoSe.LoggedOn)
                {
                    // The PST could not be added after the logon, so the session ends here.
                    rdoSe.Logoff();
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class convertMailboxToPst() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to release Outlook Redemption resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void releaseResources()
        {
            // Decrements the runtime-callable-wrapper count of each object held in a field. The
            // stores are released before the sessions they came from. An exception part way
            // through skips the releases that follow it; it is only logged.
            try
            {
                //releasing Mailbox Store
                if (rdoStr != null)
                    Marshal.ReleaseComObject(rdoStr);

                //releasing Store 
                if (rdoPstStore != null)
                    Marshal.ReleaseComObject(rdoPstStore);

                //Releasing Session
                if (rdoSe != null)
                    Marshal.ReleaseComObject(rdoSe);
                if (rdoSsn != null)
                    Marshal.ReleaseComObject(rdoSsn);

                // The store fields are cleared so the null checks in this method and in
                // ConvertMailboxToPst skip objects that have already been released.
                rdoStr = null;
                rdoPstStore = null;
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class releaseResources() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Creates new .pst file on a location
        /// </summary>
        /// <param name="logonUser">destination file name</param>
        /// <returns>True on success</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool createPst(string logonUser)
        {
            // Stays true only if every step in the try block completes; either catch sets it to
            // false.
            bool status = true;
            String newPstName = null;
            try
            {
                // The PST is named after the mailbox, for example "user.pst" in pstPath. If that
                // file exists, getNewPstName picks the next free numbered name.
                newPstName = logonUser;

                String pstPathName = System.IO.Path.Combine(pstPath, newPstName + ".pst");
                if (File.Exists(pstPathName))
                {
                    newPstName = getNewPstName(pstPath, newPstName);
                    pstPathName = System.IO.Path.Combine(pstPath, newPstName + ".pst");
                }

                // A COMException from creating the session, logging on or AddPSTStore goes to the
                // first catch below, which shows the profile alert.
                rdoSe = new RDOSessionClass();
                rdoSe.Logon(null, null, null, null, null, null);
                // The third argument is the display name of the store, which is also the name
                // GetFolderInstance and createFolders look for inside folder paths.
                rdoPstStore = rdoSe.Stores.AddPSTStore(pstPathName, PstFormatUnicode, newPstName);
                // Validates the IPM folder tree of the new store before any folder is added under
                // its IPMRootFolder.
                rdoPstStore.ValidateIPMTree();

                status = true;
            }
            catch (COMException ex)
            {
                // The alert is shown only while outlookAlertShown is false. Setting it under the
                // shared lock means later failures in the same process only log.
                if (!StaticSettings.Flags.outlookAlertShown)
                {
                    Util.ShowAlert(AppInfo.AppConstants.Vendor, "Error", "Microsoft outlook account not configured properly", Choice.OK, IconType.ERROR);
                    lock (syncRoot)
                    {
                        StaticSettings.Flags.outlookAlertShown = true;
                    }
                }
                logger.Error("ExportToPstUsrCntrl class btnLogOn_Click() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
                status = false;
            }
            catch (Exception ex)
            {
                // Failures that are not COM errors get no alert; the caller sees them only through
                // the false return value.
                logger.Error("ExportToPst Class createPst() : " + ex.Message);
                logger.Error( "Stack Strace ::" + ex.StackTrace);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Adds a folder named "Dumpster" of the Inbox type directly under the PST's IPM root. On
        /// failure the error is logged and rdoDFDumpsterFolder keeps its previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createDumpsterFolder()
        {
            try
            {
                //create dumpster folder in the PST
                rdoDFDumpsterFolder = rdoPstStore.IPMRootFolder.Folders.Add("Dumpster", (int)rdoDefaultFolders.olFolderInbox);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class createDumpsterFolder() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// gives new pst name if file already exists
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getNewPstName(string folderPath, string newPstName)
        {
            // Tries the suffixes (1) through (99) in order and returns the first name whose .pst
            // file does not exist. For example, with user.pst and user(1).pst present, "user"
            // gives "user(2)". If all 99 exist, the loop ends holding "user(99)".
            String pstName = null;
            try
            {
                for (int i = 1; i < 100; i++)
                {
                    pstName = null;
                    pstName = newPstName + "(" + i + ")";
                    if (!File.Exists(Path.Combine(folderPath, pstName + ".pst")))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst class -> getNewPstName():  On " + ex.StackTrace + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            return pstName;
        }


        /// <summary>
        /// Function to Create Folder and return current folder instance.
        /// </summary>
        /// <param name="root">Root folder of the PST</param>
        /// <param name="FolderPath">Current folder path of the folder</param>
        /// <param name="type">Type holding folder type - Integer</param>
        /// <returns>Folder instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder createFolders(RDOFolder root, string FolderPath, int type)
        {
            // Walks FolderPath one backslash-separated part at a time. Each part is reused if
            // GetFolderInstance finds it at the same built path, and otherwise created under the
            // folder found or made for the part before it. The last folder is returned. After an
            // exception, the folder reached so far is returned instead.
            RDOFolder fol = null;
            string[] strAry = null;
            // Starts with two backslashes, so the built path has the same form as an RDO
            // FolderPath with the store name removed. For the parts "Inbox" and "Projects", the
            // built path becomes \\\Inbox and then \\\Inbox\Projects.
            string newPath = "\\\\";

            try
            {
                fol = root;
                // Names that contain a backslash reach this point escaped as %5C, so they stay a
                // single part here.
                strAry = FolderPath.Split(new char[] { '\\' });
                for (int j = 0; j < strAry.Length; j++)
                {
                    // Cleared before each search so that a miss leaves null instead of the folder
                    // found for the previous part.
                    rdoFolderIn = null;
                    string itemPath = strAry[j];
                    newPath = newPath + "\\" + itemPath;
                    // Searches from the store root rather than from fol, and compares the whole
                    // built path as well as the name, so a match can only be a folder at this
                    // exact position.
                    GetFolderInstance(root, itemPath, newPath);
                    if (rdoFolderIn == null)
                    {
                        try
                        {
                            // Undoes the escaping done in calculateParentIDofFolder. %25 is
                            // decoded last so a decoded percent sign cannot pair with the
                            // characters after it. For example, a name written literally as "%2F"
                            // is escaped to "%252F" and decodes back to "%2F", not "/".
                            itemPath = itemPath.Replace("%5C", @"\");
                            itemPath = itemPath.Replace("%2F", @"/");
                            itemPath = itemPath.Replace("%25", @"%");
                            rdoFolderIn = fol.Folders.Add(itemPath, type);
                        }
                        catch (Exception)
                        {
                            // If Add throws, the part is looked up by its path instead, since a
                            // folder of that name may already exist; the path gets back its store
                            // name.
                            rdoFolderIn = rdoSe.GetFolderFromPath(newPath.Insert(2, rdoPstStore.Name));
                        }
                    }
                    // If both Add and the path lookup fail, fol becomes null. The next part then
                    // throws at fol.Folders, and the method returns null.
                    fol = rdoFolderIn;
                }
            }
            catch (Exception ex)
            {
                logger.Error("NsfToPstConversion class -> createFolders() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
            return fol;
        }

      

        /// <summary>
        /// Function to Retrieve Folder Instance from a PST of current folder instance ( made as method to handle recursion. )
        /// </summary>
        /// <param name="folder">Current folder holding folder data</param>
        /// <param name="folName">Folder Name of the current folder</param>
        /// <param name="FolderPath">Folder path of the current folder</param>
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetFolderInstance(RDOFolder folder, String folName, String FolderPath)
        {
            // A depth-first search that reports its match through the rdoFolderIn field instead of
            // returning it, so callers must clear the field first and read it afterwards. The
            // break stops only the level that found the match; the levels above keep scanning.
            try
            {
                int i = 0, count = 0;

                //Getting Root Folder count to iterate based upon the folder count.
                count = folder.Folders.Count;

                //Iterate through each subfolders in PST until the folder is not identified - Depth level search.
                for (i = 1; i <= count; i++)
                {
                    // The cast to RDOFolder2 gives access to FolderPath. An item that does not
                    // support the cast throws and ends the search at this level.
                    RDOFolder2 subFolder = (RDOFolder2)folder.Folders[i];
                    string name = subFolder.Name;
                    string subFolderPath = subFolder.FolderPath;
                    // The store name at the head of the path is removed, which turns
                    // "\\Store\Inbox" into "\\\Inbox" for comparison with the built path; a
                    // folder name holding the store name keeps it.
                    subFolderPath = subFolderPath.Remove(subFolderPath.IndexOf(rdoPstStore.Name, StringComparison.Ordinal), rdoPstStore.Name.Length);
                    // Escapes the name the same way calculateParentIDofFolder escapes its folder
                    // name, so the two match. The percent sign must be escaped first, or the %5C
                    // and %2F added next would be escaped again.
                    name = name.Replace("%", @"%25");
                    name = name.Replace(@"\", @"%5C");
                    name = name.Replace("/", @"%2F");

                    //Checking if the folders are same. if yes make the current folder as sub folder in PST.
                    if ((name.Equals(folName, StringComparison.OrdinalIgnoreCase) && subFolderPath.Equals(FolderPath, StringComparison.OrdinalIgnoreCase)))
                    {
                        rdoFolderIn = subFolder;
                        break;
                    }
                    else if (subFolder.Folders.Count > 0)
                    {
                        GetFolderInstance(subFolder, folName, FolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" NsfToPstConversion -> getFolderInstance() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
 
        /// <summary>
        /// Copies the whole contacts folder under the PST's IPM root, then counts the items of the
        /// source folder and of every folder below it. The counts come from the source, not from
        /// what the copy produced. The dumpster pass runs on its own flag, but
        /// logonToExchangeMailbox only calls this method when includeContacts is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateContacts(RDOFolder inputFolder)
        {
            try
            {
                if (includeContacts)
                {
                    // The copy always lands directly under the IPM root, whatever the depth of the
                    // source folder.
                    inputFolder.CopyTo(rdoPstStore.IPMRootFolder);
                    // getExportItemCount picks the counter from the folder's own DefaultItemType,
                    // so a subfolder of another type is added to that type's counter, and only if
                    // that type's include flag is on.
                    getExportItemCount(inputFolder);
                    getExportContactSubFolderCount(inputFolder);
                }

                if (exportDumpster)
                {
                    migrateDumpster(inputFolder);
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> ExportContacts() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// For this folder and every folder below it that has deleted items, creates a dumpster
        /// subfolder named after the folder, copies the deleted items into it and counts them by
        /// message class. All these subfolders sit flat under Dumpster, not nested the way the
        /// source folders are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateDumpster(RDOFolder inputFolder)
        {
            try
            {
                rdoDeletedItms = inputFolder.DeletedItems;
                // A folder with no deleted items gets no dumpster subfolder, but its subfolders
                // are still visited by the loop below.
                if (rdoDeletedItms.Count > 0)
                {
                    try
                    {
                        rdoExportFolder = createDumpsterSubFolder(inputFolder.Name);
                        RDOMail rdoDltMail = null;
                        for (int j = 1; j <= rdoDeletedItms.Count; j++)
                        {
                            try
                            {
                                // RDODeletedItems is indexed from 1 to Count.
                                rdoDltMail = rdoDeletedItms[j];
                                rdoDltMail.CopyTo(rdoExportFolder);
                                // The class is upper-cased, matched by substring and tested in
                                // this order, so the first hit wins. "IPM.Contact" and
                                // "IPM.DistList" count as contacts, "IPM.TaskRequest" matches
                                // IPM.TASK, and "IPM.Schedule.Meeting.Request" counts as calendar.
                                // Anything not matched, such as "IPM.Note", counts as mail. The
                                // count comes after CopyTo, so an item whose copy throws is not
                                // counted.
                                if (rdoDltMail.MessageClass.ToUpper().Contains("IPM.CONTACT") || rdoDltMail.MessageClass.ToUpper().Contains("IPM.DISTLIST"))
                                {
                                    contactCount++;
                                }
                                else if (rdoDltMail.MessageClass.ToUpper().Contains("IPM.ACTIVITY"))
                                {
                                    journalCount++;
                                }
                                else if (rdoDltMail.MessageClass.ToUpper().Contains("IPM.TASK") || rdoDltMail.MessageClass.ToUpper().Contains("REPORT.IPM.TASK"))
                                {
                                    taskCount++;
                                }
                                else if (rdoDltMail.MessageClass.ToUpper().Contains("IPM.APPOINTMENT") || rdoDltMail.MessageClass.ToUpper().Contains("IPM.SCHEDULE"))
                                {
                                    calendarCount++;
                                }
                                else if (rdoDltMail.MessageClass.ToUpper().Contains("IPM.STICKYNOTE"))
                                {
                                    noteCount++;
                                }
                                else
                                {
                                    mailCount++;
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                // Recursion runs after this folder's own copy loop, whether or not that folder had
                // deleted items.
                foreach (RDOFolder rdoSF in inputFolder.Folders)
                {
                    if (rdoSF != null)
                    {
                        migrateDumpster(rdoSF);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> migrateDumpster() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the item counts of every folder below inputFolder to the counters, depth first; the
        /// folder itself is counted by the caller. The calendar, journal, task and notes variants
        /// below have the same body and each recurses into itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportContactSubFolderCount(RDOFolder inputFolder) 
        {
            try
            {
                for (int folderIterator = 1; folderIterator <= inputFolder.Folders.Count; folderIterator++)
                {
                    RDOFolder rdoSf = inputFolder.Folders[folderIterator];
                    if (rdoSf != null)
                    {
                        getExportItemCount(rdoSf);
                        getExportContactSubFolderCount(rdoSf);
                    }
                }                
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> getExportContactCount() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }


        /// <summary>
        /// Same pattern as migrateContacts, for calendar folders: a whole-folder copy to the PST
        /// root, counts taken from the source tree, then the dumpster pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateCalendar(RDOFolder inputFolder)
        {
            try
            {
                if (includeCalendar)
                {
                    inputFolder.CopyTo(rdoPstStore.IPMRootFolder);
                    getExportItemCount(inputFolder);
                    getExportCalendarSubFolderCount(inputFolder);
                }

                if (exportDumpster)
                {
                    migrateDumpster(inputFolder);
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> ExportCalendar() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the folder's Items.Count to the counter chosen by its DefaultItemType, but only
        /// when that type's include flag is on, and then shows the new cumulative total in the
        /// grid. For example, a contacts folder with 40 items and one subfolder with 10 show 40 and
        /// then 50. Types outside the six enum values are ignored. The date filter and the demo cap
        /// do not apply to these counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportItemCount(RDOFolder inputFolder)
        {
            try
            {
                if (inputFolder != null)
                {
                    int defaultType = inputFolder.DefaultItemType;
                    switch (defaultType)
                    {
                        case (int)FolderItemType.Mail:
                            {
                                if (includeMails)
                                {
                                    mailCount = mailCount + inputFolder.Items.Count;
                                    // Runs updateMailsStatus on the UI thread. The row is found by
                                    // sourceMailbox, so it must match the first cell of a row in
                                    // grdvwCurrent.
                                    statusReport.Invoke(new MailStatusHandler(updateMailsStatus), new object[] { mailCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                        case (int)FolderItemType.Contact:
                            {
                                if (includeContacts)
                                {
                                    contactCount = contactCount + inputFolder.Items.Count;
                                    statusReport.Invoke(new ContactStatusHandler(updateContactsStatus), new object[] { contactCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                        case (int)FolderItemType.Appointment:
                            {
                                if (includeCalendar)
                                {
                                    calendarCount = calendarCount + inputFolder.Items.Count;
                                    statusReport.Invoke(new CalendarStatusHandler(updateCalendarStatus), new object[] { calendarCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                        case (int)FolderItemType.Journal:
                            {
                                if (includeJournal)
                                {
                                    journalCount = journalCount + inputFolder.Items.Count;
                                    statusReport.Invoke(new JournalStatusHandler(updateJournalStatus), new object[] { journalCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                        case (int)FolderItemType.Task:
                            {
                                if (includeTasks)
                                {
                                    taskCount = taskCount + inputFolder.Items.Count;
                                    statusReport.Invoke(new TaskStatusHandler(updateTasksStatus), new object[] { taskCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                        case (int)FolderItemType.Note:
                            {
                                if (includeNotes)
                                {
                                    noteCount = noteCount + inputFolder.Items.Count;
                                    statusReport.Invoke(new NoteStatusHandler(updateNotesStatus), new object[] { noteCount.ToString(), sourceMailbox });
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class getExportItemCount() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }



        /// <summary>
        /// Depth-first count for calendar folders; see getExportContactSubFolderCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportCalendarSubFolderCount(RDOFolder inputFolder)
        {
            try
            {
                for (int folderIterator = 1; folderIterator <= inputFolder.Folders.Count; folderIterator++)
                {
                    RDOFolder rdoSf = inputFolder.Folders[folderIterator];
                    if (rdoSf != null)
                    {
                        getExportItemCount(rdoSf);
                        getExportCalendarSubFolderCount(rdoSf);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> getExportCalendarCount() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as migrateContacts, for journal folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateJournal(RDOFolder inputFolder)
        {
            try
            {

                if (includeJournal)
                {
                    inputFolder.CopyTo(rdoPstStore.IPMRootFolder);
                    getExportItemCount(inputFolder);
                    getExportJournalSubFolderCount(inputFolder);
                }

                if (exportDumpster)
                {
                    migrateDumpster(inputFolder);
                } 

            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> ExportJournal() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportJournalSubFolderCount(RDOFolder inputFolder)
        {
            try
            {
                for (int folderIterator = 1; folderIterator <= inputFolder.Folders.Count; folderIterator++)
                {
                    RDOFolder rdoSf = inputFolder.Folders[folderIterator];
                    if (rdoSf != null)
                    {
                        getExportItemCount(rdoSf);
                        getExportJournalSubFolderCount(rdoSf);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> getExportJournalCount() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

         
        /// <summary>
        /// Same pattern as migrateContacts, for task folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateTasks(RDOFolder inputFolder)
        {
            try
            {
                if (includeTasks)
                {
                    inputFolder.CopyTo(rdoPstStore.IPMRootFolder);
                    getExportItemCount(inputFolder);
                    getExportTaskSubFolderCount(inputFolder);
                }

                if (exportDumpster)
                {
                    migrateDumpster(inputFolder);
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> ExportTasks() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportTaskSubFolderCount(RDOFolder inputFolder)
        {
            try
            {
                for (int folderIterator = 1; folderIterator <= inputFolder.Folders.Count; folderIterator++)
                {
                    RDOFolder rdoSf = inputFolder.Folders[folderIterator];
                    if (rdoSf != null)
                    {
                        getExportItemCount(rdoSf);
                        getExportTaskSubFolderCount(rdoSf);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> getExportTaskCount() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as migrateContacts, for notes folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void migrateNotes(RDOFolder inputFolder)
        {
            try
            {
                if (includeNotes)
                {
                    inputFolder.CopyTo(rdoPstStore.IPMRootFolder);
                    getExportItemCount(inputFolder);
                    getExportNotesSubFolderCount(inputFolder);
                }
                if (exportDumpster)
                {
                    migrateDumpster(inputFolder);
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> ExportNotes() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getExportNotesSubFolderCount(RDOFolder inputFolder)
        {
            try
            {
                for (int folderIterator = 1; folderIterator <= inputFolder.Folders.Count; folderIterator++)
                {
                    RDOFolder rdoSf = inputFolder.Folders[folderIterator];
                    if (rdoSf != null)
                    {
                        getExportItemCount(rdoSf);
                        getExportNotesSubFolderCount(rdoSf);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(" ExportToPst -> getExportNotesCount() : " + ex.Message);
                logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

         /// <summary>
        /// Function to calculate count of all items containing in all subfolders of Root Folder and copy those 
        /// items in created folders in output PST.
        /// </summary>
        /// <param name="root">Parent Folder holding Folder Instance of actual Parent Folder.</param>
        /// <param name="outPFolder">Output Parent folder holding Folder Instance of output PST Parent Folder</param>
        /// <param name="isDumpSet">Boolean to set whether the dumpster folder items to be migrated or not.</param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getSubFolderItemCount(RDOFolder root, RDOFolder outPFolder, bool isDumpSet)
        {
            try
            {
                RDOFolder rdoOutFolder = null;

                foreach (RDOFolder folder in root.Folders)
                {
                    switch (folder.DefaultItemType)
                    {
                        //Add Folders based up on their item type
                        case (int)FolderItemType.Contact:
                            {
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    contactCount = contactCount + rdoDeletedItms.Count;
                                    rdoOutFolder = rdoDFDumpsterFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderContacts);
                                    // Each deleted item must cast to RDOContactItem. An item of
                                    // another type throws, and the catch at the end of the method
                                    // ends this whole call. The other branches follow the same
                                    // rule with their own item types.
                                    foreach (RDOContactItem rdoCtes in rdoDeletedItms)
                                    {
                                        rdoCtes.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                        case (int)FolderItemType.Appointment:
                            {
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    calendarCount = calendarCount + rdoDeletedItms.Count;
                                    rdoOutFolder = rdoDFDumpsterFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderCalendar);
                                    foreach (RDOAppointmentItem rdoappt in rdoDeletedItms)
                                    {
                                        rdoappt.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                        case (int)FolderItemType.Journal:
                            {
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    journalCount = journalCount + rdoDeletedItms.Count;
                                    rdoOutFolder = rdoDFDumpsterFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderJournal);
                                    foreach (RDOJournalItem rdoJrnl in rdoDeletedItms)
                                    {
                                        rdoJrnl.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                        case (int)FolderItemType.Task:
                            {
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    taskCount = taskCount + rdoDeletedItms.Count;
                                    rdoOutFolder = rdoDFDumpsterFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderTasks);
                                    foreach (RDOTaskItem rdoTask in rdoDeletedItms)
                                    {
                                        rdoTask.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                        case (int)FolderItemType.Note:
                            {
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    noteCount = noteCount + rdoDeletedItms.Count;
                                    rdoOutFolder = rdoDFDumpsterFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderNotes);
                                    foreach (RDONoteItem rdoNote in rdoDeletedItms)
                                    {
                                        rdoNote.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                        case (int)FolderItemType.Mail:
                            {
                                // In delete mode mailCount is first replaced by deletedMailCount,
                                // then the folder's items are added unless mailCountLocked is 1,
                                // then its deleted items if isDumpSet is true. Example:
                                // deletedMailCount 30, 5 items and 2 deleted items give 30, then
                                // 35, then 37.
                                if (deleteMode == 1)
                                {
                                    mailCount = deletedMailCount;
                                }
                                if (mailCountLocked != 1)
                                {
                                    mailCount = mailCount + folder.Items.Count;
                                }
                                if (isDumpSet)
                                {
                                    rdoDeletedItms = folder.DeletedItems;
                                    mailCount = mailCount + rdoDeletedItms.Count;
                                    rdoOutFolder = outPFolder.Folders.Add(folder.Name, (int)rdoDefaultFolders.olFolderInbox);
 
                                    foreach (RDOMail rdomMail in rdoDeletedItms)
                                    {
                                        rdomMail.CopyTo(rdoOutFolder);
                                    }
                                }
                            }
                            break;
                    }
                    if (folder.Folders.Count > 0)
                    {//Check if the folder has subfolders or not.
                        getSubFolderItemCount(folder, rdoOutFolder, isDumpSet);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class getSubFolderItemCount() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to add Initial Row for every Mailbox to be exported to PST.
        /// </summary>
        /// <param name="mailbox">Mailbox to be added in the Progress Bar</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addInitialRow(string mailbox)
        {
            try
            {
                statusReport.grdvwCurrent.Rows.Add(mailbox, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class addInitialRow() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Mails status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateMailsStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[1].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateMailsStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Contact status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateContactsStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[2].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateContactsStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Calendar status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateCalendarStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[3].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateCalenderStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Journal status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateJournalStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[4].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateJournalStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Tasks status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateTasksStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[5].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateTasksStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to update Notes status in Progress Bar.
        /// </summary>
        /// <param name="status">Current Status Message to be updated in Progress Bar.</param>
        /// <param name="source">Current Source mailbox address of Progress Bar Row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateNotesStatus(String status, String source)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {
                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        grdrow.Cells[6].Value = status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToExchangeMailBox class updateNotesStatus() : " + ex.Message);
                logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to remove Row from dataGridViewCurrent and add the same row in dataGridViewComplete.
        /// </summary>
        /// <param name="source">Mail Address of the row to be deleted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void removeRowStatus(string source)
        {
            try
            {
                foreach (DataGridViewRow grdrow in statusReport.grdvwCurrent.Rows)
                {

                    if (grdrow.Cells[0].Value.ToString() == source)
                    {
                        statusReport.grdvwComplete.Rows.Add(source, mailCount.ToString(), contactCount.ToString(), calendarCount.ToString(), journalCount.ToString(), taskCount.ToString(), noteCount.ToString());
                        statusReport.grdvwCurrent.Rows.Remove(grdrow);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class removeRowStatus() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }


        #endregion

        #region Exchange mailbox export

        /// <summary>
        /// Function to logon to the Exchange Mailbox and to export its folders to the PST.
        /// </summary>
        /// <param name="destinationMB">Mailbox address used for the Progress Bar Row</param>
        /// <param name="logMB">Logon name parameter to logon to the Mailbox</param>
        /// <param name="mailboxName">Mailbox to logon to</param>
        /// <param name="verifyIntoDumpster">Whether the dumpster items are exported</param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void logonToExchangeMailbox(string destinationMB, string logMB, string mailboxName, bool verifyIntoDumpster)
        {
            // Reset here and set again from DeleteAfterExport, so each call starts from the
            // current value of that property.
            deleteMode = 0;
            try
            {
                if (DeleteAfterExport)
                {
                    deleteMode = 1;
                }

                rdoSsn = new RDOSessionClass();
                try
                {
                    // If mailboxName is empty, no logon is attempted here, and the fallback below
                    // does not run either, since nothing threw.
                    if (!string.IsNullOrEmpty(mailboxName))
                    {
                        if (!string.IsNullOrEmpty(logMB))
                        {
                            rdoSsn.LogonExchangeMailbox(mailboxName, logMB);
                        }
                        else
                        {
                            rdoSsn.LogonExchangeMailbox(mailboxName, null);
                        }
                    }
                }
                catch (Exception)
                {
                    // Runs only when the logon above throws; it retries with destinationMB and no
                    // logon name. An exception from this retry goes to the outer catch and ends
                    // the method.
                    if (!string.IsNullOrEmpty(destinationMB))
                        rdoSsn.LogonExchangeMailbox(destinationMB, null);
                }


                // Reading Stores.Count checks whether the session is usable. If it throws, the row
                // is moved to the completed grid and nothing is exported.
                try
                {
                    int c = rdoSsn.Stores.Count;
                }
                catch (Exception)
                {
                    statusReport.Invoke(new RowStatusHandler(removeRowStatus), new object[] { destinationMB });
                    return;
                }


                foreach (RDOStore store in rdoSsn.Stores)
                {
                    if (!store.Name.Contains("Public Folders"))
                    {
                        try
                        {
                            rdoStr = store;
                            try
                            {
                                if (includeMails)
                                {
                                    // Mails kept directly in the mailbox root go into the PST's
                                    // IPM root. rdoDestinationFolder is set first because
                                    // exportMails copies into that field.
                                    if (rdoStr.IPMRootFolder != null && rdoStr.IPMRootFolder.Items.Count > 0)
                                    {
                                        rdoDestinationFolder = rdoPstStore.IPMRootFolder;
                                        exportMails(rdoStr.IPMRootFolder, destinationMB);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error("ExportToPst Class logonToExchangeMailbox() migrating root mails: " + ex.Message);
                                logger.Error("Stack Strace ::" + ex.StackTrace);
                            }

                            RDOFolder rdoRootFol = null;
                            // Only the top-level folders are dispatched here. Deeper mail folders
                            // are reached through exportFolderMailsIteration's recursion, and
                            // folders of the other types travel inside their top-level folder's
                            // CopyTo.
                            int c = rdoStr.IPMRootFolder.Folders.Count;
                            for (int folIter = 1; folIter <= c; folIter++)
                            {
                                try
                                {
                                    rdoRootFol = rdoStr.IPMRootFolder.Folders[folIter];
                                    try
                                    {
                                        if (rdoRootFol != null)
                                        {
                                            // The type of the top-level folder decides how its
                                            // whole subtree is handled. A folder whose type is not
                                            // listed is skipped together with its subfolders.
                                            switch (rdoRootFol.DefaultItemType)
                                            {
                                                //Add Folders based up on their item type
                                                case (int)FolderItemType.Mail:
                                                    {
                                                        if (includeMails)
                                                        {
                                                            exportFolderMailsIteration(rdoRootFol, destinationMB);
                                                        }
                                                    }
                                                    break;

                                                case (int)FolderItemType.Task:
                                                    {
                                                        if (includeTasks)
                                                        {
                                                            exportTaskFolderIteration(rdoRootFol);
                                                        }
                                                    }
                                                    break;

                                                case (int)FolderItemType.Journal:
                                                    {
                                                        if (includeJournal)
                                                        {
                                                            exportJournalFolderIteration(rdoRootFol);
                                                        }
                                                    }
                                                    break;

                                                case (int)FolderItemType.Contact:
                                                    {
                                                        if (includeContacts)
                                                        {
                                                            exportContactFolderIteration(rdoRootFol);
                                                        }
                                                    }
                                                    break;

                                                case (int)FolderItemType.Appointment:
                                                    {
                                                        if (includeCalendar)
                                                        {
                                                            exportCalendarFolderIteration(rdoRootFol);
                                                        }
                                                    }
                                                    break;

                                                case (int)FolderItemType.Note:
                                                    {
                                                        if (includeNotes)
                                                        {
                                                            exportNotesFolderIteration(rdoRootFol, destinationMB);
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Error("ExportToPst Class logonToExchangeMailbox() switch for folder DefaultItemtype: " + ex.Message);
                                        logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error("ExportToPst Class logonToExchangeMailbox() For Loop Folder Iteration: " + ex.Message);
                                    logger.Error("Stack Strace ::" + ex.StackTrace);

                                }
                            }

                            // Marks the mailbox as done after each store's walk, using the
                            // counters as they stand at that point.
                            statusReport.Invoke(new RowStatusHandler(removeRowStatus), new object[] { destinationMB });
                        }
                        catch (Exception ex)
                        {
                            logger.Error("ExportToPst Class logonToExchangeMailbox() :[For Loop] " + ex.Message);
                            logger.Error("Stack Strace : " + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class logonToExchangeMailbox() : " + ex.Message);

                logger.Error("Stack Strace : " + ex.StackTrace);


            }
        }

        /// <summary>
        /// Function to export Journal Folders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportJournalFolderIteration(RDOFolder fol)
        {
            try
            {
                migrateJournal(fol);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportJournalFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to export Task Folders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportTaskFolderIteration(RDOFolder fol)
        {
            try
            {
                migrateTasks(fol);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportTaskFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to export Contact Folders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportContactFolderIteration(RDOFolder fol)
        {
            try
            {
                migrateContacts(fol);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportContactFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to export Calendar Folders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportCalendarFolderIteration(RDOFolder fol)
        {
            try
            {
                migrateCalendar(fol);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportCalendarFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to export Note Folders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        /// <param name="destinationMB">Destination MB address</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportNotesFolderIteration(RDOFolder fol, string destinationMB)
        {
            try
            {
                migrateNotes(fol);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportNotesFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to export mail Folders and their subfolders from the mailbox to the PST.
        /// </summary>
        /// <param name="fol">Folder object to be migrated</param>
        /// <param name="destinationMB">Destination MB address</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportFolderMailsIteration(RDOFolder fol, string destinationMB)
        {
            try
            {
                calculateParentIDofFolder(fol);
                exportMails(fol, destinationMB);
                if (fol.Folders.Count > 0)
                {
                    //Iterating folders to Depth 
                    int count = fol.Folders.Count;
                    RDOFolder rdoSbFold = null;
                    //get Sub Folders
                    for (int folderCount = 1; folderCount <= count; folderCount++)
                    {
                        try
                        {
                            rdoSbFold = fol.Folders[folderCount];
                            if (rdoSbFold != null)
                            {
                                exportFolderMailsIteration(rdoSbFold, destinationMB);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("ExportToPst Class ExportFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            logger.Error("Stack Strace ::" + ex.StackTrace);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportFolderIteration() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }        
        
        /// <summary>
        /// Function to copy a mail folder to the PST, deleting the mails from the mailbox when requested.
        /// </summary>
        /// <param name="fol">Object holding the Folder Instance</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportMails_prev(RDOFolder fol)
        {
            try
            {

                if (deleteMode == 0)
                {
                    // Only the top folder's own item count is added here; items in its subfolders
                    // travel with the CopyTo but are not counted.
                    fol.CopyTo(rdoPstStore.IPMRootFolder);
                    mailCount = mailCount + fol.Items.Count;
                }
                if (deleteMode == 1)
                {
                    fol.CopyTo(rdoPstStore.IPMRootFolder);
                    iterateMailboxFolderDeleteMails_prev(fol);
                }
                if (exportDumpster)
                {
                    rdoDeletedItms = fol.DeletedItems;
                    mailCount = mailCount + rdoDeletedItms.Count;
                    rdoExportFolder = rdoDFDumpsterFolder.Folders.Add(fol.Name, (int)rdoDefaultFolders.olFolderInbox);
                    
                    foreach (RDOMail rdoMl in rdoDeletedItms)
                    {
                        copyMail(rdoMl, rdoExportFolder);
                        if (deleteMode == 1)
                        {
                            rdoMl.Delete(HardDelete);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportMails_prev() : " + ex.Message);
                logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Deletes the mails of a folder and all its subfolders from the mailbox, counting them.
        /// </summary>
        /// <param name="root">Parent folder containing all folder & subfolder details</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void iterateMailboxFolderDeleteMails_prev(RDOFolder root)
        {
            try
            {
                deletedMailCount = deletedMailCount + root.Items.Count;
                int mailStoreItemCount = root.Items.Count;
                for (int x = mailStoreItemCount; x > 0; x--)
                {
                    RDOMail rdoMailitems = root.Items[x];
                    rdoMailitems.Delete(HardDelete);
                }

                foreach (RDOFolder folder in root.Folders)
                {
                    iterateMailboxFolderDeleteMails_prev(folder);
                }
            }
            catch(Exception ex)
            {
                logger.Error("ExportToPst class iterateMailboxFolderDeleteMails_prev() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Create destination folder for each source folder
        /// </summary>
        /// <param name="computeType">Types of folders to be created</param>
        /// <param name="stFoldName">Specific Folder that needs to be created</param>
        /// <param name="stFullFolderName">Compelte path of source folder that has to be created</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMailTypeFolders(int computeType, string stFoldName, string stFullFolderName)
        {
            try
            {
                //if the name is "Trash" then replace it with Outlook default string name "Deleted Items".
                String pstFoldName = stFoldName;
                // Exact, case-sensitive match on the whole name, so "trash" or "Trash Old" keep
                // their names.
                if (pstFoldName == "Trash")
                {
                    pstFoldName = "Deleted Items";
                }
                // The destination is cleared so that a failed create leaves null, not the previous
                // folder. copyMail then fails for every mail in this folder, and none is counted
                // or deleted.
                rdoDestinationFolder = null;

                if (rdoDestinationFolder == null)
                {
                    //folder destination is at root.
                    if (computeType == 0)
                    {
                        rdoDestinationFolder = createFolders(rdoPstStore.IPMRootFolder, pstFoldName, (int)rdoDefaultFolders.olFolderInbox);
                        if (rdoDestinationFolder == null)
                        {
                            // The same decoding as in createFolders, done here because this Add
                            // bypasses createFolders.
                            pstFoldName = pstFoldName.Replace("%5C", @"\");
                            pstFoldName = pstFoldName.Replace("%2F", @"/");
                            pstFoldName = pstFoldName.Replace("%25", @"%");
                            rdoDestinationFolder = rdoPstStore.IPMRootFolder.Folders.Add(pstFoldName, (int)rdoDefaultFolders.olFolderInbox);
                        }
                    }
                    //folder destination is not root.
                    else if (computeType > 0)
                    {
                        string pstFolderPath = null;
                        rdoMailFolder = null;
                        pstFolderPath = stFullFolderName;
                        // Here every part named exactly "Trash" is mapped, so "Trash\X" becomes
                        // "Deleted Items\X" and "Trashcan\X" stays.
                        if (pstFolderPath.Contains("Trash"))
                        {
                            pstFolderPath = string.Join("\\", Array.ConvertAll(pstFolderPath.Split('\\'), part => part == "Trash" ? "Deleted Items" : part));
                        }
                        rdoDestinationFolder = createFolders(rdoPstStore.IPMRootFolder, pstFolderPath, (int)rdoDefaultFolders.olFolderInbox);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("NsfToPstConversion class -> createMailTypeFolders() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Prepares the name of the source folder that needs to be migrated
        /// </summary>
        /// <param name="fol">Folder to be migrated</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateParentIDofFolder(RDOFolder fol)
        {
            try
            {
                int computeType = 0;
                string folName = fol.Name;
                string stFullFolderName = fol.Name;

                try
                {
                    stFullFolderName = ((RDOFolder2)fol).FolderPath;

                    string[] strList;
                    char[] charsToTrim = { '\\' };

                    stFullFolderName = stFullFolderName.TrimStart(charsToTrim);

                    //ignoring default - store display name.
                    if (stFullFolderName.IndexOf('\\') > 0)
                    {
                        stFullFolderName = stFullFolderName.Substring(stFullFolderName.IndexOf('\\'));
                    }

                    stFullFolderName = stFullFolderName.TrimStart(charsToTrim);
                    strList = stFullFolderName.Split(charsToTrim);
                    //the number of path parts beyond the first gives the folder depth.
                    if (strList.Length > 0)
                    {
                        computeType = strList.Length - 1;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("ExportToPst Class calculateParentIDofFolder() parentID calculation: " + ex.Message);
                    logger.Error("Stack Strace ::" + ex.StackTrace);
                }
                // Only the single name is escaped; it is used only on the computeType 0 branch.
                // The full path keeps its raw parts.
                folName = folName.Replace("%", @"%25");
                folName = folName.Replace(@"\", @"%5C");
                folName = folName.Replace("/", @"%2F");
                createMailTypeFolders(computeType, folName, stFullFolderName);
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class calculateParentIDofFolder(): " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);

            }
        }        
        /// <summary>
        /// Method for exchange mails-export.
        /// </summary>
        /// <param name="rdoFolder">Object passing the instance of the folder</param>
        /// <param name="destinationMB">Destination mailbox address</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportMails(RDOFolder rdoFolder, string destinationMB)
        {
            try
            {
                // Counts the mails copied in this call, starting at 1, so the demo check stops
                // after 50 copies in each folder. Mails skipped by the date filter do not use up
                // the cap.
                int mailcount = 1;
                // Mails left in the folder because they fall outside the date range.
                int skippedCount = 0;

                int rdoFolderMailCount = rdoFolder.Items.Count;

                if (rdoFolder.Items.Count > 0)
                {
                    // Delete-mode example: 5 mails, with the 2nd outside the range. Pass 1 copies
                    // and deletes m1. Pass 2 reads index 1, finds m2 and skips it. Passes 3 to 5
                    // read index 2 and copy m3, m4 and m5. m2 stays in the folder.
                    for (int rdoMailIterator = 1; rdoMailIterator <= rdoFolderMailCount; rdoMailIterator++)
                    {
                        try
                        {
                            RDOMail rdoMail = null;
                            // In delete mode every exported mail is hard-deleted, while a mail
                            // outside the date range stays at the front, so the next unhandled one
                            // is the first after those skipped. The loop still runs the original
                            // count of times (rdoFolderMailCount), not the current one.
                            if (deleteMode == 1)
                            {
                                rdoMail = rdoFolder.Items[skippedCount + 1];
                            }
                            else
                            {
                                rdoMail = rdoFolder.Items[rdoMailIterator];
                            }
                            if (rdoMail != null)
                            {
                                if (FilterByDate)
                                {
                                    // Both ends of the range are included. A date-only EndDate
                                    // parses to midnight at the start of that day, so mails
                                    // received later that day are left out.
                                    if (!(rdoMail.ReceivedTime >= DateTime.Parse(StartDate) && rdoMail.ReceivedTime <= DateTime.Parse(EndDate)))
                                    {
                                        skippedCount++;
                                        continue;
                                    }
                                }
                                // Checked after the date filter, so only mails that would actually
                                // be copied reach the cap.
                                if (isDemo)
                                {
                                    if (mailcount > 50)
                                    {
                                        break;
                                    }
                                }
                                // copyMail throws on failure, so the counter, the grid update and
                                // the delete below are skipped for that mail.
                                copyMail(rdoMail, rdoDestinationFolder);
                                mailCount++;
                                mailcount++;
                                // Shows the cumulative mailCount for this run, not the count for
                                // this folder.
                                statusReport.Invoke(new MailStatusHandler(updateMailsStatus), new object[] { mailCount.ToString(), destinationMB });
                                if (deleteMode == 1)
                                {
                                    try
                                    {
 
                                        // The delete comes after the copy, so a mail is only
                                        // removed once copyMail has copied it; a failed copy
                                        // throws past it. A failed delete is logged and the loop
                                        // carries on.
                                        rdoMail.Delete(HardDelete);

                                    }
                                    catch (Exception ex)
                                    {
                                        // The mail stays in the folder, in front of the next one.
                                        skippedCount++;
                                        logger.Error("ExportToPst Class ExportMails() deleting mails from exchange: " + ex.Message);
                                        logger.Error("Stack Strace ::" + ex.StackTrace);

                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A mail that failed stays in the folder, in front of the next one.
                            skippedCount++;
                            logger.Error("ExportToPst Class ExportMails() For Loop Mails Iteration: " + ex.Message);
                            logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
                
                try
                {
                    // Deleted items are copied with CopyTo rather than copyMail, and every one
                    // counts as mail whatever its class. They are not deleted in delete mode, and
                    // the demo cap does not limit them.
                    if (exportDumpster)
                    {
                        rdoDeletedItms = rdoFolder.DeletedItems;
                        if (rdoDeletedItms.Count > 0)
                        {
                            RDOMail rdoDltMail = null;
                            try
                            {
                                rdoExportFolder = createDumpsterSubFolder(rdoFolder.Name);
                                for (int j = 1; j <= rdoDeletedItms.Count; j++)
                                {
                                    try
                                    {
                                        rdoDltMail = rdoDeletedItms.Item(j);
 
                                        rdoDltMail.CopyTo(rdoExportFolder);

                                        mailCount++;
                                        statusReport.Invoke(new MailStatusHandler(updateMailsStatus), new object[] { mailCount.ToString(), destinationMB });

                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Error("ExportToPst Class ExportMails() copying dumpster mails: " + ex.Message);
                                        logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
                catch { }
                
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class ExportMails(): " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);

            }
        }
        
        /// <summary>
        /// Function to create DumpsterSubfolder
        /// </summary>
        /// <param name="p">Folder name to be created as Folder at 1st level of dumpster folder</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder createDumpsterSubFolder(string p)
        {
            int n = 1;
            bool isCreated = false;
            RDOFolder rdoDumFol = null;
            try
            {
                // Read before the loop, so that a missing Dumpster folder throws here and is not
                // retried under another name.
                RDOFolders rdoDumFolders = rdoDFDumpsterFolder.Folders;
                do
                {
                    try
                    {
                        rdoDumFol = rdoDumFolders.Add(p, (int)rdoDefaultFolders.olFolderInbox);
                        if (rdoDumFol != null)
                        {
                            isCreated = true;
                        }
                    }
                    catch (Exception)
                    {
                        p = p + (n++);
                    }
                }
                while (!isCreated);

            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst Class createDumpsterFolder(): " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);

            }
            return rdoDumFol;
        }
        
        /// <summary>
        /// Copies a mail item into the destination folder.
        /// </summary>
        /// <param name="sourceMail">source - RDOMail</param>
        /// <param name="rdoDestinationFolder">destination - RDOFolder </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void copyMail(RDOMail sourceMail,RDOFolder rdoDestinationFolder)
        {
            try
            {
             
                    string msgPath;
                    RDOMail destMal;
                    RDOFolder2 rdoDestinationFolder2 = (RDOFolder2)rdoDestinationFolder;
                    if (sourceMail.MessageClass != "IPM.Note" && sourceMail.MessageClass != "IPM.Appointment" && sourceMail.MessageClass != "IPM.Task" && sourceMail.MessageClass != "IPM.TaskRequest.Accept" && sourceMail.MessageClass != "IPM.TaskRequest.Decline" && sourceMail.MessageClass != "IPM.TaskRequest" && sourceMail.MessageClass != "IPM.TaskRequest.Update" && sourceMail.MessageClass != "IPM.Contact")
                    {
                        // Every call writes to the same import.msg in the application folder and
                        // overwrites it, so copyMail calls must not run at the same time.
                        msgPath = Application.StartupPath + "\\import.msg";
                        sourceMail.SaveAs(msgPath, MsgFormat);

                        // The new item is created with the destination folder's default type, not
                        // the source's, and Import then loads the saved MSG into it.
                        destMal = rdoDestinationFolder2.Items.Add(rdoDestinationFolder2.DefaultItemType);
                        destMal.Import(msgPath, MsgFormat);
                        destMal.Sent = true;
                        destMal.Save();
                    }
                    else
                    {
                        // The copy in the PST is marked Sent and saved; the item in the mailbox is
                        // left as it is.
                        destMal = (RDOMail)sourceMail.CopyTo(rdoDestinationFolder2);
                        destMal.Sent = true;
                        destMal.Save();
                    }
                     
                
            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst    ->  copyMail    ->  " + ex.StackTrace + System.Environment.NewLine + ex.Message);
                // The caller must not count or delete a mail that was not copied.
                throw;
            }
        }
         
        /// <summary>
        /// search mailbox folders and add the mail folders to the search folder containers for recursive search
        /// </summary>
        /// <param name="root">parent folder containing folder details at various depth levels</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void iterateMailboxFolders(RDOFolder root)
        {
            try
            {
                                
                foreach (RDOFolder folder in root.Folders)
                {
                    if (folder.DefaultItemType == (int)FolderItemType.Mail)
                    {
                        rdoMailSearchFolder.SearchContainers.Add(folder);
                    }
                    if (folder.Folders.Count > 0)
                    {
                        iterateMailboxFolders(folder);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error("ExportToPst class iterateMailboxFolders() : " + ex.Message);
                logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion

    }
}
