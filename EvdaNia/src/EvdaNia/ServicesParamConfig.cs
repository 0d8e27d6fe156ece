/*
 * Holds two integer ids, a description and one string value, each kept in a public field and also
 * reachable through a property that reads and writes that same field.
 */
namespace EvdaNia
{
    public class ServicesParamConfig
    {
        public string _Description;
        public int _SPCID = 0, _spm_id = 0;
        /// <summary>
        /// Value1 starts empty, while _Description stays null until assigned.
        /// </summary>
        public string _Value1 = string.Empty;

        public int SPCID
        {
            get { return _SPCID; }
            set { _SPCID = value; }
        }
        /// <summary>
        /// Backed by _spm_id, so writing either changes both.
        /// </summary>
        public int SPMID
        {
            get { return _spm_id; }
            set { _spm_id = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public string Value1
        {
            get { return _Value1; }
            set { _Value1 = value; }
        }
    }
}
