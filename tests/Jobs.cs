/*
 * Integration tests that drive the business-layer classes against one database built from the
 * schema script. The Database fixture is shared by the db collection: it deletes the old file and
 * runs each non-empty batch between GO lines. The Jobs tests then share that data, so rows one
 * test adds remain for the others, and tests that add customers or manufacturers take codes from
 * GenerateCode. Rules checks Utility's text and number helpers outside that collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using QLLinhKien.BLL;
using QLLinhKien.DAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QLLinhKien.Tests
{
    /// <summary>
    /// A fresh database made from the schema script, batch by batch, as SQL Server runs it.
    /// </summary>
    public class Database
    {
        public Database()
        {
            // Removing the old file makes each run start from the script alone.
            File.Delete("QLCUAHANGLINHKIEN.mdf");
            string script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "QLCUAHANGLINHKIEN.sql"));
            // Multiline makes ^ and $ match at each line, so only a line holding GO by itself
            // splits the script; blank pieces between separators are skipped.
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                if (batch.Trim() != "")
                    new GetData().RunSql(batch);
        }
    }

    // GetData shares one static connection, so no tests run in parallel.
    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<Database> { }

    [Collection("db")]
    public class Jobs
    {
        /// <summary>
        /// xUnit builds a new Jobs instance for each test, so each test gets its own Utility.
        /// </summary>
        Utility util = new Utility();

        /// <summary>
        /// Reads one named column of the first table as strings, so assertions can match by the
        /// grid headings, such as "Mã KH".
        /// </summary>
        static string[] Column(DataSet ds, string name)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void SignInAcceptsTheSeededPasswordOnly()
        {
            QUANTRI_BLL quantri = new QUANTRI_BLL();
            // As Login.CheckUsernameandPassword: the first row's stored password against Encrypt.
            string stored = quantri.SearchTaiKhoan("admin").Tables[0].Rows[0]["Mật khẩu"].ToString().Trim();
            // Equality holds only if Encrypt gives the same output on each call for the same
            // input.
            Assert.Equal(util.Encrypt("admin"), stored);
            Assert.NotEqual(util.Encrypt("sai"), stored);
            // getPower is given the plain password and returns the role row only on a match; a
            // wrong password yields no rows rather than an error.
            Assert.Equal(new[] { "QT" }, Column(quantri.getPower("admin", "admin"), "KHQuyền"));
            Assert.Empty(quantri.getPower("admin", "sai").Tables[0].Rows);
        }

        [Fact]
        public void CustomerIsAddedAndFound()
        {
            KHACHHANG_BLL kh = new KHACHHANG_BLL();
            // A generated code avoids clashing with customers other tests have added.
            string ma = util.GenerateCode("KHACHHANG", "MAKH");
            kh.insertKH(ma, "Nguyễn Văn An", "123456789", "Huế", "0905123456");
            Assert.Contains(ma, Column(kh.load(), "Mã KH"));
            Assert.Equal(new[] { "Nguyễn Văn An" }, Column(kh.SearchMaKH(ma), "Tên KH"));
            // The partial name "Văn An" finds the row because the key is wrapped in % on both
            // sides.
            Assert.Contains(ma, Column(kh.SearchTenKH("Văn An"), "Mã KH"));
            Assert.Empty(kh.SearchTenKH("Không ai").Tables[0].Rows);

            // A failed insert leaves the shared connection closed for the next one.
            Assert.ThrowsAny<Exception>(() => kh.insertKH(ma, "Trần Bình", "2", "Huế", "2"));
            kh.insertKH(util.GenerateCode("KHACHHANG", "MAKH"), "Trần Bình", "2", "Huế", "2");
            // Exactly one match also shows that the failed insert left no row behind.
            Assert.Single(kh.SearchTenKH("Trần Bình").Tables[0].Rows);
        }

        [Fact]
        public void ManufacturerIsAddedAndFound()
        {
            NHASANXUAT_BLL nsx = new NHASANXUAT_BLL();
            string ma = util.GenerateCode("NHASANXUAT", "MaNSX");
            nsx.insertNSX(ma, "Gigabyte", "Đài Loan", "0281234567", "gigabyte.com", "lienhe@gigabyte.com");
            Assert.Contains(ma, Column(nsx.load(), "Mã NSX"));
            Assert.Equal(new[] { "gigabyte.com" }, Column(nsx.SearchMaNSX(ma), "Website"));
            Assert.Contains(ma, Column(nsx.SearchTenNSX("byte"), "Mã NSX"));
            Assert.Empty(nsx.SearchTenNSX("Không có").Tables[0].Rows);
        }

        [Fact]
        public void StockItemIsAddedChangedFoundAndDeleted()
        {
            // Seeds the type, country and maker codes that the item is inserted with.
            new GetData().RunSql("insert into LOAIHANG values ('LH01', 'Chuột'); insert into NUOCSX values ('VN', 'Việt Nam'); insert into NHASANXUAT (MaNSX, TenNSX) values ('SX9001', 'Logitech')");
            MATHANG_BLL mh = new MATHANG_BLL();
            mh.insertMH("MH01", "LH01", "Chuột", "SX9001", "100000", "120000", "10", "12", "VN");
            Assert.Contains("MH01", Column(mh.load(), "Mã Mặt Hàng"));

            // The first argument is the current code and the second the new one, so MH01 becomes
            // MH02 and the old code finds nothing.
            mh.updateMH("MH01", "MH02", "LH01", "Chuột quang", "SX9001", "100000", "150000", "10", "12", "VN");
            Assert.Equal(new[] { "150000" }, Column(mh.SearchMaMH("MH02"), "Giá Bán"));
            Assert.Empty(mh.SearchMaMH("MH01").Tables[0].Rows);
            // The name search reports the code under "Mã MH", not the "Mã Mặt Hàng" heading that
            // load uses.
            Assert.Equal(new[] { "MH02" }, Column(mh.SearchTenMH("quang"), "Mã MH"));
            Assert.Empty(mh.SearchTenMH("bàn phím").Tables[0].Rows);

            mh.deleteMH("MH02");
            Assert.Empty(mh.SearchMaMH("MH02").Tables[0].Rows);

            // The non-numeric quantity "mười" is rejected with FormatException, and the empty
            // search after it shows that nothing was written.
            Assert.Throws<FormatException>(() => mh.insertMH("MH03", "LH01", "Phím", "SX9001", "1", "2", "mười", "12", "VN"));
            Assert.Empty(mh.SearchMaMH("MH03").Tables[0].Rows);
        }

        [Fact]
        public void PromotionIsAddedChangedAndDeletedByTheGridsDates()
        {
            new GetData().RunSql("insert into MATHANG (MaMH, TenMH) values ('MH10', 'RAM 8GB')");
            KHUYENMAI_BLL km = new KHUYENMAI_BLL();
            // Dates go in as yyyy-mm-dd text, and load shows them as dd/mm/yyyy.
            km.insertKM("MH10", "2026-12-01", "2026-12-31", "10", "");
            DataRow row = km.load().Tables[0].Rows.Cast<DataRow>().Single(r => r["Mã MH"].ToString() == "MH10");
            Assert.Equal("01/12/2026", row["Khuyến Mãi Từ"]);
            Assert.Equal("31/12/2026", row["Khuyến Mãi Đến"]);
            // The 13th lies inside 1–31 December, so the result is 1; a January date outside the
            // range gives 0.
            Assert.Equal(1, util.CheckDateKM("2026-12-13", "MH10"));
            Assert.Equal("10", util.GetValueKM("2026-12-13", 3, "MH10"));
            Assert.Equal(0, util.CheckDateKM("2027-01-05", "MH10"));

            // The old key is the item plus its dates as the grid shows them, dd/mm/yyyy; the
            // remaining arguments are the new values, which move the range to 5 December through
            // 10 January.
            km.updateKM("MH10", "01/12/2026", "31/12/2026", "MH10", "2026-12-05", "2027-01-10", "5", "Bàn di chuột");
            // After the change, 5 January falls inside the new range and gives 3, while 1 December
            // is now outside and gives 0.
            Assert.Equal(3, util.CheckDateKM("2027-01-05", "MH10"));
            Assert.Equal(0, util.CheckDateKM("2026-12-01", "MH10"));

            km.insertKM("MH10", "2025-01-01", "2025-01-31", "0", "Quà");
            // Deletion also takes the grid's dd/mm/yyyy dates and removes only the range that
            // matches, leaving the 2025 promotion as the only row.
            km.deleteKM("MH10", "05/12/2026", "10/01/2027");
            Assert.Equal(new[] { "01/01/2025" }, Column(km.load(), "Khuyến Mãi Từ"));
        }

        [Fact]
        public void AccountIsAddedChangedFoundAndDeleted()
        {
            QUANTRI_BLL qt = new QUANTRI_BLL();
            // Passwords are stored already encrypted, while getPower below is given the plain
            // "456".
            qt.insertQT("thungan", util.Encrypt("123"), "NV0001", "QT");
            // Renames the account: the old name comes first, then the new one.
            qt.updateQT("thungan", "thungan1", util.Encrypt("123"), "NV0001", "QT");
            qt.changePassword("thungan1", util.Encrypt("456"));
            Assert.Single(qt.getPower("thungan1", "456").Tables[0].Rows);
            Assert.Equal(new[] { "thungan1" }, Column(qt.SearchTaiKhoan("thungan"), "Tài khoản"));
            Assert.Contains("thungan1", Column(qt.SearchTenNV("quan tri"), "Tài khoản"));
            Assert.Contains("thungan1", Column(qt.SearchQuyen("quan tri"), "Tài khoản"));
            Assert.Empty(qt.SearchTenNV("Không ai").Tables[0].Rows);

            qt.deleteQT("thungan1");
            Assert.Empty(qt.SearchTaiKhoan("thungan").Tables[0].Rows);
        }

        [Fact]
        public void RestoreBringsBackTheBackup()
        {
            string file = Path.Combine(Path.GetTempPath(), "QLCUAHANGLINHKIEN.bak");
            Backup_Restore br = new Backup_Restore();
            // A failed restore leaves the shared connection closed for the backup.
            Assert.ThrowsAny<Exception>(() => br.restore(file + ".none"));
            // The backup still succeeds after the failed restore; the row added afterwards lets
            // the test check the restore by that row's absence.
            br.backup(file);
            new GetData().RunSql("insert into LOAIHANG values ('LH99', 'RAM')");
            Assert.Single(util.GetName("LH99", "MaLoai", "LOAIHANG").Tables[0].Rows);
            br.restore(file);
            Assert.Empty(util.GetName("LH99", "MaLoai", "LOAIHANG").Tables[0].Rows);
        }

        [Fact]
        public void ReportRunsTheSqlItIsGiven()
        {
            // Report_BLL runs whatever SQL text it receives, so a plain query over the seeded
            // admin account is enough.
            DataSet ds = new Report_BLL().load("select TaiKhoan from QUANTRI where KHQuyen = 'QT'");
            Assert.Contains("admin", Column(ds, "TaiKhoan"));
        }

        [Fact]
        public void CodeFollowsTheLastOne()
        {
            new GetData().RunSql("delete from KHACHHANG");
            // With no rows, numbering starts at 0001.
            Assert.Equal("KH0001", util.GenerateCode("KHACHHANG", "MAKH"));
            new KHACHHANG_BLL().insertKH("KH0009", "Lê Thị Bình", "1", "Đà Nẵng", "1");
            // The next code follows KH0009 rather than the row count, which is 1 and would give
            // KH0002.
            Assert.Equal("KH0010", util.GenerateCode("KHACHHANG", "MAKH"));
        }
    }

    public class Rules
    {
        Utility util = new Utility();

        [Fact]
        public void MoneyIsRoundedUpToHundreds()
        {
            // 12345.67 rounds up to 12400 and 50 to 100, while an exact hundred such as 12300
            // stays as it is.
            Assert.Equal("12400", util.RoundedMoney("12345.67"));
            Assert.Equal("12300", util.RoundedMoney("12300"));
            Assert.Equal("100", util.RoundedMoney("50"));
        }

        [Fact]
        public void TextIsTidied()
        {
            // Each word gets a capital first letter and lower-case letters after it.
            Assert.Equal("Nguyễn Văn An", util.Standardization("nGUYỄN văn an"));
            // Day and month swap places: 13/12/2026 becomes 12/13/2026.
            Assert.Equal("12/13/2026", util.ConverDateFormat("13/12/2026"));
            Assert.Equal("1234567", util.RemoveComma("1,234,567"));
            Assert.Equal(12f, util.ConvertToFloat("12"));
            // Text that is not a number gives 0 instead of throwing an exception.
            Assert.Equal(0f, util.ConvertToFloat("mười hai"));
        }
    }
}
