/*
 * String pair of a domain id and a name, with no behavior.
 */
namespace APP_Entity
{
    public class Domains
    {
        public string DomainId { get; set; }
        public string DomainName { get; set; }
    }
}
