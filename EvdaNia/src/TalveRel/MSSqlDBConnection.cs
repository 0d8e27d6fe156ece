using System.Data.SqlClient;

namespace TalveRel
{
    /// <summary>
    /// Opens SQL Server connections from a connection string; the connection is returned open,
    /// since some callers run a SqlCommand on it directly. ALT is the connection to the
    /// alternative (RDP) database.
    /// </summary>
    public class MSSqlDBConnection
    {
        public static SqlConnection GetSqlConnection(string pConnectionString)
        {
            SqlConnection cn = new SqlConnection(pConnectionString);
            cn.Open();
            return cn;
        }

        public static SqlConnection GetSqlConnectionALT(string pConnectionString)
        {
            return GetSqlConnection(pConnectionString);
        }
    }
}
