/*
 * Carries one LOB's name, description, address lines, report header, logo and common properties as
 * public fields; ToString returns Name, and Logo stays null until assigned.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace EvdaNia
{
    public class LOB
    {
        public override string ToString()
        {
            return Name;
        }
        public string Name = string.Empty;
        public string Description = string.Empty;
        public string Address1 = string.Empty;
        public string Address2 = string.Empty;
        public string ReportHeader = string.Empty;
        public Bitmap Logo = null;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
