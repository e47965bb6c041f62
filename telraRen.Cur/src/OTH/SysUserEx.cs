/*
 * Switches the current thread to another Windows account and back. impersonateValidUser drops any
 * existing impersonation, logs the account on interactively, duplicates the token at impersonation
 * level, and stores the resulting context. undoImpersonation restores the previous identity
 * through that stored context, so it must follow a successful impersonateValidUser call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace telraRen.Cur.OTH
{
    /// <summary>
    /// SysUserEx 的摘要说明。
    /// </summary>
    public class SysUserEx
    {
        public const int LOGON32_LOGON_INTERACTIVE = 2;
        public const int LOGON32_PROVIDER_DEFAULT = 0;
        /// <summary>
        /// Filled by impersonateValidUser and read by undoImpersonation; null until a call
        /// succeeds.
        /// </summary>
        private WindowsImpersonationContext impersonationContext;

        [DllImport("advapi32.dll")]
        public static extern int LogonUserA(String lpszUserName, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool RevertToSelf();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        public bool impersonateValidUser(String domain, String userName, String password)
        {
            WindowsIdentity tempWindowsIdentity;
            IntPtr token = IntPtr.Zero;
            IntPtr tokenDuplicate = IntPtr.Zero;

            // Any current impersonation is dropped first. If that step fails, or the logon or
            // duplication fails, control falls through to the cleanup below and the method returns
            // false.
            if (RevertToSelf())
            {
                if (LogonUserA(userName, domain, password, LOGON32_LOGON_INTERACTIVE,
                    LOGON32_PROVIDER_DEFAULT, ref token) != 0)
                {
                    // Level 2 requests an impersonation-level token, which the WindowsIdentity
                    // below then impersonates.
                    if (DuplicateToken(token, 2, ref tokenDuplicate) != 0)
                    {
                        tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                        impersonationContext = tempWindowsIdentity.Impersonate();
                        tempWindowsIdentity.Dispose();
                        if (impersonationContext != null)
                        {
                            CloseHandle(token);
                            CloseHandle(tokenDuplicate);
                            return true;
                        }
                    }
                }
            }
            // Reached on any failure; closes whichever of the two handles was opened before
            // returning false.
            if (token != IntPtr.Zero)
                CloseHandle(token);
            if (tokenDuplicate != IntPtr.Zero)
                CloseHandle(tokenDuplicate);
            return false;
        }

        public void undoImpersonation()
        {
            impersonationContext.Undo();
        }
    }
}
