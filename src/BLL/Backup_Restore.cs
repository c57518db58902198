/*
 * Builds T-SQL that backs up or restores the QLCUAHANGLINHKIEN database at a file path and runs it
 * through GetData.RunSql.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using QLLinhKien.DAL;

namespace QLLinhKien.BLL
{
    class Backup_Restore
    {
        GetData getData = new GetData();

        private static String Escape(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public void backup(String path)
        {
            // INIT overwrites any backup sets already in the target file instead of appending to
            // them.
            String sql = "use QLCUAHANGLINHKIEN backup database QLCUAHANGLINHKIEN to disk = '" + Escape(path) + "' with noformat,init";
            getData.RunSql(sql);
        }
        public void restore(String path)
        {
            // Switching to master first frees the target database for the restore, and REPLACE
            // overwrites the existing database.
            String sql = "use master restore database QLCUAHANGLINHKIEN from disk = '" + Escape(path) + "' with replace";
            getData.RunSql(sql);
        }
    }
}
