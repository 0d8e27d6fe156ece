/*
 * Secret categories with All at 0, plus two vault kinds numbered 1 and 2.
 */
namespace EvdaNia
{
    public enum SecretType :int
    {
        All =0,
        Application = 1,
        Services = 2,
        PINs = 3,
        Certificate = 4,
        Keys = 5
    }
    public enum SecretVautType:int
    {
        Normal=1,
        APEM=2
    }
}
