/*
 * A named classification with a description and common details; ToString returns Name, so it
 * displays as its name, which is empty by default.
 */
namespace EvdaNia
{
    public class SeviceClassification
    {
        //Variable Declaration
        public string Name = string.Empty;
        public string Description = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        public override string ToString()
        {
            return Name;
        }
    }
}
