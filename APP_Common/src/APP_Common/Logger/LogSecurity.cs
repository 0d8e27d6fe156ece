using System.IO;

namespace APP_Common.Logger
{
    /// <summary>
    /// Restricts a log file to SYSTEM, or removes its access rules (Windows ACLs; on other
    /// systems the call throws and is caught).
    /// </summary>
    public static class LogSecurity
    {
        public static void SetFileSecurity(string filePath)
        {
            try
            {
                FileInfo fSecurity = new FileInfo(filePath);
                var dSecurity = fSecurity.GetAccessControl();
                dSecurity.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

                var users = dSecurity.GetAccessRules(includeExplicit: true,
                                                    includeInherited: true,
                                                    typeof(System.Security.Principal.NTAccount));
                foreach (System.Security.AccessControl.FileSystemAccessRule user in users)
                {
                    dSecurity.RemoveAccessRule(user);
                }

                //add user
                dSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                                                                        "SYSTEM",
                                                                                        System.Security.AccessControl.FileSystemRights.FullControl,
                                                                                        System.Security.AccessControl.AccessControlType.Allow));

                //set new security
                new FileInfo(filePath).SetAccessControl(dSecurity);
            }
            catch (System.Exception ex)
            {

            }
        }
        public static void RemoveFileSecurity(string filePath)
        {
            try
            {
                FileInfo fSecurity = new FileInfo(filePath);
                var dSecurity = fSecurity.GetAccessControl();
                dSecurity.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

                var users = dSecurity.GetAccessRules(includeExplicit: true,
                                                    includeInherited: true,
                                                    typeof(System.Security.Principal.NTAccount));
                foreach (System.Security.AccessControl.FileSystemAccessRule user in users)
                {
                    dSecurity.RemoveAccessRule(user);
                }

                //set new security
                new FileInfo(filePath).SetAccessControl(dSecurity);
            }
            catch (System.Exception ex)
            {

            }
        }
    }
}
