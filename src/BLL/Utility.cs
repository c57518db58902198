/*
 * Helpers for the business layer: number and date text formatting, an MD5 hash of a string,
 * capitalizing names, and table queries through one GetData instance that look up rows, test for
 * active promotions and produce the next sequential code. Table and column names are pasted into
 * the SQL text as given, while values pass through EscapeSql first. GetIndex and GetName both
 * overwrite the shared ds field.
 */
using QLLinhKien.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace QLLinhKien.BLL
{
    class Utility
    {
        /// <summary>
        /// Any value Convert.ChangeType cannot turn into a float, including null, yields 0, so bad
        /// input and a real zero look the same.
        /// </summary>
        public float ConvertToFloat(string str)
        {
            float number = 0;
            try
            {
                number = (float)Convert.ChangeType(str, typeof(float));
            }
            catch
            {
                number = 0;
            }
            return number;
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of the string with MD5 and returns the 16-byte digest as 24
        /// Base64 characters, so equal inputs always give equal strings.
        /// </summary>
        public string Encrypt(string strEncrypt)
        {
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] hash_bytes = ue.GetBytes(strEncrypt);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            hash_bytes = md5.ComputeHash(hash_bytes);
            return Convert.ToBase64String(hash_bytes);
        }
        /// <summary>
        /// Shared result holder. GetIndex and GetName replace it on every call, and GetName hands
        /// this same object back to its caller.
        /// </summary>
        DataSet ds = new DataSet();
        GetData getData = new GetData();

        /// <summary>
        /// Loads the whole table and keeps the rows whose column cot contains chuoi, ignoring case.
        /// It returns their first-column values wrapped in single quotes, so KH0001 becomes
        /// 'KH0001'.
        /// </summary>
        public List<String> GetIndex(string chuoi, string Table, int cot)
        {
            List<string> list = new List<string>();
            string query = "select * from " + Table;
            ds = getData.GetDataSet(query);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (CompareString(chuoi, ds.Tables[0].Rows[i][cot].ToString()) == true)
                    list.Add("'" + ds.Tables[0].Rows[i][0].ToString() + "'");
            }
            return list;
        }

        /// <summary>
        /// Escaping the upper-cased needle turns the regex into a plain substring test, so "ab"
        /// matches "xABy" and an empty needle matches anything. A null argument throws inside the
        /// try and gives false.
        /// </summary>
        public bool CompareString(string ChuoiCon, string ChuoiCha)
        {
            try
            {
                string pattern = Regex.Escape(ChuoiCon.ToUpper());
                Regex regex = new Regex(pattern);
                if (regex.IsMatch(ChuoiCha.ToUpper()))
                {
                    return true;
                }
                else return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Capitalizes each word, e.g. "nguyen van an" gives capitals N, V, A. The lowered text
        /// after the first character splits on " v" and " a" into "guyen", "an", "n", and pairing
        /// them gives "Nguyen Van An".
        /// </summary>
        public string Standardization(string str)
        {
            try
            {
                str = str.Trim();
                string strTemp = str.ToLower();
                string pattern = @" [\w-;]";
                List<string> listString = new List<string>();
                listString.Add(strTemp[0].ToString().ToUpper());
                for (int i = 0; i < strTemp.Length; i++)
                {
                    if (strTemp[i].ToString() == " ")
                    {
                        // Cutting at the space and trimming drops the words already handled.
                        // Setting i to 0 restarts the scan on the shorter remainder, and the
                        // increment skips the letter just taken.
                        strTemp = strTemp.Substring(i).Trim();
                        listString.Add(strTemp[0].ToString().ToUpper());
                        i = 0;
                    }
                }
                string strTemp2 = str.Substring(1).ToLower();
                Regex rx = new Regex(pattern);
                string[] partString = rx.Split(strTemp2);
                string final = "";
                for (int i = 0; i < listString.Count; i++)
                {
                    final = final + listString[i] + partString[i] + " ";
                }
                return final.Trim();
            }
            catch
            {
                // Empty or all-space input fails at strTemp[0] and ends up here.
                return "";
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        // trả về 0 nếu không có khuyến mãi
        // trả về 1 nếu khuyễn mãi theo % tiền
        // trả về 2 nếu khuyễn máy theo hàng hóa
        // trả về 3 nếu khuyến mãi theo cả hai
        public int CheckDateKM(string today, string MaMH)
        {
            // Dates are compared as text in SQL, and only the first matching row decides the
            // result.
            string query = "select * from KHUYENMAI where MaMH = '" + EscapeSql(MaMH) +
                "' and NgayBatDau <= '" + EscapeSql(today) + "' and '" + EscapeSql(today) + "' <= NgayKetThuc";
            DataTable dtb = new DataTable();
            dtb = getData.GetDataSet(query).Tables[0];
            if (dtb.Rows.Count > 0 && dtb.Rows[0][3].ToString() != "0" && dtb.Rows[0][4].ToString() != "")
                return 3;
            else if (dtb.Rows.Count > 0 && dtb.Rows[0][3].ToString() != "0")
                return 1;
            else if (dtb.Rows.Count > 0 && dtb.Rows[0][4].ToString() != "")
                return 2;
            else return 0;
        }

        /// <summary>
        /// Precondition: CheckDateKM returned non-zero for the same date and item, otherwise
        /// Rows[0] throws.
        /// </summary>
        public string GetValueKM(string today, int i, string MaMH)
        {
            string query = "select * from KHUYENMAI where MaMH = '" + EscapeSql(MaMH) +
                "' and NgayBatDau <= '" + EscapeSql(today) + "' and '" + EscapeSql(today) + "' <= NgayKetThuc";
            DataTable dtb = new DataTable();
            dtb = getData.GetDataSet(query).Tables[0];
            return dtb.Rows[0][i].ToString();
        }


        /// <summary>
        /// Takes the highest existing code and adds one to the number after its two-letter prefix,
        /// e.g. KH0009 gives 10, "00010" keeps its last four digits and the result is KH0010.
        /// </summary>
        public string GenerateCode(string strTable, string strColumnName)
        {
            string query = "SELECT TOP 1 [" + strColumnName + "] FROM " + strTable + " ORDER BY [" + strColumnName + "] DESC";

            DataTable tmp = getData.GetDataSet(query).Tables[0];

            // An empty table starts at a fixed first code per table name; any other table name
            // gives "".
            if (tmp.Rows.Count == 0)
            {
                switch (strTable)
                {
                    case "KHACHHANG":
                        return "KH0001";
                    case "NHANVIEN":
                        return "NV0001";
                    case "NHASANXUAT":
                        return "SX0001";
                    case "LOAIHANG":
                        return "LH0001";
                    case "PHIEUNHAP":
                        return "PN0001";
                    case "PHIEUXUAT":
                        return "PX0001";
                    case "NUOCSX":
                        return "PV0001";
                    default:
                        break;
                }
                return "";
            }
            // "XX000N"
            string strMaKH = tmp.Rows[0][0].ToString();
            strMaKH.Trim();
            int stt = Convert.ToInt32(strMaKH.Substring(2)) + 1;
            string strtemp = strMaKH.Substring(0, 2);
            string s = "000" + stt.ToString();
            // Only the last four digits survive, so a count of 10000 would give 0000.
            int number = s.Length - 4;
            string k = strtemp + s.Substring(number);
            return k;

        }

        /// <summary>
        /// Exact, case-sensitive match of s against column 1 of every row in Table.
        /// </summary>
        public bool CheckNameInput(string s, string Table)
        {
            string query = "select * from " + Table;
            DataSet ds = new DataSet();
            ds = getData.GetDataSet(query);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (s.Equals(ds.Tables[0].Rows[i][1].ToString()))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same test as CheckNameInput, run on an already loaded DataSet without a query.
        /// </summary>
        public bool CheckNamePower(string s, DataSet ds)
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (s.Equals(ds.Tables[0].Rows[i][1].ToString()))
                    return true;
            }
            return false;
        }
        public DataSet GetName(string key, string Ma_,string Table)
        {
            string query = "select * from " + Table + " where " + Ma_ + " ='" + EscapeSql(key) + "'";
            ds = getData.GetDataSet(query);
            return ds;
        }


        /// <summary>
        /// Rounds the part before the first '.' up to a multiple of 100, e.g. "12345.6" gives 123 +
        /// 1 and so "12400"; "12300" is returned unchanged, and fewer than three digits give "100".
        /// </summary>
        public string RoundedMoney(string strNumChain)
        {
            string[] strNum = strNumChain.Split('.');

            
                if (strNum[0].Length < 3)
                    return "100";


                if (strNum[0].Substring(strNum[0].Length - 2, 2) == "00")
                    return strNum[0];

                strNum[0] = (double.Parse(strNum[0].Substring(0, strNum[0].Length - 2)) + 1).ToString();
                return strNum[0] + "00";
            
            

        }


        /// <summary>
        /// Joins the comma-separated pieces, so "1,234,000" becomes "1234000".
        /// </summary>
        public string RemoveComma (string strNumChain)
        {
            string[] str;
            str = strNumChain.Split(',');
            string s = "";
            foreach(string i in str)
            {
                s += i;
            }
            return s;
        }

        /// <summary>
        /// Swaps the first two slash-separated parts, a/b/c becoming b/a/c; input with fewer than
        /// two slashes throws.
        /// </summary>
        public string ConverDateFormat(string strDate)
        {
            string[] tmp = new string[3];
            tmp = strDate.Split('/');  
            return tmp[1] + "/" + tmp[0] + "/" + tmp[2];
        }
    }
}
