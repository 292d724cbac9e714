/*
 * Marked Serializable, this class carries seven string settings through plain get/set properties
 * with no validation. All seven are null after construction, while the store type field holds
 * fixed text but has no property.
 */
using System;

namespace PrinoVex.ExportImportMigration
{
	/// <summary>
	/// Summary description for Serialization.
	/// </summary>
    [Serializable]
    public class SerializationImport
    {
        string m_strSrzUserName;
        string m_strSrzDomainName;
        string m_strSrzMailStorename;
        string m_strSrzServerName;
        string m_strSrzUserOUPath;
        string m_strSrzSystmMailbxFldrPath;
        string m_strSrzExchServerName;

        /// <summary>
        /// Formatters that honour Serializable skip this field, so its value does not travel with
        /// the other seven.
        /// </summary>
        [NonSerialized]        
        string m_strSrzStoreType;

        /// <summary>
        /// Each property only reads or writes its backing field, so it accepts null or empty text
        /// unchanged.
        /// </summary>
        public String StrSrzSystmMailbxFldrPath
        {
            get { return m_strSrzSystmMailbxFldrPath; }
            set { m_strSrzSystmMailbxFldrPath = value; }
        }

        public String StrSrzUserOUPath
        {
            get { return m_strSrzUserOUPath; }
            set { m_strSrzUserOUPath = value; }
        }

        public String StrSrzMailStorename
        {
            get { return m_strSrzMailStorename; }
            set { m_strSrzMailStorename = value; }
        }

        public String StrSrzServerName
        {
            get { return m_strSrzServerName; }
            set { m_strSrzServerName = value; }
        }

        public String StrSrzUserName
        {
            get { return m_strSrzUserName; }
            set { m_strSrzUserName = value; }
        }

        public String StrSrzDomainName
        {
            get { return m_strSrzDomainName; }
            set { m_strSrzDomainName = value; }
        }

        public String StrSrzExchServerName
        {
            get { return m_strSrzExchServerName; }
            set { m_strSrzExchServerName = value; }
        }

		/// <summary>
		/// Only the store type gets text; every other field is set to null, so any property not
		/// assigned later reads as null.
		/// </summary>
		public SerializationImport()
		{
            m_strSrzStoreType = "Local Import Store";
            m_strSrzUserName = null;
            m_strSrzDomainName = null;
            m_strSrzMailStorename = null;
            m_strSrzServerName = null;
            m_strSrzUserOUPath = null;
            m_strSrzSystmMailbxFldrPath = null;
            m_strSrzExchServerName = null;
        }
    }
}
