/*
 * Handles QUANTRI login accounts, joined to NHANVIEN and QUYEN for display. Read, login and search
 * methods build T-SQL text, quoting string values with Escape, and return a DataSet from GetData.
 * Insert, update, delete and password change send named SqlParameter arrays to
 * GetData.MyExecuteNonQuery. The staff name and permission searches first get keys from
 * Utility.GetIndex, then filter with an IN list. Each query writes its result to the shared ds
 * field before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QLLinhKien.DAL;
using System.Data.SqlClient;
using System.Data;

namespace QLLinhKien.BLL
{
    class QUANTRI_BLL
    {
        GetData getData = new GetData();
        Utility util = new Utility();
        /// <summary>
        /// Overwritten by every query method and returned to the caller, so it holds only the most
        /// recent result.
        /// </summary>
        DataSet ds = new DataSet();

        private static String Escape(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public DataSet load()
        {
            String sql = "select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã NV],NHANVIEN.TenNV as [Tên NV],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen";
            ds = getData.GetDataSet(sql);
            return ds;
        }

        /// <summary>
        /// The password is passed through util.Encrypt before it is compared with MatKhau, so a
        /// match needs the stored value in that encrypted form. On a match it returns the account's
        /// KHQuyen. When the account or password is wrong, the table is empty rather than an error.
        /// </summary>
        public DataSet getPower(String tk, String mk)
        {
            String sql = "select KHQuyen as [KHQuyền] from QUANTRI where TaiKhoan ='" + Escape(tk) + "' and MatKhau = '" + Escape(util.Encrypt(mk)) + "'";
            ds = getData.GetDataSet(sql);
            return ds;
        }

        /// <summary>
        /// Returns the stored MatKhau as it is in the table, with no decryption.
        /// </summary>
        public DataSet getPassword(String tk)
        {
            String sql = "select MatKhau from QUANTRI where TaiKhoan ='" + Escape(tk) + "'"; 
            ds = getData.GetDataSet(sql);
            return ds;
        }

        /// <summary>
        /// Sends matkhau exactly as given, so for getPower to match later, the caller must supply
        /// it in the form util.Encrypt produces.
        /// </summary>
        public void insertQT(String taikhoan, String matkhau, String manv, String khquyen)
        {
            SqlParameter[] param = new SqlParameter[4];
            param[0] = new SqlParameter("@taikhoan", taikhoan);
            param[1] = new SqlParameter("@matkhau", matkhau);
            param[2] = new SqlParameter("@manv", manv);
            param[3] = new SqlParameter("@khquyen", khquyen);
            getData.MyExecuteNonQuery("insertQT", param);
        }
        public void updateQT(String taikhoan_prev, String taikhoan, String matkhau, String manv, String khquyen)
        {
            SqlParameter[] param = new SqlParameter[5];
            param[0] = new SqlParameter("@taikhoan", taikhoan);
            param[1] = new SqlParameter("@matkhau", matkhau);
            param[2] = new SqlParameter("@manv", manv);
            param[3] = new SqlParameter("@khquyen", khquyen);
            param[4] = new SqlParameter("@taikhoan_prev", taikhoan_prev);

            getData.MyExecuteNonQuery("updateQT", param);
        }
        public void deleteQT(String taikhoan)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@taikhoan", taikhoan);
            getData.MyExecuteNonQuery("deleteQT", param);
        }
        /// <summary>
        /// Like insertQT, sends the password unchanged under the command name changepassQT.
        /// </summary>
        public void changePassword(String taikhoan, String matkhau)
        {
            SqlParameter[] param = new SqlParameter[2];
            param[0] = new SqlParameter("@taikhoan", taikhoan);
            param[1] = new SqlParameter("@matkhau", matkhau);
            getData.MyExecuteNonQuery("changepassQT", param);
        }



        /// <summary>
        /// Substring match on the account name; no GetIndex lookup is involved.
        /// </summary>
        public DataSet SearchTaiKhoan(String key)
        {
            String sql = "select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã NV],NHANVIEN.TenNV as [Tên NV],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen and QUANTRI.TaiKhoan like '%" + Escape(key) + "%'";
            ds = getData.GetDataSet(sql);
            return ds;
        }
        /// <summary>
        /// Gets MaNV keys from util.GetIndex for NHANVIEN with argument 1, then keeps the accounts
        /// of those staff.
        /// </summary>
        public DataSet SearchTenNV(String key)
        {

            List<String> Lisidx = new List<String>();
            Lisidx = util.GetIndex(key, "NHANVIEN", 1);

            String sub = ""; ;
            // Comma-joins the keys without quotes; no keys leaves the list empty.
            for (int i = 0; i < Lisidx.Count; i++)
            {
                if (sub == "")
                    sub = Lisidx[0];
                else
                    sub += ("," + Lisidx[i]);
            }

            String sql = "select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã Nhân Viên],NHANVIEN.TenNV as [Tên Nhân Viên],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen and QUANTRI.MaNV in (" + sub + ")";
            // An empty list gives "in ()", a syntax error, and the catch falls back to a filter on
            // MaNV equal to a single space, with the same columns.
            try
            {
                ds = getData.GetDataSet(sql);
            }
            catch
            {
                ds = getData.GetDataSet("select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã Nhân Viên],NHANVIEN.TenNV as [Tên Nhân Viên],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen and QUANTRI.MaNV = ' '");
            }
            return ds;
        }
        /// <summary>
        /// Same pattern over QUYEN, filtering on KHQuyen; an empty key list falls back to a filter
        /// on KHQuyen equal to a single space.
        /// </summary>
        public DataSet SearchQuyen(String key)
        {

            List<String> Lisidx = new List<String>();
            Lisidx = util.GetIndex(key, "QUYEN", 1);

            String sub = ""; ;
            for (int i = 0; i < Lisidx.Count; i++)
            {
                if (sub == "")
                    sub = Lisidx[0];
                else
                    sub += ("," + Lisidx[i]);
            }

            String sql = "select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã Nhân Viên],NHANVIEN.TenNV as [Tên Nhân Viên],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen and QUANTRI.KHQuyen in (" + sub + ")";
            try
            {
                ds = getData.GetDataSet(sql);
            }
            catch
            {
                ds = getData.GetDataSet("select QUANTRI.TaiKhoan as [Tài khoản],MatKhau as [Mật khẩu],NHANVIEN.MaNV as [Mã Nhân Viên],NHANVIEN.TenNV as [Tên Nhân Viên],QUYEN.LoaiQuyen as [Quyền] from QUANTRI, NHANVIEN, QUYEN where QUANTRI.MaNV=NHANVIEN.MaNV and QUANTRI.KHQuyen=QUYEN.KHQuyen and QUANTRI.KHQuyen = ' '");
            }
            return ds;
        }
    }
}
