using System;

namespace PrinoVex.ExportImportMigration
{
	/// <summary>
	/// Summary description for ExchangeInfoClass.
	/// </summary>
	public class ExchangeInfoClass
	{
		/// <summary>
		/// Constructor of ExchangeInfoClass
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExchangeInfoClass()
		{
		}

		#region properties

		/// <summary>
		/// String member to get and set UserName
		/// </summary>
		public string m_strUserName;

		/// <summary>
		/// String member to get and set Password
		/// </summary>
		public string m_strPassword;

		/// <summary>
		/// String member to get and set ServerName
		/// </summary>
		public string m_strServerName;

		/// <summary>
		/// String member to get and set DomainName
		/// </summary>
		public string m_strDomainName;

		/// <summary>
		/// String member to get and set MailStoreName
		/// </summary>
		public string m_strMailStoreName;

		/// <summary>
		/// String member to get and set HomeMDBPath
		/// </summary>
		public string m_strHomeMDBPath;

		/// <summary>
		/// String member to get and set HomeMTAPath
		/// </summary>
		public string m_strHomeMTAPath;

		/// <summary>
		/// String member to get and set ExchHomeServerName
		/// </summary>
		public string m_strExchHomeServerName;

		/// <summary>
		/// String member to get and set UserOUPath
		/// </summary>
		public string m_strUserOUPath;
		#endregion properties
	}
}
