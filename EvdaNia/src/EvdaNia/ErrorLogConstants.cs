/*
 * Three static classes of string constants, naming a log entry's level, its operating system and
 * the application that wrote it. Comparisons against them with ordinary string equality are case
 * sensitive.
 */
namespace EvdaNia
{
    public static class ErrorLogType
    {
        public const string Cons_Error = "Error";
        public const string Cons_Debug = "Debug";
        public const string Cons_Warn = "Warn";
        public const string Cons_Info = "Info";
    }
    public static class ErrorOSType
    {
        public const string Cons_Windows = "Windows";
        public const string Cons_Ubuntu = "Ubuntu";
        public const string Cons_MAC = "MAC";
    }  
    public static class ErrorApplicationName
    {
        public const string Cons_ASM = "SELLERIXServerManager";
        public const string Cons_ACMO = "SELLERIXClientManagerOnline";
        public const string Cons_ACM = "SELLERIXClientManager";
    }
}
