// Stand-in for SQL Server Express and System.Data.SqlClient on Linux, where neither runs. It holds
// only the members the project calls and hands the work to SQLite through Microsoft.Data.Sqlite.
// The database is a SQLite file in the working folder, named after the connection string's
// AttachDbFilename file. Only the T-SQL forms the project sends are rewritten; the rest goes to
// SQLite as it is, and errors come back as exceptions.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal readonly SqliteConnection Sqlite;

        public SqlConnection(string connectionString)
        {
            string file = Regex.Match(connectionString, @"AttachDbFilename=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            Sqlite = new SqliteConnection("Data Source=" + file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1));
        }

        public void Open()
        {
            // As SQL Server's client, an open connection cannot be opened again.
            if (Sqlite.State == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public class SqlParameter
    {
        internal readonly string Name;
        internal readonly object Value;

        public SqlParameter(string parameterName, object value)
        {
            Name = parameterName;
            Value = value;
        }
    }

    public class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Items = new List<SqlParameter>();

        public SqlParameter Add(SqlParameter value)
        {
            Items.Add(value);
            return value;
        }
    }

    public class SqlCommand
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        const string Disk = @"\s*=\s*'((?:[^']|'')*)'";
        readonly string text;
        internal readonly SqlConnection Connection;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            // A leading "use X" picks the database; there is only the one file here.
            text = Regex.Replace(cmdText, @"^\s*use\s+\w+\s+", "", Options);
            Connection = connection;
        }

        public CommandType CommandType { get; set; } = CommandType.Text;
        public int CommandTimeout { get; set; } = 30;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            if (CommandType == CommandType.Text)
            {
                Match m = Regex.Match(text, @"^backup\s+database\s+\w+\s+to\s+disk" + Disk, Options);
                if (m.Success)
                {
                    string file = m.Groups[1].Value.Replace("''", "'");
                    File.Delete(file);
                    using (SqliteConnection target = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
                        Connection.Sqlite.BackupDatabase(target);
                    return -1;
                }
                m = Regex.Match(text, @"^restore\s+database\s+\w+\s+from\s+disk" + Disk, Options);
                if (m.Success)
                {
                    using (SqliteConnection source = new SqliteConnection("Data Source=" + m.Groups[1].Value.Replace("''", "'") + ";Mode=ReadOnly;Pooling=False"))
                    {
                        source.Open();
                        source.BackupDatabase(Connection.Sqlite);
                    }
                    return -1;
                }
                // A procedure is kept as its body, which a StoredProcedure call runs with its parameters.
                m = Regex.Match(text, @"^\s*(?:--[^\n]*\n\s*)*create\s+proc(?:edure)?\s+(\w+).*?\bas\b(.*)$", Options);
                if (m.Success)
                {
                    SqliteCommand store = Connection.Sqlite.CreateCommand();
                    store.CommandText = "create table if not exists sqlserver_procedures (Name text primary key collate nocase, Body text); insert into sqlserver_procedures values ($name, $body)";
                    store.Parameters.AddWithValue("$name", m.Groups[1].Value);
                    store.Parameters.AddWithValue("$body", m.Groups[2].Value);
                    return store.ExecuteNonQuery();
                }
            }
            return Create().ExecuteNonQuery();
        }

        internal SqliteCommand Create()
        {
            string sql = text;
            if (CommandType == CommandType.StoredProcedure)
            {
                SqliteCommand find = Connection.Sqlite.CreateCommand();
                find.CommandText = "select Body from sqlserver_procedures where Name = $name";
                find.Parameters.AddWithValue("$name", text);
                sql = find.ExecuteScalar() as string ?? throw new InvalidOperationException("Could not find stored procedure '" + text + "'.");
            }
            // convert(varchar, X, 103) is X as dd/mm/yyyy; "select top N" becomes a limit.
            sql = Regex.Replace(sql, @"convert\s*\(\s*varchar\s*,\s*([^,()]+?)\s*,\s*103\s*\)", "strftime('%d/%m/%Y', $1)", Options);
            Match top = Regex.Match(sql, @"\bselect\s+top\s+(\d+)\s", Options);
            if (top.Success)
                sql = sql.Remove(top.Index, top.Length).Insert(top.Index, "select ") + " limit " + top.Groups[1].Value;

            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = CommandTimeout;
            foreach (SqlParameter p in Parameters.Items)
            {
                // Dates are kept as ISO text, so they compare with the 'yyyy-mm-dd' text the code sends.
                object value = p.Value is DateTime d
                    ? d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                    : p.Value;
                command.Parameters.AddWithValue(p.Name, value);
            }
            return command;
        }
    }

    public class SqlDataAdapter
    {
        readonly SqlCommand command;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
            : this(new SqlCommand(selectCommandText, selectConnection))
        {
        }

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            command = selectCommand;
        }

        /// <summary>
        /// Opens and closes the connection itself when it is closed; rows are added one by one,
        /// with no key constraints.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            SqliteConnection connection = command.Connection.Sqlite;
            bool closed = connection.State != ConnectionState.Open;
            if (closed)
                connection.Open();
            try
            {
                using (SqliteDataReader reader = command.Create().ExecuteReader())
                {
                    DataTable table = dataSet.Tables.Add("Table");
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                    return table.Rows.Count;
                }
            }
            finally
            {
                if (closed)
                    connection.Close();
            }
        }
    }
}
