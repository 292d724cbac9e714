namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// One PST file to import: its path, which also names its row in the status report, the
    /// mailbox it goes into, and the row's position in the list.
    /// </summary>
    public class ImportRequestDetails
    {
        public string m_PstPath;
        public string MailboxName;
        public int Rank;

        public ImportRequestDetails(string p_strPstPath, string p_strMailboxName)
        {
            m_PstPath = p_strPstPath;
            MailboxName = p_strMailboxName;
        }
    }
}
