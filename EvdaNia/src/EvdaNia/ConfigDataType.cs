/*
 * Configuration value kinds, with None at 0 as the default.
 */
namespace EvdaNia
{
    public enum ConfigDataType : int
    {
        None = 0,
        TrueFalse = 1,
        IntRange = 2,
        Varchar = 3
    }
}
