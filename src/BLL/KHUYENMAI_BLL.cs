/*
 * Reads and writes promotion rows for items. load joins KHUYENMAI with MATHANG into a DataSet with
 * display-ready column captions. The insert, update and delete methods turn form text into
 * SqlParameter arrays and pass them with a command name to GetData.MyExecuteNonQuery. A promotion
 * is identified by item code plus start and end date, so update takes the previous values of all
 * three.
 */
using System;
using System.Linq;
using QLLinhKien.DAL;
using System.Data.SqlClient;
using System.Data;

namespace QLLinhKien.BLL
{
    class KHUYENMAI_BLL
    {
        GetData getData = new GetData();
        Utility util = new Utility();
        DataSet ds = new DataSet();

        public DataSet load()
        {
            // Style 103 in convert renders the dates as dd/mm/yyyy text, so the grid receives
            // strings rather than date values.
            string sql = "select KHUYENMAI.MaMH as [Mã MH], TenMH as [Tên Mặt Hàng], convert(varchar,NgayBatDau,103) [Khuyến Mãi Từ], convert(varchar,NgayKetThuc,103) as [Khuyến Mãi Đến], GiamGia as [Giảm Giá], Tang as [Quà Tặng] from KHUYENMAI inner join MATHANG on MATHANG.MaMH = KHUYENMAI.MaMH";
            ds = getData.GetDataSet(sql);
            return ds;
        }

        public void insertKM(string mamh, string ngaybatdau, string ngayketthuc, string giamgia, string tang)
        {
            SqlParameter[] para = new SqlParameter[5];
            para[0] = new SqlParameter("@mamh", mamh);
            // DateTime.Parse and float.Parse use the current culture and throw FormatException on
            // text they cannot read, before anything reaches the database.
            para[1] = new SqlParameter("@ngaybatdau", DateTime.Parse(ngaybatdau));
            para[2] = new SqlParameter("@ngayketthuc", DateTime.Parse(ngayketthuc));
            para[3] = new SqlParameter("@giamgia", float.Parse(giamgia));
            para[4] = new SqlParameter("@tang", tang);
            getData.MyExecuteNonQuery("insertKM", para);
        }

        public void updateKM(string mamh_prev, string ngaybatdau_prev, string ngayketthuc_prev, string mamh, string ngaybatdau, string ngayketthuc, string giamgia, string tang)
        {
            SqlParameter[] para = new SqlParameter[8];
            para[0] = new SqlParameter("@mamh", mamh);
            para[1] = new SqlParameter("@ngaybatdau", DateTime.Parse(ngaybatdau));
            para[2] = new SqlParameter("@ngayketthuc", DateTime.Parse(ngayketthuc));
            para[3] = new SqlParameter("@giamgia", float.Parse(giamgia));
            para[4] = new SqlParameter("@tang", tang);
            // The previous key values are sent as the strings given, unparsed, unlike the new
            // dates above.
            para[5] = new SqlParameter("@mamh_prev", mamh_prev);
            para[6] = new SqlParameter("@ngaybatdau_prev", ngaybatdau_prev);
            para[7] = new SqlParameter("@ngayketthuc_prev", ngayketthuc_prev);
            getData.MyExecuteNonQuery("updateKM", para);
        }

        public void deleteKM(string mamh, string ngaybatdau, string ngaykethuc)
        {
            SqlParameter[] para = new SqlParameter[3];
            para[0] = new SqlParameter("@mamh", mamh);
            para[1] = new SqlParameter("@ngaybatdau", ngaybatdau);
            para[2] = new SqlParameter("@ngayketthuc", ngaykethuc);
            getData.MyExecuteNonQuery("deleteKM", para);
        }
    }
}
