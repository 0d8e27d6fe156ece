/*
 * Holds user-facing text reporting that the resources folder was not found.
 */
namespace TalveRel
{
    public static class UserMessage
    {
        public static string DirectoryPathNotFound = "Resources folder not found.";
    }
}
