/*
 * Checks over LDAP, with the given admin credentials, that a named mailbox store is in use: it
 * looks for the first mail-enabled user whose homeMDB starts with "CN=<store>" and copies that
 * user's homeMDB, homeMTA and msExchHomeServerName into the public fields. Each public method
 * returns a status string such as "NO_ERROR" or "MAILSTORE_NAME_NOT_FOUND", and exceptions are
 * turned into codes by matching text in their messages. ValidateExchange searches the whole server
 * and then binds to the OU. ExecuteOnDomainQuery walks the OU's direct children and, on any outer
 * failure, falls back to ExecuteOnServerQuery. CreateDCString turns the dotted domain name into
 * the DC path that both OU lookups need.
 */
using log4net.Config;
using log4net;
using System;
using System.Collections;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Text;
namespace ExchangeValidation
{
    class ExchangeValidator
    {
        /// <summary>
        /// Written only when a match is found, so after a failed call these three fields keep
        /// whatever an earlier call on this instance left (null on a new instance).
        /// </summary>
        public string HomeMdb;
        public string HomeMta;
        public string HomeServerName;
        /// <summary>
        /// Static, so every instance writes to the same logger.
        /// </summary>
        public static ILog Log = LogManager.GetLogger("CheckExchangeValidation class");

		// Class level constructor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeValidator()
	        {
	            // Loads the log4net settings from the application configuration; this runs again
	            // on each construction.
	            XmlConfigurator.Configure();
			Log.Debug("--------------------------- CheckExchangeValidation Class -----------------------------");
		}

		// This function used to connect Exchange and exact Mailbox from the given Exchange Server.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ValidateExchange(string strServerName, string strDomainName, string strMailDBName, string strAdminUserName, string strAdminPassword, string strOULocation)
		{
            string res = null;
			bool blnFound = false;
			SearchResultCollection colUsers;

			// Create ADsPath
			if (strOULocation == "Users")
			{
				// The default Users container is a CN, not an OU, so it is rewritten into its RDN;
				// other values are used as given and must already be RDNs such as "OU=Sales".
				strOULocation = "CN=Users";
			}
			
			// Both are filled by CreateDCString; only the DC path is used below.
			string strDomainControllerDN = null;
			string strShortDomainName = null;
			// Create Domain controller DN
			CreateDCString(strDomainName, out strDomainControllerDN, out strShortDomainName);

			// Stage one searches the whole server for person users; a failure here returns at once
			// with a code taken from the exception message.
			try
			{
				// Create Directory Entry

				var entryDomain = new DirectoryEntry("LDAP://" + strServerName, strAdminUserName, strAdminPassword, AuthenticationTypes.Secure);

				// Create DirectorySearcher
				var objSearcher = new DirectorySearcher(entryDomain);

				objSearcher.Filter = "(&(objectClass=user)(objectcategory=person))";
				// Paged, so that a domain with more users than the server returns at once is read
				// whole.
				objSearcher.PageSize = 1000;
				colUsers = objSearcher.FindAll();
			}
			catch (Exception ex)
			{
				// Only these two English message texts get their own codes; any other message
				// gives UNABLE_TO_CONNECT.
				if (ex.Message.Contains("The server is not operational."))
				{
					res = "SERVER_NAME_NOT_FOUND";
				}
				else if (ex.Message.Contains("Logon failure: unknown user name or bad password."))
				{
					res = "LOG_ON_FAILURE";
				}
				else
				{
					res = "UNABLE_TO_CONNECT";
				}
				Log.Error("CheckExchangeValidation class connectToExchange() [Check Server Name]: " + ex.Message + " Stack Strace : " + ex.StackTrace);
				return res;
			}

			try
			{
				var entryDomain = new DirectoryEntry("LDAP://" + strDomainName + "/" + strOULocation + "," + strDomainControllerDN, strAdminUserName, strAdminPassword);
				string strEntryName = entryDomain.Name;
			}
			catch (Exception ex)
			{
				// Any failure of this bind, bad credentials included, is reported as an invalid
				// domain.
				res = "DOMAIN_NAME_INVALID";
				Log.Error("CheckExchangeValidation class connectToExchange() [Check Domain Name]: " + ex.Message);
				Log.Error("Stack Strace : " + ex.StackTrace);
				return res;
			}

			try
			{
				string strDSHomeMDB = null;

				// Stage three walks the stage-one results; an exception on any user ends the whole
				// walk in the catch below.
				foreach (SearchResult result in colUsers)
				{
					var entryUser = result.GetDirectoryEntry();
					// this will ensure that the mailstore alone should be picked
					if (entryUser.Properties["mail"].Value != null)
					{
						strDSHomeMDB = null;

						// A user with a mail value but no mailNickname or homeMDB (no mailbox)
						// reads as empty text and does not match.
						var user_Name = entryUser.Properties["cn"].Value.ToString();
						var Mail_Nick_Name = Convert.ToString(entryUser.Properties["mailNickname"].Value);
						strDSHomeMDB = Convert.ToString(entryUser.Properties["homeMDB"].Value);
						// the mailstore name found from this execution will be cross checked with the given mailstore name:
						// the first RDN of homeMDB, as in the other queries.
						if (strDSHomeMDB.Split(',')[0].Equals("CN=" + strMailDBName, StringComparison.OrdinalIgnoreCase) && blnFound == false)
						{
							// The first match wins, and the break below stops looking at later
							// users.
							blnFound = true;

							HomeMdb = strDSHomeMDB;
							// Unlike homeMDB these two are read with ToString, so a matched user
							// without either value throws into the catch below after HomeMdb has
							// already been set.
							HomeMta = entryUser.Properties["homeMTA"].Value.ToString();
							HomeServerName = entryUser.Properties["msExchHomeServerName"].Value.ToString();
						}
					}

					// loop will ensure that on iteration of mailbox is required to check the existence of the given mailstore.
					if (blnFound == true)
					{
						break;
					}
				}

				if (blnFound == false)
				{
					res = "MAILSTORE_NAME_NOT_FOUND";
					return res;
				}
				else
				{
					res = "NO_ERROR";
					return res;
				}
			}
			catch (Exception ex)
			{
				// The same message gives a different code than in stage one, so the caller can
				// tell a failure while reading results from a server that could not be reached at
				// all.
				if (ex.Message.Contains("The server is not operational."))
				{
					res = "RESULT_COLL_FAILURE";
				}
				else
				{
					res = "UNABLE_TO_CONNECT";
				}
				Log.Error("CheckExchangeValidation class connectToExchange()[Check MailStore Name]: " + ex.Message + " Stack Strace : " + ex.StackTrace);
				return res;
			}
		}

		// This function used to connect Exchange and exact Mailbox from the given Domain.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExecuteOnDomainQuery(string strServerName, string strDomainName, string strMailDBName, string strAdminUserName,
										  string strAdminPassword, string strOULocation)
		{
			// Reads the OU directly instead of searching the server, with a per-user catch so one
			// bad entry is logged and skipped rather than ending the loop.
			string strRetValue = null;
			try
			{
				bool blnFound = false;

				if (strOULocation == "Users")
				{
					strOULocation = "CN=Users";
				}
				string strDomainControllerDN = null;
				string strShortDomainName = null;

				// Create Domain controller DN
				CreateDCString(strDomainName, out strDomainControllerDN, out strShortDomainName);

				// Create Directory Entry
				var entryDomain = new DirectoryEntry("LDAP://" + strDomainName + "/" + strOULocation + "," + strDomainControllerDN,
												   strAdminUserName, strAdminPassword, AuthenticationTypes.Secure);

				string strDSHomeMDB = null;

				Log.Debug(" ------- Get the User List Entry from the domain  ------");
				Log.Debug(" strDomainName : " + strDomainName);

				// Only direct children of the OU are visited, with no filter, so nested containers
				// are not entered and entries without a mail value are passed over.
				foreach (DirectoryEntry entryUser in entryDomain.Children)
				{
					try
					{
						if (entryUser.Properties["mail"].Value != null)
						{
							strDSHomeMDB = null;

							var user_Name = entryUser.Properties["cn"].Value.ToString();
							// These reads use ToString, so a mail-enabled entry without
							// mailNickname or homeMDB throws, and the inner catch logs and skips
							// it.
							var Mail_Nick_Name = entryUser.Properties["mailNickname"].Value.ToString();
							strDSHomeMDB = entryUser.Properties["homeMDB"].Value.ToString();

							var arrDSHomeMDB = strDSHomeMDB.Split(',');

							if (arrDSHomeMDB[0].Equals("CN=" + strMailDBName, StringComparison.OrdinalIgnoreCase) && blnFound == false)
							{
								blnFound = true;

								HomeMdb = strDSHomeMDB;
								HomeMta = entryUser.Properties["homeMTA"].Value.ToString();
								HomeServerName = entryUser.Properties["msExchHomeServerName"].Value.ToString();
							}
						}

						if (blnFound == true)
						{
							break;
						}
					}
					catch (Exception ex)
					{
						// Reading Name can itself fail, so it has its own catch that logs the
						// original stack trace instead.
						try
						{
							Log.Error("executeOnDominoQuery()[User Name]::" + entryUser.Name);
						}
						catch
						{
							Log.Error("Error while accessing User mail property :: " + ex.StackTrace);
						}
						Log.Error("CheckExchangeValidation class executeOnDominoQuery()(Inner Forloop): " + ex.Message);
						Log.Error("Stack Strace ::" + ex.StackTrace);
					}
				}
				if (blnFound == false)
				{
					strRetValue = "MAILSTORE_NAME_NOT_FOUND";
					return strRetValue;
				}
				else
				{
					strRetValue = "NO_ERROR";
					return strRetValue;
				}
			}
			catch (Exception ex)
			{
				Log.Error("CheckExchangeValidation class executeOnDomainQuery() : " + ex.Message);
				Log.Error("Stack Strace ::" + ex.StackTrace);

				if (ex.Message.Contains("Logon failure: unknown user name or bad password."))
				{
					strRetValue = "LOG_ON_FAILURE";
				}
				else if (ex.Message.Contains("The server is not operational."))
				{
					strRetValue = "RESULT_COLL_FAILURE";
				}
				else
				{
					strRetValue = "UNABLE_TO_CONNECT";
				}
				// Any failure of the OU path, whether bind, logon or enumeration, falls back to a
				// server-wide search with the same inputs, and that search's code is returned.
				strRetValue = ExecuteOnServerQuery(strServerName, strDomainName, strMailDBName, strAdminUserName, strAdminPassword, strOULocation);
				return strRetValue;
			}
		}

		// This function used to connect Exchange Server and exact Mailbox.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExecuteOnServerQuery(string strServerName, string strDomainName, string strMailDBName, string strAdminUserName,
										  string strAdminPassword, string strOULocation)
		{
			// Same search and match as ValidateExchange stages one and three, but with no OU
			// check, and a failing user is logged and skipped instead of ending the search;
			// strDomainName and strOULocation are not read.
			string strRetValue = null;
			bool blnFound = false;
			try
			{
				// Create Server Directory Entry
				var entryDomain = new DirectoryEntry("LDAP://" + strServerName, strAdminUserName, strAdminPassword, AuthenticationTypes.Secure);
				// Creating Directory Searcher for the Server
				var objSearcher = new DirectorySearcher(entryDomain);
				objSearcher.Filter = "(&(objectClass=user)(objectcategory=person))";
				objSearcher.PageSize = 1000;
				var colUsers = objSearcher.FindAll();
				// Fetching users and Mailstore.
				foreach (SearchResult result in colUsers)
				{
					// This call is outside the inner try, so its failure goes to the outer catch
					// and ends the search.
					var entryUser = result.GetDirectoryEntry();
					try
					{
						// this will ensure that the mailstore alone should be picked
						if (entryUser.Properties["mail"].Value != null)
						{
							string strDSHomeMDB = null;
							var user_Name = entryUser.Properties["cn"].Value.ToString();
							var Mail_Nick_Name = entryUser.Properties["mailNickname"].Value.ToString();
							strDSHomeMDB = entryUser.Properties["homeMDB"].Value.ToString();

							var arrDSHomeMDB = strDSHomeMDB.Split(',');

							if (arrDSHomeMDB[0].Equals("CN=" + strMailDBName, StringComparison.OrdinalIgnoreCase) && blnFound == false)
							{
								blnFound = true;

								HomeMdb = strDSHomeMDB;
								HomeMta = entryUser.Properties["homeMTA"].Value.ToString();
								HomeServerName = entryUser.Properties["msExchHomeServerName"].Value.ToString();
							}
						}
					}
					catch (Exception ex)
					{
						try
						{
							Log.Error("executeOnServerQuery()[User Name]::" + entryUser.Name);
						}
						catch
						{
							Log.Error("Error while accessing User mail property :: " + ex.StackTrace);
						}
						Log.Error("CheckExchangeValidation class executeOnServerQuery()(Inner Forloop): " + ex.Message);
						Log.Error("Stack Strace ::" + ex.StackTrace);
					}

					// loop will ensure that on iteration of mailbox is required to check the existence of the given mailstore.
					if (blnFound == true)
					{
						break;
					}
				}
				if (blnFound == false)
				{
					strRetValue = "MAILSTORE_NAME_NOT_FOUND";
					return strRetValue;
				}
				else
				{
					strRetValue = "NO_ERROR";
					return strRetValue;
				}
			}
			catch (Exception ex)
			{
				Log.Error("CheckExchangeValidation class executeOnServerQuery() : " + ex.Message);
				Log.Error("Stack Strace ::" + ex.StackTrace);

				if (ex.Message.Contains("Logon failure: unknown user name or bad password."))
				{
					strRetValue = "LOG_ON_FAILURE";
				}
				else if (ex.Message.Contains("The server is not operational."))
				{
					strRetValue = "RESULT_COLL_FAILURE";
				}
				else
				{
					strRetValue = "UNABLE_TO_CONNECT";
				}

				return strRetValue;
			}
		}

		// This function used to create DC String like 'DC=company1,DC=local';
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDCString(string p_strFullDomainName, out string p_strDCString, out string p_strShortDomainName)
		{
			// Stays null if the split fails, for example on a null domain name, which the catch
			// only logs.
			p_strDCString = null;
			p_strShortDomainName = null;
			var strDomainDC = new StringBuilder();
			try
			{
				var arrDC = p_strFullDomainName.Split('.');
				// Removes every occurrence of "." plus the last label, e.g. "company1.local" gives
				// "company1"; a name without dots, such as "corp", is returned unchanged.
				p_strShortDomainName = p_strFullDomainName.Replace("." + arrDC[arrDC.Length - 1], "");

				foreach (string strDC in arrDC)
				{
					strDomainDC.Append("DC=" + strDC + ",");
				}
				p_strDCString = strDomainDC.ToString();
				// Drops the comma left after the last "DC=" part, e.g. "DC=company1,DC=local,"
				// becomes "DC=company1,DC=local".
				p_strDCString = p_strDCString.TrimEnd(',');
			}
			catch (Exception ex)
			{
				Log.Error("CheckExchangeValidation class createDCString() : " + ex.Message);
				Log.Error("Stack Strace ::" + ex.StackTrace);
				Log.Debug("p_strDCString : " + p_strDCString);
			}
		}

		// This function is used to check the given ServerName
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckServerName(string strServerName)
		{
			// The entry is only created, never read, so the only errors that can reach the catch
			// are ones thrown by the constructor.
			try
			{
				// Create Directory Entry
				var entry = new DirectoryEntry("LDAP://" + strServerName);
			}
			catch (Exception ex)
			{
				Log.Error("CheckExchangeValidation class checkServerName() : " + ex.Message);
				Log.Error("Stack Strace ::" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Gets the list of domains from the active directory.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList GetDomainList(string sLDAPPath)
		{
	            // Collects the name values of every object matching objectCategory=Domain under
	            // the path, binding without explicit credentials; on error it returns whatever was
	            // gathered so far, possibly an empty list.
	            var linkListL = new ArrayList();
			try
			{
				var linkServerDir = new DirectoryEntry("LDAP://" + sLDAPPath);
				var linkSearcher = new DirectorySearcher(linkServerDir);
				linkSearcher.Filter = "objectCategory=Domain";
				SearchResultCollection linkResultCollection = linkSearcher.FindAll();
				foreach (SearchResult linkAdResult in linkResultCollection)
				{
					ResultPropertyCollection linkAdProps = linkAdResult.Properties;
					// A property can hold several values, and each one is added as a separate
					// entry.
					foreach (object linkAdCollObj in linkAdProps["name"])
					{
						linkListL.Add(linkAdCollObj.ToString());
					}
				}
			}
			catch (Exception linkExp)
			{
				Log.Error("CheckExchangeValidation class GetDomainList() : " + linkExp.Message);
				Log.Error("Stack Strace ::" + linkExp.StackTrace);
			}
			return linkListL;
		}
    }
}
