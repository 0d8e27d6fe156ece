/*
 * Server manager login modes, with None at 0 as the default.
 */
namespace EvdaNia
{
    public enum ServerManagerLoginMode:int
    {
        None=0,
        PromptPassword=1,
        AutoLogin=2
    }
}
