/*
 * Holds a folder path, description, display name, category, count and selection flag.
 */
namespace MailboxRecords
{
    class MailboxRecord
    {
        public string folderPath;
        public string description;
        public string displayName;
        public string category;
        public int count;
        public bool isSelected;
    }
}
