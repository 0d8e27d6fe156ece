/*
 * Holds a resource directory path and per-language resource file names as public, writable static
 * strings; the directory path starts empty.
 */
namespace TalveRel
{
    public static class FilePath
    {
        public static string ResourceDirectoryPath = string.Empty;
        /// <summary>
        /// Each name begins with a backslash, so it can be appended directly to a directory path
        /// that has no trailing separator.
        /// </summary>
        public static string English = "\\Resource.resx";
        public static string Japanese = "\\Resource.ja-JP.resx";
        public static string French = "\\Resource.fr-FR.resx";
        public static string Arabic = "\\Resource.ar-EG.resx";
        public static string Persian = "\\Resource.fa-IR.resx";
    }
}
