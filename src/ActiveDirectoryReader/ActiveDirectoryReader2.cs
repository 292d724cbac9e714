/*
 * Walks an Active Directory domain and reports what it finds through four events. Initialize binds
 * to the workstation's domain and reads defaultNamingContext from the root DSE. It then raises
 * NamingContextFound and hands each direct child of the domain root to GetItems. GetItems
 * dispatches on the schema class: users with a mail nickname and display name raise UserFound,
 * organizational units raise OrganizationalUnitFound and are walked recursively, and a container
 * may raise UsersFolderFound before its user children are passed back in. Every event fires during
 * Initialize on the calling thread, so subscribers must attach before calling it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.DirectoryServices;
using log4net;

namespace ActiveDirectoryReader
{
    class ActiveDirectoryReader2
    {

        /// <summary>
        /// Binding to the domain itself, whose defaultNamingContext property gives the domain's
        /// distinguished name.
        /// </summary>
        private DirectoryEntry rootDse;
        /// <summary>
        /// Binding to the naming context; its direct children are where the walk in Initialize
        /// starts.
        /// </summary>
        private DirectoryEntry domainRoot;
        /// <summary>
        /// Distinguished name read from defaultNamingContext and handed to NamingContextFound
        /// subscribers.
        /// </summary>
        private string namingContext;

        public static log4net.ILog log = log4net.LogManager.GetLogger("");

        internal delegate void NamingContextHandler(string namingContext);
        /// <summary>
        /// Receives the user entry itself along with its displayName already turned into a string.
        /// </summary>
        internal delegate void UserFoundHandler(DirectoryEntry user, string displayName);
        internal delegate void UsersFolderHandler(string usersFolder);
        /// <summary>
        /// Receives the OU's ADsPath and its relative name, for example "OU=Sales".
        /// </summary>
        internal delegate void OrganizationalUnitHandler(string path, string name);

        /// <summary>
        /// Backing delegates for the events below; each stays null until a handler is added, and
        /// every place that raises one checks for null first.
        /// </summary>
        private NamingContextHandler namingContextFound;
        private OrganizationalUnitHandler organizationalUnitFound;
        private UserFoundHandler userFound;
        private UsersFolderHandler usersFolderFound;

        internal event NamingContextHandler NamingContextFound
        {
            // Synchronized locks on this instance, so adds and removes made from different threads
            // do not lose each other's handlers; the same holds for every accessor below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { namingContextFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { namingContextFound -= value; }
        }

        internal event OrganizationalUnitHandler OrganizationalUnitFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { organizationalUnitFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { organizationalUnitFound -= value; }
        }

        internal event UserFoundHandler UserFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { userFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { userFound -= value; }
        }

        internal event UsersFolderHandler UsersFolderFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { usersFolderFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { usersFolderFound -= value; }
        }
        /// <summary>
        /// Does no binding; nothing is read from the directory until Initialize is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ActiveDirectoryReader2()
        {
        }// end constructor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Initialize()
        {
            try
            {
                // Mono cannot bind serverless paths: the root DSE and the domain are read from the
                // workstation's domain.
                string strDomain = new DomainBrowsing.DomainHelper().GetDomainName();
                this.rootDse = new DirectoryEntry("LDAP://" + strDomain);
                // Reading a property is what makes DirectoryEntry bind, so connection failures are
                // thrown here and land in the catch blocks below.
                if (this.rootDse.Properties["defaultNamingContext"].Value != null)
                {
                    this.domainRoot = new DirectoryEntry("LDAP://" + strDomain + "/" + (string)this.rootDse.Properties["defaultNamingContext"].Value);
                    this.namingContext = (string)this.rootDse.Properties["defaultNamingContext"].Value;
                    // Records the domain this binding uses for the export control to read.
                    PrinoVex.ExportImportMigration.ExportToPstUsrCntrl.selectedDomain = strDomain;

                    // Any store names already held are cleared before the walk starts; a null list
                    // is skipped.
                    if (PrinoVex.ExportImportMigration.ExportToPstUsrCntrl.storeNames != null)
                    {
                        PrinoVex.ExportImportMigration.ExportToPstUsrCntrl.storeNames.Clear();
                    }

                    // Raised before the walk, so subscribers have the context before any OU or
                    // user event arrives.
                    if (this.namingContextFound != null)
                        this.namingContextFound(this.namingContext);

                    foreach (DirectoryEntry child in this.domainRoot.Children)
                    {
                        // A failure on one child is logged and the loop moves to the next child,
                        // so one bad entry does not stop the walk.
                        try
                        {
                            this.GetItems(child);
                        }
                        catch (Exception ex)
                        {
                            log.Error("ADReader class Init() [Inside For Loop GetItems()]: " + ex.Message);
                            log.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                } // end if
                else
                    log.Error("ADReader class Init() : m_AdRootDSE.Properties[\"defaultNamingContext\"].Value is null");
            }
            catch (System.Runtime.InteropServices.COMException exp)
            {
                // Set on both failure paths before the alert; the success path does not touch this
                // flag here.
                StaticSettings.Flags.directoryReadDone = true;
                log.Error("ADReader class Init() : " + exp.Message);
                log.Error("Stack Strace ::" + exp.StackTrace);
                PrinoVex.Gadgets.Util.ShowAlert(AppInfo.AppConstants.Vendor, AppInfo.AppConstants.AppName, "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }

            catch (Exception exp)
            {
                StaticSettings.Flags.directoryReadDone = true;
                log.Error("ADReader class Init() : " + exp.Message);
                log.Error("Stack Strace ::" + exp.StackTrace);
                // The choice of alert rests on the exception text: only a message containing "not
                // operational" gets the service-restart alert, and any other gets the generic
                // domain alert.
                if (exp.Message.Contains("not operational"))
                {
                    PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", AppInfo.AppConstants.AppName, "Active directory machine is not operational,Please restart the exchange server service(Microsoft Exchange System Attendant)", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);

                }
                else
                {
                    PrinoVex.Gadgets.Util.ShowAlert(AppInfo.AppConstants.Vendor, AppInfo.AppConstants.AppName, "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                }
            }
        }// end Initialize()
        /// <summary>
        /// Classifies one entry by its upper-cased schema class name. Classes other than user,
        /// organizationalUnit and container are ignored, and any exception thrown inside is logged
        /// here rather than passed to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetItems(DirectoryEntry obj)
        {
            try
            {
                switch (obj.SchemaClassName.ToUpper())
                {
                    case ("USER"):
                        // A user is reported only when a handler exists and both mailnickname and
                        // displayName have a value; an account without a mail nickname is passed
                        // over with no log entry.
                        if (this.userFound != null && obj.Properties["mailnickname"].Value != null && this.userFound != null && obj.Properties["displayName"].Value != null)
                            this.userFound(obj, obj.Properties["displayName"].Value.ToString());
                        break;
                    case ("ORGANIZATIONALUNIT"):
                        // The OU is reported before its children, so subscribers see a parent
                        // before anything inside it.
                        if (this.organizationalUnitFound != null)
                            this.organizationalUnitFound(obj.Path, obj.Name);

                        // Recursion covers nested OUs to any depth; a failing child is logged and
                        // its siblings are still visited.
                        foreach (DirectoryEntry child in obj.Children)
                        {
                            try
                            {
                                this.GetItems(child);
                            }
                            catch (Exception ex)
                            {
                                log.Error("ADReader class Init() [Inside For Loop OU Iteration]: " + ex.Message);
                                log.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }
                        break;
                    case ("CONTAINER"):
                        // The name is upper-cased and stripped of "CN=" before comparing, so the USERS
                        // setting must be in upper case to match; if the setting is missing it
                        // never matches.
                        if (obj.Name.ToUpper().Replace("CN=", "") == System.Configuration.ConfigurationManager.AppSettings["USERS"])
                        {
                            if (this.usersFolderFound != null)
                                this.usersFolderFound(System.Configuration.ConfigurationManager.AppSettings["USERS"]);
                        }

                        // Only user children of a container are visited; containers and OUs nested
                        // inside it are not walked.
                        foreach (DirectoryEntry child in obj.Children)
                        {
                            try
                            {
                                switch (child.SchemaClassName.ToUpper())
                                {
                                    case ("USER"):
                                        // Goes back through GetItems, so the same mailnickname and
                                        // displayName checks apply to users found in containers.
                                        this.GetItems(child);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error("ADReader class Init() [Inside For Loop User Folder Iteration]: " + ex.Message);
                                log.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }

                        break;
                }
            }
            catch (Exception exp)
            {
                log.Error("ADReader class GetItems() : " + exp.Message);
                log.Error("Stack Strace ::" + exp.StackTrace);
            }
        }

    }// end class 
}// end namespace
