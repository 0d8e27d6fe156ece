/*
 * Seven operation suffixes, each an underscore and two digits, running from _01 for Create to _07
 * for Other.
 */
namespace EvdaNia
{
    public static class CRUD_Constant
    {
        public const string Create = "_01";
        public const string Read = "_02";
        public const string Update = "_03";
        public const string Delete = "_04";
        public const string Assign = "_05";
        public const string Revoke = "_06";
        public const string Other = "_07";  
    }
}
