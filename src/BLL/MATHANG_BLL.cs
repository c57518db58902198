/*
 * Reads, searches and changes MATHANG rows for display. Reads and key searches build T-SQL text
 * and fetch a DataSet through GetData; columns are renamed to Vietnamese headings and joined to
 * the category and producer tables, and load also joins the country table. Insert, update and
 * delete pass SqlParameter arrays with a command name to GetData.MyExecuteNonQuery. The name
 * search first asks Utility.GetIndex for keys, then builds an IN list from them. Every query
 * stores its result in the shared ds field before returning it, so the field holds only the latest
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QLLinhKien.DAL;
using System.Data.SqlClient;
using System.Data;

namespace QLLinhKien.BLL
{
    class MATHANG_BLL
    {
        GetData getData = new GetData();
        DataSet ds = new DataSet();
        Utility util = new Utility();

        /// <summary>
        /// Doubles each single quote so the value stays inside one T-SQL string literal; null
        /// becomes an empty string.
        /// </summary>
        private static String Escape(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Inner joins through MaLoai, MaNSX and MaNuocSX, so a row with a key missing from any of
        /// those tables is left out.
        /// </summary>
        public DataSet load()
        {
            String sql = "select MATHANG.MaMH as [Mã Mặt Hàng], MATHANG.TenMH as [Tên Mặt Hàng], LOAIHANG.TenLoai as [Tên Loại], NHASANXUAT.TenNSX as [Tên Nhà Sản Xuất], MATHANG.GiaMua as [Giá Nhập], MATHANG.GiaBan as [Giá Bán], MATHANG.Thue as [Thuế], MATHANG.TGBaohanh as [Bảo Hành (Tháng)], NUOCSX.TenNuocSX as [Tên Nước Sản Xuất] from MATHANG, NHASANXUAT, LOAIHANG, NUOCSX where MATHANG.MaLoai = LOAIHANG.MaLoai and MATHANG.MaNSX = NHASANXUAT.MaNSX and MATHANG.MaNuocSX = NUOCSX.MaNuocSX";
            ds = getData.GetDataSet(sql);
            return ds;
        }
        /// <summary>
        /// Every value is sent as a string except thue, which float.Parse converts first; text it
        /// cannot parse throws a FormatException before anything is sent.
        /// </summary>
        public void insertMH(String mamh, String maloai,String tenmh, String mansx, String giamua, String giaban, String thue, String tgbaohanh,String manuocsx)
        {
            SqlParameter[] param = new SqlParameter[9];
            param[0] = new SqlParameter("@mamh", mamh);
            param[1] = new SqlParameter("@maloai", maloai);
            param[2] = new SqlParameter("@tenmh", tenmh);
            param[3] = new SqlParameter("@mansx", mansx);
            param[4] = new SqlParameter("@giamua", giamua);
            param[5] = new SqlParameter("@giaban", giaban);
            param[6] = new SqlParameter("@thue", float.Parse(thue));
            param[7] = new SqlParameter("@tgbaohanh", tgbaohanh);
            param[8] = new SqlParameter("@manuocsx", manuocsx);
            getData.MyExecuteNonQuery("insertMH", param);
        }

        public void updateMH(String mamh_prev, String mamh, String maloai, String tenmh, String mansx, String giamua, String giaban, String thue, String tgbaohanh, String manuocsx)
        {
            SqlParameter[] param = new SqlParameter[10];
            param[1] = new SqlParameter("@mamh", mamh);
            param[2] = new SqlParameter("@maloai", maloai);
            param[3] = new SqlParameter("@tenmh", tenmh);
            param[4] = new SqlParameter("@mansx", mansx);
            param[5] = new SqlParameter("@giamua", giamua);
            param[6] = new SqlParameter("@giaban", giaban);
            param[7] = new SqlParameter("@thue", float.Parse(thue));
            param[8] = new SqlParameter("@tgbaohanh", tgbaohanh);
            param[9] = new SqlParameter("@manuocsx", manuocsx);
            param[0] = new SqlParameter("@mamh_prev", mamh_prev);
            getData.MyExecuteNonQuery("updateMH", param);
        }

        public void deleteMH(String mamh)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@mamh", mamh);
            getData.MyExecuteNonQuery("deleteMH", param);
        }

        /// <summary>
        /// Substring match on the key, so "12" finds both "A12" and "120".
        /// </summary>
        public DataSet SearchMaMH(String key)
        {
            String sql = "select MH.MaMH as [Mã Mặt Hàng], MH.TenMH as [Tên Mặt Hàng], LOAI.TenLoai as [Tên Loại], NSX.TenNSX as [Tên Nhà Sản Xuất], MH.GiaMua as [Giá Nhập], MH.GiaBan as [Giá Bán], MH.Thue as [Thuế], MH.TGBaohanh as [Bảo Hành (Tháng)] from MATHANG MH, NHASANXUAT NSX, LOAIHANG LOAI where MH.MaLoai = LOAI.MaLoai and MH.MaNSX = NSX.MaNSX and MaMH like '%" + Escape(key) + "%'";
            ds = getData.GetDataSet(sql);
            return ds;
        }

        /// <summary>
        /// Gets keys from util.GetIndex for the key and the MATHANG table with argument 1, then
        /// selects only those rows.
        /// </summary>
        public DataSet SearchTenMH(String key)
        {
            List<String> Lisidx = new List<String>();
            Lisidx = util.GetIndex(key, "MATHANG", 1);

            String sub = ""; ;
            // Joins the keys with commas and no quotes, so ["3","7","9"] gives "3,7,9"; with no
            // keys the list stays empty.
            for (int i = 0; i < Lisidx.Count; i++)
            {
                if (sub == "")
                    sub = Lisidx[0];
                else
                    sub += ("," + Lisidx[i]);
            }

            String sql = "select MH.MaMH as [Mã MH], MH.TenMH as [Tên Mặt Hàng], LOAI.TenLoai as [Tên Loại], NSX.TenNSX as [Tên Nhà Sản Xuất], MH.GiaMua as [Giá Nhập], MH.GiaBan as [Giá Bán], MH.Thue as [Thuế], MH.TGBaohanh as [Bảo Hành (Tháng)] from MATHANG MH, NHASANXUAT NSX, LOAIHANG LOAI where MH.MaLoai = LOAI.MaLoai and MH.MaNSX = NSX.MaNSX and MaMH in (" + sub + ")";
            // An empty list makes "in ()", which SQL Server rejects; the catch then runs the same
            // select filtered on a key equal to a single space, returning a result with the same
            // columns.
            try
            {
                ds = getData.GetDataSet(sql);
            }
            catch
            {
                ds = getData.GetDataSet("select MH.MaMH as [Mã MH], MH.TenMH as [Tên Mặt Hàng], LOAI.TenLoai as [Tên Loại], NSX.TenNSX as [Tên Nhà Sản Xuất], MH.GiaMua as [Giá Nhập], MH.GiaBan as [Giá Bán], MH.Thue as [Thuế], MH.TGBaohanh as [Bảo Hành (Tháng)] from MATHANG MH, NHASANXUAT NSX, LOAIHANG LOAI where MH.MaLoai = LOAI.MaLoai and MH.MaNSX = NSX.MaNSX and MaMH =' '");
            }
            return ds;
        }
    }
}
