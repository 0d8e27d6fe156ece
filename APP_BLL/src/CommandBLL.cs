/*
 * Forwards session queries and command-log inserts to a single CommandDAL, created in the
 * constructor and shared by every method. Each method returns the DAL result as is. On any
 * exception it writes an error through log4net and rethrows with a bare throw, which keeps the
 * original stack trace, so no failure is swallowed here.
 */
using APP_Common;
using APP_DAL;
using APP_Entity.CustomeModels;
using log4net;
using System;
using System.Collections.Generic;

namespace APP_BLL
{
    public class CommandBLL
    {
        #region Global Variables

        ILog Log = LogManager.GetLogger(typeof(CommandDAL));
        CommandDAL cmdDAL;

        #endregion

        #region Constructor
        public CommandBLL()
        {
            cmdDAL = new CommandDAL();
        }
        #endregion

        /// <summary>
        /// Method To Get ARCOS config setting for Live Session.
        /// </summary>    
        /// <param name="aps_id"></param>
        /// <param name="aps_id_subid"></param>
        public string GetARCOSConfigforSession(long aps_id, long aps_id_subid)
        {
            try
            {
                return cmdDAL.GetARCOSConfigforSession(aps_id, aps_id_subid);
            }
            catch (Exception e)
            {
                Log.Error("CommandBLL  -SDC-GetARCOSConfigforSession-", e);
                throw;
            }
        }

        /// <summary>
        /// Only the DAL call assigns the out message. If that call throws, the exception propagates
        /// and the caller never gets a message.
        /// </summary>
        public bool IsSessionIDExist(int sessionID, out string message)
        {
            try
            {
                DatabaseCrud crudopeartion = new DatabaseCrud();
                return cmdDAL.IsSessionIDExist(sessionID, out message);
            }
            catch (Exception e)
            {
                Log.Error("CommandBLL  -SDC-GetARCOSConfigforSession-", e);
                throw;
            }
        }


        /// <summary>
        /// Method to Insert Command Log to Database.
        /// </summary>
        /// <param name="lstCommandLog">a List of instructs for fetching session commands.</param>
        /// <returns>True Whether Insert operation was successful OR False.</returns>
        public bool SetCommandSessionTextToDB(List<CommandTextData> lstCommandLog)
        {
            try
            {
                DatabaseCrud crudopeartion = new DatabaseCrud();
                // The whole list goes to the DAL in one call, and the boolean result reports
                // whether that insert succeeded.
                return cmdDAL.SetCommandSessionTextToDB(lstCommandLog);
            }
            catch (Exception e)
            {
                Log.Error("CommandBLL  -SDC-GetARCOSConfigforSession-", e);
                throw;
            }
        }
        public long GetLOB_Id(long SessionId)
        {
            try
            {
                // Returns whatever id the DAL looks up for the session, with no check on its value
                // here.
                return cmdDAL.GetLOB_Id(SessionId);
            }
            catch (Exception e)
            {
                Log.Error("CommandBLL  -SDC-GetARCOSConfigforSession-", e);
                throw;
            }

        }
    }
}
