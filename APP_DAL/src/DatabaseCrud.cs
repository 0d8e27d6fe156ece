/*
 * Holds helper methods for database access: an image settings getter, a tolerant integer
 * converter, and a getter for the image key stored in configuration. The image key is created the
 * first time it is asked for and saved, so later calls read back the same value.
 */
using System;
using IxleVel;
using APP_DAL.EFModels;
using APP_Common;
using System.Linq;
using APP_Entity.CustomeModels;

namespace APP_DAL
{
    public class DatabaseCrud
    {
        private EncryptDecrypt encryptDecrypt;

        /// <summary>
        /// Returns a newly constructed ARCOSLogManagerSettings with its default values; the context
        /// opened here runs no query.
        /// </summary>
        public ARCOSLogManagerSettings GetImageSettings_DL()
        {
            ARCOSLogManagerSettings objLogManagerSettings = new ARCOSLogManagerSettings();
            try
            {
                new EncryptDecrypt();
                using (DBContext context = new DBContext())
                {

                }
                return objLogManagerSettings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Get converted arconconfiguration values
        public int GetInt32Value(object Value)
        {
            try
            {
                // Any failure returns -1, whether Value is null, non-numeric ("4.5") or too large
                // for Int32. A real "-1" also returns -1, so callers can't tell the two apart.
                return Convert.ToInt32(Value.ToString());
            }
            catch
            {
                return -1;
            }
        }

        //Generate and get image key
        public string GetImagKey_DL()
        {
            string sKey;
            try
            {
                new EncryptDecrypt();
                using (DBContext dbcontext = new DBContext())
                {
                    // If no row has aps_id 245, objLogManagerSettings is null and the next line
                    // throws; the catch rethrows it.
                    sso_arcos_config objLogManagerSettings = dbcontext.sso_arcos_config.Where(x => x.aps_id == 245).FirstOrDefault();
                    sKey = Convert.ToString(objLogManagerSettings.aps_defaultvalue);
                    // A null or empty stored value gets a new key from
                    // GenerateUniqueKeyEncrypted(20). The key is saved to the same row, so every
                    // later call returns the stored key.
                    if (string.IsNullOrEmpty(sKey))
                    {
                        SELLERIXEncryptDecryptFile sellerixEncryptDecryptFile = new SELLERIXEncryptDecryptFile();
                        objLogManagerSettings.aps_defaultvalue = sellerixEncryptDecryptFile.GenerateUniqueKeyEncrypted(20);
                        dbcontext.SaveChanges();
                        sKey = objLogManagerSettings.aps_defaultvalue;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sKey;
        }
    }
}
