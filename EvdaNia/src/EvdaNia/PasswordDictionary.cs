/*
 * Pairs one password entry with its description and common properties; all of them are public and
 * start empty.
 */
namespace EvdaNia
{
    public class PasswordDictionary
    {
        public string Password = string.Empty;
        public string Description = string.Empty;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }
}
