/*
 * Treats a ServiceType as SSH- or Telnet-like when the lowercased text of its ToString() contains
 * "ssh" or "telnet" anywhere, so text such as "MySSHHost" matches; any exception is swallowed and
 * the result is false.
 */
using System;

namespace EvdaNia
{
    public static class ServiceTypeCF
    {
        public static bool IsSSHORTelnetTypeService(ServiceType pValue)
        {
            try
            {

                if (pValue.ToString().ToLower().IndexOf("ssh") >= 0)
                    return true;

                if (pValue.ToString().ToLower().IndexOf("telnet") >= 0)
                    return true;
            }
            catch(Exception e)
            {

            }
            return false;
        }
    }
}
