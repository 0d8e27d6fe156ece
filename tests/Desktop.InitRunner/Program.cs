using System;
using TalveRel;

namespace Desktop.InitRunner
{
    // Starts like a client tool does and prints what InitializeCommonFunctions left behind.
    static class Program
    {
        static void Main()
        {
            try
            {
                Console.WriteLine("result=" + CommonFunctions.InitializeCommonFunctions("n+JSndjby1NV1qtM5n5NvDawrKlMFt3Ltsgjk2t6N5s="));
            }
            catch (Exception ex)
            {
                Console.WriteLine("error=" + ex.GetType().FullName);
            }
            Console.WriteLine("connection=" + CommonFunctionsDB.ARCOSConnectionString);
            Console.WriteLine("webservice=" + CommonFunctionsDB.IsUseSyneTroDTForDatabase + " " + CommonFunctionsDB.SyneTroDTURL);
            Console.WriteLine("session=" + CommonFunctions.ParamSessionID);
        }
    }
}
