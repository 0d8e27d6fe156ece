/*
 * Holds one user's configuration text, keyed by the user's numeric id.
 */
namespace APP_DAL.EFModels
{
    public class ConfigurationDetails
    {
        public long UserId{get;set;}
        public string ConfigDetails { get; set; }
    }
}
