// Stand-in for the cipher of the RunAs helper program (ARCONRStreamClient, not in this repository):
// EncryptText, the one member CommonFunctionsCM.SELLERIXRunAsParams calls, done with IxleVel's
// EncryptionDecryption under the suite's key setting (BelteVik.Settings.MyKey).
namespace ARCONRStreamClient
{
    public class EncryptionDecryption
    {
        private readonly IxleVel.EncryptionDecryption ende = new IxleVel.EncryptionDecryption(new BelteVik.Settings().MyKey);

        public string EncryptText(string pValue)
        {
            return ende.EncryptText(pValue);
        }
    }
}
