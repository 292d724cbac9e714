namespace ConnectionParams
{
    /// <summary>
    /// Stores the source, destination and label of a connection.
    /// </summary>
    class ConnectionInfo
    {
        /// <summary>
        /// Stores the source.
        /// </summary>
        public string source;

        /// <summary>
        /// Stores the destination.
        /// </summary>
        public string destination;

        /// <summary>
        /// Stores the label.
        /// </summary>
        public string label;

        /// <summary>
        /// This parameterised constructor is used to initialize user
        /// defined values to member variables.
        /// </summary>
        /// <param name="p_strSource">Source to be stored.</param>
        /// <param name="p_strDestination">Destination to be stored.</param>
        /// <param name="p_strLabel">Label to be stored.</param>
        public ConnectionInfo(string p_strSource, string p_strDestination, string p_strLabel)
        {
            // The values are stored as given. Null or empty values are accepted and are not
            // checked.
            source = p_strSource;
            destination = p_strDestination;
            label = p_strLabel;
        }
    }
}
