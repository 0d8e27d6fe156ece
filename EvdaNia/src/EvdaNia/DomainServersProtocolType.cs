/*
 * Domain server protocols; ARCOSAUTH holds 0, the default value.
 */
namespace EvdaNia
{
    public enum DomainServersProtocolType : int
    {
        ARCOSAUTH = 0,
        LDAP = 1,
        LDAPSSL = 2,
        SAMBALDAP = 3,
    }
}
