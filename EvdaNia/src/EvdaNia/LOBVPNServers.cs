/*
 * Pairs one VPNServers entry with one LOB; both start as fresh, non-null instances.
 */
namespace EvdaNia
{
    public class LOBVPNServers
    {

        public VPNServers VPNServer = new VPNServers();
        public LOB LOB = new LOB();
    }
}
