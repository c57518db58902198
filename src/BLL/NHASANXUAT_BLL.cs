/*
 * Lists, adds and searches manufacturers. The load method and both searches run one shared select
 * through GetData and keep the result in ds, while insertNSX passes six named parameters to the
 * insertNSX stored procedure. Search wraps the key in % so a partial value matches, and only the
 * column name is joined into the SQL text.
 */
using System;
using QLLinhKien.DAL;
using System.Data.SqlClient;
using System.Data;

namespace QLLinhKien.BLL
{
    /// <summary>
    /// Manufacturer operations. Reads build SQL text with the search key as a parameter, writes go
    /// through stored procedures named after the action.
    /// </summary>
    class NHASANXUAT_BLL
    {
        GetData getData = new GetData();
        /// <summary>
        /// Each read replaces this set, so it holds the last result returned.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// The column aliases are the headings that callers and tests read, such as [Mã NSX] and
        /// [Website].
        /// </summary>
        const String select = "select MaNSX as [Mã NSX], TenNSX as [Tên NSX], DiaChi as [Địa Chỉ], DienThoai as [Điện Thoại], Website as [Website], Email as [Email] from NHASANXUAT";

        public DataSet load()
        {
            ds = getData.GetDataSet(select);
            return ds;
        }
        public void insertNSX(String mansx, String tennsx, String diachi, String dienthoai, String website, String email)
        {
            SqlParameter[] param = new SqlParameter[6];
            param[0] = new SqlParameter("@mansx", mansx);
            param[1] = new SqlParameter("@tennsx", tennsx);
            param[2] = new SqlParameter("@diachi", diachi);
            param[3] = new SqlParameter("@dienthoai", dienthoai);
            param[4] = new SqlParameter("@website", website);
            param[5] = new SqlParameter("@email", email);
            getData.MyExecuteNonQuery("insertNSX", param);
        }

        public DataSet SearchMaNSX(String key)
        {
            return Search("MaNSX", key);
        }

        public DataSet SearchTenNSX(String key)
        {
            return Search("TenNSX", key);
        }

        // Rows whose column holds the key anywhere in it.
        private DataSet Search(String column, String key)
        {
            SqlParameter[] param = new SqlParameter[1];
            // With the key "byte" the pattern is %byte%, which matches "Gigabyte"; an empty key
            // gives %%, which returns every row with a non-null value in that column.
            param[0] = new SqlParameter("@key", "%" + key + "%");
            // The column comes only from the two public wrappers, so the joined text is always
            // MaNSX or TenNSX.
            ds = getData.GetDataSet(select + " where " + column + " like @key", param);
            return ds;
        }
    }
}
