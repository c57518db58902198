/*
 * Runs SQL against one SQL Server database through a single static SqlConnection that every
 * instance and method shares. The query overloads fill a DataSet with a SqlDataAdapter, which
 * opens the closed connection itself and closes it again afterwards. The command methods open it
 * explicitly and close it in finally, so each call must start with the connection closed.
 */
using System.Data;
using System.Data.SqlClient;

namespace QLLinhKien.DAL
{
    class GetData
    {
        public static string connString = @"Data Source=.\SQLEXPRESS;AttachDbFilename=C:\Users\user\Desktop\QLLinhKien\QLCUAHANGLINHKIEN.mdf;Integrated Security=True;Connect Timeout=30;User Instance=True";
        /// <summary>
        /// One connection object is shared by every caller, so calls must not overlap.
        /// </summary>
        public static SqlConnection conn = new SqlConnection(connString);

        public DataSet GetDataSet(string sql)
        {
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            return ds;
        }

        /// <summary>
        /// sql is a select whose values come as parameters in sp.
        /// </summary>
        public DataSet GetDataSet(string sql, SqlParameter[] sp)
        {
            SqlCommand comm = new SqlCommand(sql, conn);
            foreach (SqlParameter sp1 in sp)
                comm.Parameters.Add(sp1);
            SqlDataAdapter adapter = new SqlDataAdapter(comm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            return ds;
        }

        public void MyExecuteNonQuery(string sql, SqlParameter[] sp)
        {
            SqlCommand comm = new SqlCommand(sql, conn);
            // Here sql is a stored procedure name, not a text statement.
            comm.CommandType = CommandType.StoredProcedure;
            foreach (SqlParameter sp1 in sp)
            {
                comm.Parameters.Add(sp1);
            }
            conn.Open();
            try
            {
                comm.ExecuteNonQuery();
            }
            finally
            {
                // Closing in finally leaves the shared connection closed even when execution
                // throws.
                conn.Close();
            }
        }
        public void RunSql(string sql)
        {
            SqlCommand comm = new SqlCommand(sql, conn);
            comm.CommandType = CommandType.Text;
            // Statements running longer than five seconds fail with a SqlException.
            comm.CommandTimeout = 5;
            conn.Open();
            try
            {
                comm.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
