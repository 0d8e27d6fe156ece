using System.Data;
using System.Data.SqlClient;

namespace ARCOSDataAccess
{
    /// <summary>
    /// Runs commands on SQL Server through System.Data.SqlClient, in the forms the callers use.
    /// A closed connection is opened for the call and closed after it; an open one stays open.
    /// The parameters are taken off the command after each call, since callers reuse one array
    /// for several calls. A null parameter value is sent as it is, so the procedure's default
    /// applies.
    /// </summary>
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteDataset(connection, commandType, commandText, commandParameters);
            }
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    return ds;
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
            }
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
            }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                return cmd.ExecuteScalar();
            }
            finally
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
            }
        }

        /// <summary>
        /// The reader closes the connection when it is closed, if this call opened it. Output
        /// parameters are filled only when the reader is closed, so they stay on the command then.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                SqlDataReader reader = mustCloseConnection ? cmd.ExecuteReader(CommandBehavior.CloseConnection) : cmd.ExecuteReader();
                bool canClear = true;
                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction != ParameterDirection.Input)
                        canClear = false;
                }
                if (canClear)
                    cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
                throw;
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters, out bool mustCloseConnection)
        {
            mustCloseConnection = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                mustCloseConnection = true;
            }

            SqlCommand cmd = new SqlCommand(commandText, connection);
            cmd.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter parameter in commandParameters)
                {
                    if (parameter != null)
                        cmd.Parameters.Add(parameter);
                }
            }
            return cmd;
        }
    }
}
