using System;
using System.Collections;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Net;
using System.Runtime.CompilerServices;


namespace DomainBrowsing
{
    /// <summary>
    /// Lists domain computers through LDAP; failures are logged and give back whatever was gathered
    /// so far.
    /// </summary>
    class DomainHelper
    {
        /// <summary>
        /// The property for domain string variable
        /// </summary>
        private string m_strDomain;

        #region functions

        /// <summary>
        /// function to search a domain for host machines and list their names
        /// </summary>
        /// <param name="DomainName">string, domain name to be search</param>
        /// <param name="strMachineName"></param>
        /// <returns>return a string, the machine names found, each followed by a comma</returns>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public string GetComputerNameList(string DomainName,string strMachineName)
        {
            string strMachineStatus = null;
            try
            {
                // DomainName is joined to the LDAP prefix with no checks, so an empty name binds
                // to the default directory context.
                string _stringDomain = @"LDAP://" + DomainName;
                DirectoryEntry entryDomain = new DirectoryEntry(_stringDomain);
                DirectorySearcher mySearcher = new DirectorySearcher(entryDomain);
                mySearcher.Filter = ("(objectClass=computer)");
                foreach (SearchResult ObjVal in mySearcher.FindAll())
                {
                    // An entry name such as "CN=PC01" splits into "CN" and "PC01", and the second
                    // part is kept.
                    string[] thestring = ObjVal.GetDirectoryEntry().Name.Split('=');
                    // ToUpper returns a new string that is dropped here, so names keep their
                    // original case.
                    thestring[1].ToUpper();
                    // The result ends with a trailing comma, as in "PC01,PC02,", and stays null
                    // when nothing is found or the search fails.
                    strMachineStatus = strMachineStatus + thestring[1] + ",";
                }

            }
            catch (Exception ex)
            {
                Logging.ExceptionLogger.LogError("DomainBrowser", "searcher", ex);
            }
            return strMachineStatus;
           
        }

        /// <summary>
        /// function to view host machines from the domain 
        /// </summary>
        /// <returns>return arraylist, contains host machines</returns>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public ArrayList GetHostNames()
        {
            ArrayList aListMachine = new ArrayList();

            try
            {
                // m_strDomain is only set by GetDomainName, so that method has to run first for
                // this search to target the domain.
                string _stringDomain = @"LDAP://" + this.m_strDomain;
                DirectoryEntry entryDomain = new DirectoryEntry(_stringDomain);
                DirectorySearcher mySearcher = new DirectorySearcher(entryDomain);
                mySearcher.Filter = ("(ObjectClass=computer)");

                foreach (SearchResult result in mySearcher.FindAll())
                {
                    string[] thestring = result.GetDirectoryEntry().Name.Split('=');
                    thestring[1].ToUpper();
                    aListMachine.Add(thestring[1]);
                }
            }
            catch (Exception ex)
            {
                Logging.ExceptionLogger.LogError("DomainBrowser", "GetHostNames", ex);
            }
            return aListMachine;
        }
       

        /// <summary>
        /// fuction to get the domain name of the running machine
        /// </summary>
        /// <returns>return string,name of domain</returns>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public string GetDomainName()
        {   
            try
            {
                Dns.GetHostName().ToString();
                // The fully qualified host name gives the domain, for example "pc01.corp.local"
                // gives "corp.local".
                IPHostEntry machine = Dns.GetHostByName(Dns.GetHostName());
                string strHostName = machine.HostName;
                string[] thestring;
                char[] punctuation = { '.'};
                thestring = strHostName.Split(punctuation);
                // Built anew on each call.
                this.m_strDomain = null;
                for(int i=0;i<thestring.Length;i++)
                {
                    // Parts equal to the first label are skipped, so a later label with the same
                    // text as the host name is dropped too.
                    if(thestring[i] != thestring[0])
                    {   
                        this.m_strDomain = this.m_strDomain+ thestring[i] + '.';
                    }
                }
                // A host name with no dots leaves m_strDomain null, and trimming it throws; the
                // error is logged and null is returned.
                this.m_strDomain =  this.m_strDomain.TrimEnd('.');
                
            }
            catch (Exception ex)
            {
                Logging.ExceptionLogger.LogError("DomainBrowser", "Domain", ex);
            }
            return this.m_strDomain;
        }
        #endregion functions
    }
}
