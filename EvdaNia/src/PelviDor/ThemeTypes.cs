namespace PelviDor
{
    /// <summary>
    /// Available themes of <see cref="TabStrip"/>.
    /// </summary>
    public enum ThemeTypes
    {
        /// <summary>
        /// Visual style of Windows XP.
        /// </summary>
        WindowsXP,

        /// <summary>
        /// Visual style of Microsoft Office 2000 Family.
        /// </summary>
        Office2000,

        /// <summary>
        /// Visual style of Microsoft Office 2003 Family.
        /// </summary>
        Office2003,
    }
}
