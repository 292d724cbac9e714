using System;
using System.Windows.Forms;
using log4net;
using Redemption;
using PrinoVex.ExportImportMigration;

namespace ExchangeMigration
{
    /// <summary>
    /// Imports a PST file into an Exchange mailbox through Redemption, and makes the mailbox's
    /// directory user before that. The PST's row of the status report shows the counts per item
    /// type and moves to the completed grid when the import has run through.
    /// </summary>
    class ExchangeMailboxExporter
    {
        public static ILog m_objLogFile = LogManager.GetLogger("ExchangeMailboxExporter class");

        /// <summary>
        /// The folder type (rdoDefaultFolders) that holds each item type, 0 mail ... 5 note.
        /// </summary>
        private static readonly rdoDefaultFolders[] FolderOfItemType = { rdoDefaultFolders.olFolderInbox, rdoDefaultFolders.olFolderCalendar,
            rdoDefaultFolders.olFolderContacts, rdoDefaultFolders.olFolderTasks, rdoDefaultFolders.olFolderJournal, rdoDefaultFolders.olFolderNotes };

        /// <summary>
        /// The status column of each item type: Mails, Calendar, Contacts, Tasks, Journal, Notes.
        /// </summary>
        private static readonly int[] ColumnOfItemType = { 1, 3, 2, 5, 4, 6 };

        private StatusReport m_objStatusReport;
        private string m_strPstPath;
        private int[] m_arrCounts = new int[7];

        /// <summary>
        /// When set, an item whose subject and sender already stand in the destination folder is
        /// not copied again and goes to the duplicate report instead.
        /// </summary>
        public bool GenerateDuplicateReport;

        public delegate void UpdateRowHandler(int column);
        public delegate void RowStatusHandler();

        public ExchangeMailboxExporter(StatusReport p_objStatusReport)
        {
            m_objStatusReport = p_objStatusReport;
        }

        /// <summary>
        /// Makes the directory user of the mailbox the PST file goes into; false when it could not.
        /// </summary>
        public bool CreateActiveDirUser(ExchangeInfoClass p_objExchangeInfoClass, string p_strPstPath, string p_strMailboxName)
        {
            return new d.CreateActiveDirUser().CreateMailboxForUser(p_objExchangeInfoClass, p_strMailboxName);
        }

        /// <summary>
        /// Copies every folder of the PST file, with its items, into the mailbox on the server.
        /// </summary>
        public void ImportPstFile(string p_strMailboxName, string p_strPstPath, string p_strServerName, string p_strDomainName,
            string p_strUserName, string p_strPassword, string p_strOUPath)
        {
            RDOSession objPstSession = null;
            RDOSession objMailboxSession = null;
            try
            {
                m_strPstPath = p_strPstPath;
                objPstSession = new RDOSessionClass();
                objPstSession.Logon(null, null, null, null, null, null);
                RDOPstStore objPstStore = objPstSession.Stores.AddPSTStore(p_strPstPath, 2, null);
                objMailboxSession = new RDOSessionClass();
                objMailboxSession.LogonExchangeMailbox(p_strServerName, p_strMailboxName);
                importFolder(objPstStore.IPMRootFolder, objMailboxSession.Stores[1].IPMRootFolder);
                m_objStatusReport.Invoke(new RowStatusHandler(completeRow));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeMailboxExporter class ImportPstFile() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            finally
            {
                if (objPstSession != null && objPstSession.LoggedOn)
                    objPstSession.Logoff();
                if (objMailboxSession != null && objMailboxSession.LoggedOn)
                    objMailboxSession.Logoff();
            }
        }

        private void importFolder(RDOFolder p_rdoSource, RDOFolder p_rdoDestination)
        {
            int iItemType = itemTypeOf(p_rdoSource);
            int iCount = p_rdoSource.Items.Count;
            for (int i = 1; i <= iCount; i++)
            {
                RDOMail rdoItem = p_rdoSource.Items[i];
                if (GenerateDuplicateReport && isDuplicate(rdoItem, p_rdoDestination))
                {
                    lock (ImportToMailBoxUsrCntrl.strmWr)
                    {
                        ImportToMailBoxUsrCntrl.strmWr.WriteLine(((RDOFolder2)p_rdoDestination).FolderPath + "," + rdoItem.Subject + "," + rdoItem.SenderEmailAddress);
                    }
                    continue;
                }
                rdoItem.CopyTo(p_rdoDestination);
                m_objStatusReport.Invoke(new UpdateRowHandler(updateRow), ColumnOfItemType[iItemType]);
            }
            foreach (RDOFolder rdoSubFolder in p_rdoSource.Folders)
            {
                RDOFolder rdoTarget = null;
                foreach (RDOFolder rdoExisting in p_rdoDestination.Folders)
                {
                    if (string.Equals(rdoExisting.Name, rdoSubFolder.Name, StringComparison.OrdinalIgnoreCase))
                        rdoTarget = rdoExisting;
                }
                if (rdoTarget == null)
                {
                    rdoTarget = p_rdoDestination.Folders.Add(rdoSubFolder.Name, FolderOfItemType[itemTypeOf(rdoSubFolder)]);
                }
                importFolder(rdoSubFolder, rdoTarget);
            }
        }

        /// <summary>
        /// The folder's default item type, 0 mail ... 5 note; any other counts as mail.
        /// </summary>
        private static int itemTypeOf(RDOFolder p_rdoFolder)
        {
            int iType = p_rdoFolder.DefaultItemType;
            return iType >= 0 && iType < FolderOfItemType.Length ? iType : 0;
        }

        private static bool isDuplicate(RDOMail p_rdoItem, RDOFolder p_rdoFolder)
        {
            foreach (RDOMail rdoExisting in p_rdoFolder.Items)
            {
                if (rdoExisting.Subject == p_rdoItem.Subject && rdoExisting.SenderEmailAddress == p_rdoItem.SenderEmailAddress)
                    return true;
            }
            return false;
        }

        private void updateRow(int p_iColumn)
        {
            m_arrCounts[p_iColumn]++;
            foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
            {
                if (row.Cells[0].Value.ToString() == m_strPstPath)
                    row.Cells[p_iColumn].Value = m_arrCounts[p_iColumn].ToString();
            }
        }

        private void completeRow()
        {
            foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
            {
                if (row.Cells[0].Value.ToString() == m_strPstPath)
                {
                    m_objStatusReport.grdvwComplete.Rows.Add(m_strPstPath, m_arrCounts[1].ToString(), m_arrCounts[2].ToString(), m_arrCounts[3].ToString(),
                        m_arrCounts[4].ToString(), m_arrCounts[5].ToString(), m_arrCounts[6].ToString());
                    m_objStatusReport.grdvwCurrent.Rows.Remove(row);
                    break;
                }
            }
        }
    }
}
