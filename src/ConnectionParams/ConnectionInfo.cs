namespace ConnectionParams
{
    /// <summary>
    /// Stores the name, size and folder of a found file.
    /// </summary>
    class ConnectionInfo
    {
        /// <summary>
        /// Stores the file name.
        /// </summary>
        public string fileName;

        /// <summary>
        /// Stores the file size.
        /// </summary>
        public string fileSize;

        /// <summary>
        /// Stores the folder path.
        /// </summary>
        public string folderPath;

        /// <summary>
        /// This parameterised constructor is used to initialize user
        /// defined values to member variables.
        /// </summary>
        /// <param name="p_strFileName">File name to be stored.</param>
        /// <param name="p_strFileSize">File size to be stored.</param>
        /// <param name="p_strFolderPath">Folder path to be stored.</param>
        public ConnectionInfo(string p_strFileName, string p_strFileSize, string p_strFolderPath)
        {
            // The values are stored as given. Null or empty values are accepted and are not
            // checked.
            fileName = p_strFileName;
            fileSize = p_strFileSize;
            folderPath = p_strFolderPath;
        }
    }
}
