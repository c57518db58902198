using System;
using QLLinhKien.DAL;
using System.Data.SqlClient;
using System.Data;

namespace QLLinhKien.BLL
{
    /// <summary>
    /// Customer operations. Reads build SQL text with the search key as a parameter, writes go
    /// through stored procedures named after the action.
    /// </summary>
    class KHACHHANG_BLL
    {
        GetData getData = new GetData();
        DataSet ds = new DataSet();
        const String select = "select MaKH as [Mã KH], TenKH as [Tên KH], CMND as [CMND], DiaChi as [Địa Chỉ], DienThoai as [Điện Thoại] from KHACHHANG";

        public DataSet load()
        {
            ds = getData.GetDataSet(select);
            return ds;
        }
        public void insertKH(String makh, String tenkh, String cmnd, String diachi, String dienthoai)
        {
            SqlParameter[] param = new SqlParameter[5];
            param[0] = new SqlParameter("@makh", makh);
            param[1] = new SqlParameter("@tenkh", tenkh);
            param[2] = new SqlParameter("@cmnd", cmnd);
            param[3] = new SqlParameter("@diachi", diachi);
            param[4] = new SqlParameter("@dienthoai", dienthoai);
            getData.MyExecuteNonQuery("insertKH", param);
        }

        public DataSet SearchMaKH(String key)
        {
            return Search("MaKH", key);
        }

        public DataSet SearchTenKH(String key)
        {
            return Search("TenKH", key);
        }

        // Rows whose column holds the key anywhere in it.
        private DataSet Search(String column, String key)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@key", "%" + key + "%");
            ds = getData.GetDataSet(select + " where " + column + " like @key", param);
            return ds;
        }
    }
}
