using System;
using System.Collections.Generic;
using log4net;
using APP_DAL;
using APP_Entity.CustomeModels;
using APP_Common;


namespace APP_BLL
{
    /// <summary>
    /// Wraps ConfigurationDAL. Error handling differs by method: GetArcosConfig and GetArcosConfigs
    /// swallow errors and return fallbacks, while the others log and rethrow.
    /// </summary>
    public class ConfigurationBLL
    {
        #region Global Variables
        private ILog Log = LogManager.GetLogger(typeof(ConfigurationDAL));
        ConfigurationDAL configDAL;
        #endregion

        #region Constructor
        public ConfigurationBLL()
        {
            configDAL = new ConfigurationDAL();
        }
        #endregion

        /// <summary>
        /// this method calls GetArcosSLS of DAL to get ArcosConfigSLS data from Db
        /// </summary>
        /// <returns></returns>
        public List<ArcosConfigSLS> GetArcosSLS()
        {
            try
            {
                return configDAL.GetArcosSLS();
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetArcosSLS Called..", ex);
                throw ex;
            }
        }

        /// <summary>
        /// this method calls GetArcosConfig of DAL to get ArcosConfig data from Db
        /// </summary>
        public APIConfiguration GetArcosConfig(APIConfiguration objapiconfiguration)
        {
            // Built before the call so the catch block has a fallback value to return.
            APIConfiguration objapiconfiguration1 = new APIConfiguration();
            try
            {
                return configDAL.GetArcosConfig(objapiconfiguration);

            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationBLL GetArcosConfig Called..", ex);

                // On any failure this returns a new default APIConfiguration, not the argument or
                // an exception. Callers cannot tell a failed lookup from an empty configuration.
                return objapiconfiguration1;
            }
        }

        /// <summary>
        /// this method calls GetArcosConfigs of DAL to get ArcosConfig data from Db
        /// </summary>
        public List<SSO_Arcos_Config> GetArcosConfigs()
        {
            try
            {
                return configDAL.GetArcosConfigs();
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationBLL GetArcosConfigs Called..", ex);

                // A failure yields null instead of an exception, so callers must check for null
                // before iterating.
                return null;
            }
        }

        /// <summary>
        /// this method calls IsCommandRestricted1 of DAL
        /// </summary>
        public List<string> IsCommandRestricted(string[] parameter)
        {
            try
            {
                // The DAL returns a list of strings rather than a yes/no answer, and the parameter
                // array passes through untouched.
                return configDAL.IsCommandRestricted1(parameter);
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationBLL IsCommandRestricted Called..", ex);
                throw;
            }
        }

        /// <summary>
        /// this method calls GetServerCriticalCommands of DAL to get Server Critical Command List of Given Server
        /// </summary>
        public List<string> GetServerCriticalCommands(string[] parameter)
        {
            try
            {
                return configDAL.GetServerCriticalCommands(parameter);
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationBLL IsCommandRestricted Called..", ex);
                throw;
            }
        }
        public SSHKey GetSSHKey(string[] parameter)
        {
            try
            {
                return configDAL.GetSSHKey(parameter);
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationBLL GetSSHKey Called..", ex);
                throw;
            }
        }
    }
}
