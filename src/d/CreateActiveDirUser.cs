using System;
using System.Windows.Forms;
using System.DirectoryServices;
using log4net;
using System.Text;
using System.Security.Cryptography;
using PrinoVex.ExportImportMigration;

/// <summary>
/// This class is used to create new user in Active Directory
/// which is required to create new mailbox.
/// </summary>

namespace d
{
    /// <summary>
    /// This class creates or updates directory accounts so that a mailbox can be created. It keeps
    /// the connection details from the last call in its fields.
    /// </summary>
    class CreateActiveDirUser
    {
        #region Variables (declaration)
        private string strServerName = null;
        private string strPassword = null;
        private string strUserName = null;
        private string strDomainName = null;
        private string strUserOUPath = null;
        private string strMailStoreName;
        private string strHomeMDBPath = null;
        private string strHomeMTAPath = null;
        private string strExchHomeServerName = null; 
        private bool isUserExist;

        /// <summary>
        /// userAccountControl flag: a normal, enabled user account.
        /// </summary>
        private const int ADS_UF_NORMAL_ACCOUNT = 0x200;

        public static ILog Logger = LogManager.GetLogger("CreateMailbox Class");
        #endregion

        /// <summary>
        /// Each call copies the current Exchange settings into the fields, then creates the account
        /// if it is missing, or adds mailbox attributes to an existing account that has no mail
        /// address. Returns false when the account or its mailbox attributes could not be written.
        /// </summary>
        public bool CreateMailboxForUser(ExchangeInfoClass p_objExchangeInfoClass, 
            string p_strUserAlias)
        {
            try
            {
                // Set to null below when the account or its mailbox attributes were not written.
                string m_strUserAlias = p_strUserAlias;

                strDomainName = p_objExchangeInfoClass.m_strDomainName;

                strServerName = p_objExchangeInfoClass.m_strServerName;

                strMailStoreName = p_objExchangeInfoClass.m_strMailStoreName;

                strHomeMDBPath = p_objExchangeInfoClass.m_strHomeMDBPath;

                strHomeMTAPath = p_objExchangeInfoClass.m_strHomeMTAPath;

                strExchHomeServerName = p_objExchangeInfoClass.m_strExchHomeServerName;

                strUserName = p_objExchangeInfoClass.m_strUserName;

                strPassword = p_objExchangeInfoClass.m_strPassword;

                strUserOUPath = p_objExchangeInfoClass.m_strUserOUPath;

                // An empty OU path falls back to the default Users container, so the LDAP path
                // never begins with a bare comma.
                if (strUserOUPath == "" || strUserOUPath == null)
                {
                    strUserOUPath = "CN=Users";
                }

                // checking the user account in the domain
                isUserExist = searchUserDomainQuery(strUserOUPath,p_strUserAlias);

                // The account check compares sAMAccountName without regard to case, among the
                // direct children of the OU only. Sub-OUs are not searched.
                if (!isUserExist)
                {
                    m_strUserAlias = createMailBoxUser(p_strUserAlias, strUserOUPath);
                    // This reassignment changes only the local parameter. The caller never sees
                    // the returned alias.
                    p_strUserAlias = m_strUserAlias;
                }
                else
                {
                    // checking is mailbox for the user exists
                    if (!(searchMailboxForUser(strUserOUPath, p_strUserAlias)))
                    {
                        // creating the mailobox against the selected user
                        if (!createMailBoxForExistingUser(strUserOUPath, p_strUserAlias))
                        {
                            m_strUserAlias = null;
                        }
                    }
                }
                return m_strUserAlias != null;
            }
            catch (Exception ex)
            {
                // Directory failures are logged, and the caller is told by the result.
                Logger.Error("CreateMailbox class -> createActiveDirUser() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This method is used to check is domain user exist.
        /// </summary>
        /// <param name="p_strDomainUser">string contains the user name to be check</param>
        /// <returns> 
        /// Returns true id if found specified user 
        /// Returns false id if not found specified user 
        /// </returns>
        private bool searchUser(string p_strDomainUser)
        {
            bool isUserExist = false;
            
            try
            {
                // DoEvents keeps the window responsive while the synchronous LDAP calls run on the
                // UI thread.
                Application.DoEvents();
                // Connecting to the Specified Domain
                DirectoryEntry objParent = new DirectoryEntry("LDAP://" + strServerName, strUserName, strPassword,
                                                              AuthenticationTypes.Secure);

                //Getting the Domain for the search
                DirectorySearcher objSearcher = new DirectorySearcher(objParent);
                // This filter selects person user objects only, so computer accounts are left out.
                objSearcher.Filter = "(&(objectClass=user)(objectcategory=person))";

                // Finding Results
                SearchResultCollection userCollection = objSearcher.FindAll();

                // Getting the Result one by one
                foreach (SearchResult result in userCollection)
                {
                    Application.DoEvents();

                    DirectoryEntry user = result.GetDirectoryEntry();

                    // Only entries that have a mail value are compared, so accounts without a
                    // mailbox never match. The comparison here is case-sensitive.
                    if (user.Properties["mail"].Value != null)
                    {
                        if (Convert.ToString(user.Properties["mailNickname"].Value) == p_strDomainUser)
                        {
                            isUserExist = true;
                        }
                    }

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CreateMailbox class -> searchUser() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            return isUserExist;
        }

        /// <summary>
        /// Used to check given mail box exsist or not.
        /// </summary>
        /// <param name="p_strDomainUser">
        /// contains the domain user.
        /// </param>
        /// <returns>
        /// Returns true if specified mailbox exists.
        /// returns false if specified mailbox not found.
        /// </returns>
        private bool searchMailboxForUser(string p_strUserOUPath,string p_strDomainUser)
        {
            bool isMailBoxExists = false;
            string strDCString = null;
            string strDomainName = null;
            
            try
            {
                // getting the DC string and Domain name as seperate strings
                createDCString(this.strDomainName, out strDCString, out strDomainName);


                // Connecting to the Specified Domain
                DirectoryEntry objParent = new DirectoryEntry("LDAP://" + this.strDomainName + @"/" + p_strUserOUPath +
                                               @"," + strDCString, strUserName, strPassword, AuthenticationTypes.Secure);

                // Only direct children of the container are enumerated. Users in nested OUs are
                // not found.
                foreach (DirectoryEntry user in objParent.Children)
                {
                    Application.DoEvents();

                    if (user.Properties["mail"].Value != null)
                    {
                        // A user counts as having a mailbox only when it has a mail value and its
                        // mailNickname matches the alias, ignoring case; a missing mailNickname
                        // reads as empty text.
                        if ((Convert.ToString(user.Properties["mailNickname"].Value)).ToUpper() == p_strDomainUser.ToUpper())
                        {
                            isMailBoxExists = true;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CreateMailbox class -> searchMailboxForUser() : " + ex.Message);
                Logger.Error("Stack Strace :: " + ex.StackTrace);
            }

            return isMailBoxExists;
        }

        /// <summary>
        /// Used to check given active director user exsist or not.
        /// </summary>
        /// <param name="p_strDomainUser">
        /// contains the domain user.
        /// </param>
        /// <returns>
        /// Returns true if specified user exists.
        /// returns false if specified user not found.
        /// </returns>
        private bool searchUserDomainQuery(string p_strUserOUPath,string p_strDomainUser)
        {
            bool isUserExists = false;
            string strDCString = null;
            string strDomainName = null;
   
            try
            {
                // getting the DC string and Domain name as seperate strings
                createDCString(this.strDomainName, out strDCString, out strDomainName);

                // Connecting to the Specified Domain
                DirectoryEntry objParent = new DirectoryEntry("LDAP://" + this.strDomainName + @"/" + p_strUserOUPath +
                               @"," + strDCString, strUserName, strPassword, AuthenticationTypes.Secure);

                foreach (DirectoryEntry user in objParent.Children)
                {
                    Application.DoEvents();

                    if (user.Properties["sAMAccountName"].Value != null)
                    {
                        if ((user.Properties["sAMAccountName"].Value.ToString()).ToUpper() == p_strDomainUser.ToUpper())
                        {
                            isUserExists = true;
                        }
                    }

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CreateMailbox class -> searchUserDomainQuery() : " + ex.Message);
                Logger.Error("Stack Strace :: " + ex.StackTrace);
            }
            return isUserExists;
        }

        /// <summary>
        /// Used to create mailbox for the given existing domain user.
        /// </summary>
        /// <param name="p_strUserUnitName">
        /// containes the organization unit of the user.
        /// </param>
        /// <param name="p_strDomainUser">
        /// containes the domain user.
        /// </param>
        private bool createMailBoxForExistingUser(string p_strUserUnitName, string p_strDomainUser)
        {
            bool isUpdated = false;
            string strUserName = null;
            string strOUName = null;
            string strDCString = null;
            string strDomainName = null;
            
            try
            {
                strUserName = p_strDomainUser;

                strOUName = p_strUserUnitName;

                // "Users" is a container, not an OU, so it needs the CN= prefix to form a valid
                // distinguished name.
                if (strOUName == "Users")
                {
                    strOUName = "CN=Users";
                }

                // getting the DC string and Domain name as seperate strings
                createDCString(this.strDomainName, out strDCString, out strDomainName);

                // Connecting to the Specified Domain
                DirectoryEntry objParent = new DirectoryEntry("LDAP://" + this.strDomainName + @"/" + strOUName +
                                      @"," + strDCString, this.strUserName, strPassword, AuthenticationTypes.Secure);

                foreach (DirectoryEntry user in objParent.Children)
                {
                    Application.DoEvents();

                    if (user.Properties["sAMAccountName"].Value != null)
                    {
                        if ((user.Properties["sAMAccountName"].Value.ToString()).ToUpper() == p_strDomainUser.ToUpper())
                        {
                            // The alias becomes the mail nickname. The mailbox database and home
                            // server are set, and mDBUseDefaults makes the store limits apply.
                            user.Properties["mailNickname"].Value = strUserName;
                            user.Properties["homeMDB"].Value = strHomeMDBPath;
                            // Given as text: Mono's DirectoryEntry commits string values only.
                            user.Properties["mDBUseDefaults"].Value = "TRUE";
                            user.Properties["msExchHomeServerName"].Value = strExchHomeServerName;
                            // Changes are committed for every matching child. Normally only one
                            // child matches, because sAMAccountName is unique in a domain.
                            user.CommitChanges();
                            isUpdated = true;
                        }
                    }

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CreateMailbox class -> createMailBoxUser() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            return isUpdated;
        }

        /// <summary>
        /// Used to create mailbox for the given domain user.
        /// </summary>
        /// <param name="p_strDomainUser">
        /// containes the domain user.
        /// </param>
        private string createMailBoxUser(string p_strDomainUser, string p_strUserOUPath)
        {
            string strCN = null;
            string strAlias = null;
            string strCreatedAlias = null;
            string strDCString = null;
            string strDomainName = null;

            try
            {
                strCN = p_strDomainUser;

                strAlias = p_strDomainUser;

                if (p_strUserOUPath == "Users")
                {
                    p_strUserOUPath = "CN=Users";
                }

                // getting the DC string and Domain name as seperate strings
                createDCString(this.strDomainName, out strDCString, out strDomainName);


                // Connecting to the Specified Domain
                DirectoryEntry objParent = new DirectoryEntry("LDAP://" + this.strDomainName + @"/" + p_strUserOUPath +
                                        @"," + strDCString, strUserName, strPassword, AuthenticationTypes.Secure);

                // The alias is used as the CN, the sAMAccountName and the UPN prefix. An alias
                // that already exists in this container makes the commit fail.
                DirectoryEntry newUser = objParent.Children.Add("cn=" + strCN, "user");
                // Mono's Children.Add does not set the class of the new entry.
                newUser.Properties["objectClass"].Value = "user";

                newUser.Properties["sAMAccountName"].Add(strAlias);
                newUser.Properties["homeMTA"].Value = strHomeMTAPath;
                newUser.Properties["homeMDB"].Value = strHomeMDBPath;
                newUser.Properties["mailNickname"].Value = strAlias;
                newUser.Properties["userPrincipalName"].Value = strAlias + "@" + this.strDomainName;
                newUser.Properties["msExchHomeServerName"].Value = strExchHomeServerName;
                // The object must be committed first so that it exists on the server before
                // SetPassword can be invoked on it.
                newUser.CommitChanges();
                // The account exists from here on, with its mailbox attributes, even if setting its
                // password or enabling it below fails.
                strCreatedAlias = strAlias;
                // The account gets a random password that no one is told. It is set before
                // enabling so that password policy allows the account to be enabled.
                newUser.Invoke("SetPassword", new object[] { createRandomPassword() });
                // Setting only the normal-account flag also clears the disabled flag that new
                // accounts get, which enables the account.
                newUser.Properties["userAccountControl"].Value = ADS_UF_NORMAL_ACCOUNT;
                newUser.CommitChanges();
            }
            catch (Exception ex)
            {
                Logger.Error("CreateMailbox class -> createMailBoxUser() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }

            // Null when the account was not created.
            return strCreatedAlias;
        }

        /// <summary>
        /// Creates a random initial password for a new account.
        /// </summary>
        private static string createRandomPassword()
        {
            // With 32 random bytes, Base64 gives 44 characters.
            byte[] bytes = new byte[32];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Used to create the DC string and domain name from the given DomainName
        /// </summary>
        /// <param name="p_strFullDomainName"> Contains Domain Name.</param>
        /// <param name="p_strDCString">Returns DC String for the given domain name.</param>
        /// <param name="p_strDomainName">Returns the Domain Name without its last part</param>
        private void createDCString(string p_strFullDomainName, out string p_strDCString, out string p_strDomainName)
        {
            p_strDomainName = null;
            p_strDCString = null;
            StringBuilder strDCString = new StringBuilder();
            try
            {
                // For example, "corp.example.com" gives "DC=corp,DC=example,DC=com" and the name
                // "corp.example". A null domain name throws here, and both outputs then stay null.
                string[] strSplit = (p_strFullDomainName.Split('.'));

                // Replace removes every ".last-part" occurrence, not only the last one. For
                // example, "com.a.com" becomes "com.a".
                p_strDomainName = p_strFullDomainName.Replace("." + strSplit[strSplit.Length - 1], "");

                //creating the link for exchange server

                foreach (string strDCName in strSplit)
                {
                    strDCString.Append("DC=" + strDCName + ",");
                }

                p_strDCString = strDCString.ToString();

                p_strDCString = p_strDCString.TrimEnd(',');
            }
            catch (Exception ex)
            {
                Logger.Error("CheckExchangeValidation class createDCString() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
                Logger.Debug("p_strDCString : " + p_strDCString);
            }
        }
    }
}
