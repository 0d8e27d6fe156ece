namespace TalveRel
{
    /// <summary>
    /// Server-value helpers' share of the session: the LOB id that CommonFunctions.SelectedLOBID
    /// pushes into every helper class.
    /// </summary>
    public static class ARCOSServerValuesFunctions
    {
        public static string SelectedLOBID = "0";
    }
}
