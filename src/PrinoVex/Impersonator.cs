using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace PrinoVex
{
    /// <summary>
    /// Impersonates a Windows user with the given credentials
    /// </summary>
    public class Impersonator : IDisposable
    {
        /// <summary>
        /// Interactive logon type, also passed to DuplicateToken as its impersonation-level
        /// argument.
        /// </summary>
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;
        private IntPtr tokenHandle;
        private IntPtr duplicateTokenHandle;
        private WindowsImpersonationContext impersonationContext;

        //Constructor. Starts the impersonation with the given credentials.
        public Impersonator(string userName, string domainName, string password)
        {
            // Impersonation starts in the constructor, so a failed logon throws and no object is
            // made; wrap use in using so Dispose reverts it.
            ImpersonateValidUser(userName, domainName, password);
        }

        //Closes the handles and stop the impersonation
        public void Dispose()
        {
            UndoImpersonation();
        }

        //Start the impersonation with the given credentials
        private void ImpersonateValidUser(string userName, string domainName, string password)
        {
            WindowsIdentity tempWindowsIdentity = null;
            IntPtr token = IntPtr.Zero;
            IntPtr tokenDuplicate = IntPtr.Zero;
            try
            {
                // Any impersonation already on the thread is dropped first, so the logon runs as
                // the process identity.
                if (RevertToSelf())
                {
                    if (LogonUser(userName, domainName, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref token) != 0)
                    {
                        if (DuplicateToken(token, LOGON32_LOGON_INTERACTIVE, ref tokenDuplicate) != 0)
                        {
                            // The handles are stored for UndoImpersonation, which closes them; the
                            // finally block below closes them only when impersonation did not begin.
                            tokenHandle = token;
                            duplicateTokenHandle = tokenDuplicate;
                            tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                            impersonationContext = tempWindowsIdentity.Impersonate();
                            // The context holds what it needs; the identity's own copy of the token
                            // is released.
                            tempWindowsIdentity.Dispose();
                        }
                        else
                        {
                            // Each failure turns the Win32 last error into an exception;
                            // SetLastError on the imports keeps that code.
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                    }
                    else
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }

                }
                else
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

            }
            finally
            {
                //close all handles created, unless UndoImpersonation will
                if (token != IntPtr.Zero && impersonationContext == null)
                    CloseHandle(token);

                // Zero checks stop a failed step from closing a handle that was never opened.
                if (tokenDuplicate != IntPtr.Zero && impersonationContext == null)
                    CloseHandle(tokenDuplicate);
            }
            
         }

        //Stops impersonation
        public void UndoImpersonation()
        {
            //stop impersonation and release the handles
            if (impersonationContext != null)
            {
                // Undo reverts the thread, and clearing the context keeps a second Dispose from
                // doing anything.
                impersonationContext.Undo();
                impersonationContext = null;
                if (tokenHandle != IntPtr.Zero)
                    CloseHandle(tokenHandle);

                if (duplicateTokenHandle != IntPtr.Zero)
                    CloseHandle(duplicateTokenHandle);
            }
           
        }


        //P/Invoke methods

        [DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true)]
        private static extern int LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
        [DllImport("advapi32.dll", EntryPoint = "DuplicateToken", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern int DuplicateToken(IntPtr ExistingTokenHandle, int ImpersonationLevel, ref IntPtr DuplicateTokenHandle);
        [DllImport("advapi32.dll", EntryPoint = "RevertToSelf", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool RevertToSelf();
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr hObject);
    }
}
