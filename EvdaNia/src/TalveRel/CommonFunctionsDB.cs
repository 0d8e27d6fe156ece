/*
 * Routes SQL commands either to SQL Server through SqlHelper or, when IsUseSyneTroDTForDatabase is
 * true, to a SyneTro.IARCOSWebAPI client that is created lazily and shared by every call. The
 * public ReturnDataTable, ReturnDataSet and ExecuteNonQuery overloads wrap private CG* methods,
 * which pick the route. On the direct route, the ALT variants read through GetSqlConnectionALT and
 * the others through GetSqlConnection. When ARCOSModeConn equals "RESTRICTED", both connection
 * getters switch to ARCOSRAConnectionString. All connection and service fields are static and
 * start empty, so they must be assigned before the first call, and every method here rethrows
 * exceptions to its caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Web;
using System.Net.Mail;
using System.Net.Sockets;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.Net.NetworkInformation;
using System.DirectoryServices;

using Microsoft.Win32;


using ARCOSDataAccess;
using TalveRel;

namespace TalveRel
{
    /// <summary>
    /// Class to access Database and execute and return dataset, datatable, datareader
    /// </summary>
    public static class CommonFunctionsDB
    {
        #region Database Properties
        /// <summary>
        /// Database connection string;
        /// </summary>
        public static string ARCOSConnectionString = string.Empty;
        
        /// <summary>
        /// Alternative Database connection string;
        /// </summary>
        public static string ARCOSConnectionStringALT = string.Empty;
        
        /// <summary>
        /// Database connection string;
        /// </summary>
        public static string ARCOSRAConnectionString = string.Empty;
        
        /// <summary>
        /// Database connection string;
        /// </summary>
        public static string ARCOSRAConnectionStringALT = string.Empty;
        
        /// <summary>
        /// ARCOS Web Service WSDL
        /// </summary>
        public static string SyneTroDTWSDL = "";

        /// <summary>
        /// ARCOS Web Service URL
        /// </summary>
        public static string SyneTroDTURL = "";

        /// <summary>
        /// Who are using this WebService
        /// </summary>
        public static string SyneTroDTWHO = "";

        /// <summary>
        /// Check ARCOS Web Service Is Using For Database Execution
        /// </summary>
        public static bool IsUseSyneTroDTForDatabase = false;
       
        /// <summary>
        /// Is using Database Execuation through WebService
        /// </summary>
        static SyneTro.IARCOSWebAPI objIARCOSWebAPI = null;

        /// <summary>
        /// ARCOS Mode Conn
        /// </summary>
        public static string ARCOSModeConn = "";

        #endregion

        #region Database Functions

        /// <summary>
        /// Get SqlConnection
        /// </summary>
        /// <returns></returns>
        public static SqlConnection GetSqlConnection()
        {
            // The connection string depends only on ARCOSModeConn, and the == comparison is exact
            // and case-sensitive, so a value such as "restricted" falls through to
            // ARCOSConnectionString.
            SqlConnection cn;
            if (ARCOSModeConn == "RESTRICTED")
            {
                cn = new SqlConnection(ARCOSRAConnectionString);
            }
            else
            {
                cn = new SqlConnection(ARCOSConnectionString);
            }
            
            // Opening here makes an empty or unreachable connection string fail at once, and the
            // resulting exception is rethrown to the caller.
            try
            {
                cn.Open();
                // The return value is fixed before the finally block runs, so the caller still
                // receives this object, but it has already been closed again by the Close call
                // below; setting the local to null does not change what was returned.
                return cn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    // Errors from Close are swallowed so that they cannot replace the returned
                    // value or the exception thrown by Open.
                    cn.Close();
                }
                catch { }
                cn = null;
            }
        }

        /// <summary>
        /// Get SqlConnection Alternatively
        /// </summary>
        /// <returns></returns>
        public static SqlConnection GetSqlConnectionALT()
        {
            SqlConnection cn;

            // In restricted mode this uses the same restricted string as GetSqlConnection, so the
            // ALT and primary paths then share one connection string and ARCOSConnectionStringALT
            // is ignored.
            if (ARCOSModeConn == "RESTRICTED")
            {
                cn = new SqlConnection(ARCOSRAConnectionString);
            }
            else
            {
                cn = new SqlConnection(ARCOSConnectionStringALT);
            }

            try
            {
                cn.Open();
                return cn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    cn.Close();
                }
                catch { }
                cn = null;
            }
        }

        /// <summary>
        /// Return data table
        /// </summary>
        /// <param name="pCommandType"></param>       
        /// <param name="pCommandText"></param>
        /// <param name="pSQLParam"></param>
        /// <returns></returns>
        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText, SqlParameter[] pSQLParam)
        {
            try
            {
                // Only the first table of the result is returned, and any further result sets from
                // the command are dropped; a result with no tables makes Tables[0] throw.
                return CGExecuteDataset(pCommandType, pCommandText, pSQLParam).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Return data table
        /// </summary>
        /// <param name="pCommandType"></param>
        /// <param name="pCommandText"></param>
        /// <returns></returns>
        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText)
        {
            try
            {
                // The params array of CGExecuteDataset receives an empty array here, so the
                // command runs with no parameters.
                return CGExecuteDataset(pCommandType, pCommandText).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Return data table from alternative Database cn
        /// </summary>
        /// <param name="pCommandType"></param>
        /// <param name="pCommandText"></param>
        /// <param name="pSQLParam"></param>
        /// <returns></returns>
        public static DataTable ReturnDataTableAlt(CommandType pCommandType, string pCommandText, SqlParameter[] pSQLParam)
        {
            try
            {
                // The only difference from ReturnDataTable is that the direct path connects
                // through GetSqlConnectionALT.
                return CGExecuteDatasetALT(pCommandType, pCommandText, pSQLParam).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Return data table type of string
        /// </summary>
        /// <param name="pCommandText"></param>
        /// <returns></returns>
        public static DataTable ReturnDataTable(string pCommandText)
        {
            try
            {
                // Shorthand for a plain text SQL command with no parameters.
                return ReturnDataTable(CommandType.Text, pCommandText);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Return Dataset
        /// </summary>
        /// <param name="pCommandType"></param>      
        /// <param name="pCommandText"></param>
        /// <param name="pSQLParam"></param>
        /// <returns></returns>
        public static DataSet ReturnDataSet(CommandType pCommandType, string pCommandText, SqlParameter[] pSQLParam)
        {
            try
            {
                return CGExecuteDataset(pCommandType, pCommandText, pSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Execute Non Query
        /// </summary>
        /// <param name="pCTPValue"></param>
        /// <param name="QueryToExecute"></param>
        /// <returns></returns>
        public static bool ExecuteNonQuery(CommandType pCTPValue, string QueryToExecute)
        {
            try
            {
                // The result is true whenever the call completes, even when no rows were affected,
                // and failures show up only as exceptions; this two-argument call binds to the
                // CGExecuteNonQuery overload that has no parameter array.
                CGExecuteNonQuery(pCTPValue, QueryToExecute);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Execute Non Query
        /// </summary>
        /// <param name="pCTPValue"></param>
        /// <param name="QueryToExecute"></param>
        /// <param name="pSQLParam"></param>
        /// <returns></returns>
        public static bool ExecuteNonQuery(CommandType pCTPValue, string QueryToExecute, SqlParameter[] pSQLParam)
        {
            try
            {
                CGExecuteNonQuery(pCTPValue, QueryToExecute, pSQLParam);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Execute Non Query from Alternative Database
        /// </summary>
        /// <param name="pCTPValue"></param>
        /// <param name="QueryToExecute"></param>
        /// <param name="pSQLParam"></param>
        /// <returns></returns>
        public static bool ExecuteNonQueryALT(CommandType pCTPValue, string QueryToExecute, SqlParameter[] pSQLParam)
        {
            try
            {
                CGExecuteNonQueryALT(pCTPValue, QueryToExecute, pSQLParam);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike ExecuteNonQuery, the result depends on the affected-row count: if SqlHelper
        /// reports 3 rows for an UPDATE, 3 &gt; 0 gives true, and a count of 0 gives false. On the
        /// web-service path the count has already been reduced to 1 or 0.
        /// </summary>
        public static bool ExecuteNonQueryBool(CommandType pCTPValue, string QueryToExecute, SqlParameter[] pSQLParam)
        {
            try
            {
                if(CGExecuteNonQuery(pCTPValue, QueryToExecute, pSQLParam)>0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static DataSet CGExecuteDataset(CommandType pCommandType, string pCommandText, params SqlParameter[] pSQLParam)
        {           
            try
            {
                // The flag is read on every call, so changing it at runtime changes the route
                // taken by the next command.
                if (IsUseSyneTroDTForDatabase)
                {
                    // The client is built once, on first use, and kept in the shared static field.
                    // Its URI is SyneTroDTURL followed directly by SyneTroDTWSDL, so later changes
                    // to those fields do not reach a client that already exists, because nothing
                    // in this class resets it.
                    if (objIARCOSWebAPI == null)
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new System.Uri(SyneTroDTURL + SyneTroDTWSDL), SyneTroDTWHO);
                    
                    return objIARCOSWebAPI.ReturnOptimizedDataSet(pCommandType, pCommandText, pSQLParam, "");
                }
                else
                    return SqlHelper.ExecuteDataset(GetSqlConnection(), pCommandType, pCommandText, pSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On the service path this overload calls the service's ExecuteNonQuery form that takes no
        /// parameter array.
        /// </summary>
        private static int CGExecuteNonQuery(CommandType pCommandType, string pCommandText)
        {            
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    if (objIARCOSWebAPI == null)
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new System.Uri(SyneTroDTURL + SyneTroDTWSDL), SyneTroDTWHO);

                    var result = objIARCOSWebAPI.ExecuteNonQuery(pCommandType, pCommandText, "");
                    // The service reports success only as a bool, so it is mapped to 1 or 0 to fit
                    // the row-count return type, and on this path the real affected-row count
                    // cannot be recovered.
                    if (result) return 1; else return 0;
                }
                else
                    return SqlHelper.ExecuteNonQuery(GetSqlConnection(), pCommandType, pCommandText);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the ALT counterpart of CGExecuteDataset, and its direct path reads through
        /// GetSqlConnectionALT.
        /// </summary>
        private static DataSet CGExecuteDatasetALT(CommandType pCommandType, string pCommandText, params SqlParameter[] pSQLParam)
        {
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    if (objIARCOSWebAPI == null)
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new System.Uri(SyneTroDTURL + SyneTroDTWSDL), SyneTroDTWHO);
                    return null;
                }
                else
                    return SqlHelper.ExecuteDataset(GetSqlConnectionALT(), pCommandType, pCommandText, pSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the parameterised counterpart of the overload above, and both share the same
        /// lazily created service client.
        /// </summary>
        private static int CGExecuteNonQuery(CommandType pCommandType, string pCommandText, params SqlParameter[] pSQLParam)
        {            
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    if (objIARCOSWebAPI == null)
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new System.Uri(SyneTroDTURL + SyneTroDTWSDL), SyneTroDTWHO);

                    var result = objIARCOSWebAPI.ExecuteNonQuery(pCommandType, pCommandText, pSQLParam, "");
                    if (result) return 1; else return 0;
                }
                else
                    return SqlHelper.ExecuteNonQuery(GetSqlConnection(), pCommandType, pCommandText, pSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This matches CGExecuteNonQuery except that the direct path uses GetSqlConnectionALT; the
        /// service path passes identical arguments, so the web service receives no sign of whether
        /// a call came from the primary or the ALT method.
        /// </summary>
        private static int CGExecuteNonQueryALT(CommandType pCommandType, string pCommandText, params SqlParameter[] pSQLParam)
        {
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    if (objIARCOSWebAPI == null)
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new System.Uri(SyneTroDTURL + SyneTroDTWSDL), SyneTroDTWHO);

                    var result = objIARCOSWebAPI.ExecuteNonQuery(pCommandType, pCommandText, pSQLParam, "");
                    if (result) return 1; else return 0;
                }
                else
                    return SqlHelper.ExecuteNonQuery(GetSqlConnectionALT(), pCommandType, pCommandText, pSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
