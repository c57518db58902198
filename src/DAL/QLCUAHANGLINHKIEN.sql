-- Tables, stored procedures and sign-in account of the shop's database (T-SQL, SQL Server).
-- Run it in the database QLCUAHANGLINHKIEN; README says how.
create table LOAIHANG (MaLoai varchar(10) primary key, TenLoai nvarchar(50));
create table NUOCSX (MaNuocSX varchar(10) primary key, TenNuocSX nvarchar(50));
create table NHASANXUAT (MaNSX varchar(10) primary key, TenNSX nvarchar(50), DiaChi nvarchar(100), DienThoai varchar(20), Website varchar(100), Email varchar(100));
create table MATHANG (MaMH varchar(10) primary key, TenMH nvarchar(100), MaLoai varchar(10), MaNSX varchar(10), GiaMua float, GiaBan float, Thue float, TGBaohanh int, MaNuocSX varchar(10));
create table KHUYENMAI (MaMH varchar(10), NgayBatDau datetime, NgayKetThuc datetime, GiamGia float, Tang nvarchar(100), primary key (MaMH, NgayBatDau, NgayKetThuc));
create table NHANVIEN (MaNV varchar(10) primary key, TenNV nvarchar(50));
create table QUYEN (KHQuyen varchar(10) primary key, LoaiQuyen nvarchar(50));
create table QUANTRI (TaiKhoan varchar(50) primary key, MatKhau varchar(50), MaNV varchar(10), KHQuyen varchar(10));
create table KHACHHANG (MaKH varchar(10) primary key, TenKH nvarchar(50), CMND varchar(20), DiaChi nvarchar(100), DienThoai varchar(20));
GO
create procedure insertMH @mamh varchar(10), @maloai varchar(10), @tenmh nvarchar(100), @mansx varchar(10), @giamua float, @giaban float, @thue float, @tgbaohanh int, @manuocsx varchar(10)
as insert into MATHANG (MaMH, TenMH, MaLoai, MaNSX, GiaMua, GiaBan, Thue, TGBaohanh, MaNuocSX) values (@mamh, @tenmh, @maloai, @mansx, @giamua, @giaban, @thue, @tgbaohanh, @manuocsx)
GO
create procedure updateMH @mamh_prev varchar(10), @mamh varchar(10), @maloai varchar(10), @tenmh nvarchar(100), @mansx varchar(10), @giamua float, @giaban float, @thue float, @tgbaohanh int, @manuocsx varchar(10)
as update MATHANG set MaMH = @mamh, TenMH = @tenmh, MaLoai = @maloai, MaNSX = @mansx, GiaMua = @giamua, GiaBan = @giaban, Thue = @thue, TGBaohanh = @tgbaohanh, MaNuocSX = @manuocsx where MaMH = @mamh_prev
GO
create procedure deleteMH @mamh varchar(10)
as delete from MATHANG where MaMH = @mamh
GO
create procedure insertKM @mamh varchar(10), @ngaybatdau datetime, @ngayketthuc datetime, @giamgia float, @tang nvarchar(100)
as insert into KHUYENMAI (MaMH, NgayBatDau, NgayKetThuc, GiamGia, Tang) values (@mamh, @ngaybatdau, @ngayketthuc, @giamgia, @tang)
GO
-- The _prev dates, and deleteKM's dates, are the grid's dd/mm/yyyy text (style 103).
create procedure updateKM @mamh varchar(10), @ngaybatdau datetime, @ngayketthuc datetime, @giamgia float, @tang nvarchar(100), @mamh_prev varchar(10), @ngaybatdau_prev varchar(10), @ngayketthuc_prev varchar(10)
as update KHUYENMAI set MaMH = @mamh, NgayBatDau = @ngaybatdau, NgayKetThuc = @ngayketthuc, GiamGia = @giamgia, Tang = @tang
where MaMH = @mamh_prev and convert(varchar, NgayBatDau, 103) = @ngaybatdau_prev and convert(varchar, NgayKetThuc, 103) = @ngayketthuc_prev
GO
create procedure deleteKM @mamh varchar(10), @ngaybatdau varchar(10), @ngayketthuc varchar(10)
as delete from KHUYENMAI where MaMH = @mamh and convert(varchar, NgayBatDau, 103) = @ngaybatdau and convert(varchar, NgayKetThuc, 103) = @ngayketthuc
GO
create procedure insertQT @taikhoan varchar(50), @matkhau varchar(50), @manv varchar(10), @khquyen varchar(10)
as insert into QUANTRI (TaiKhoan, MatKhau, MaNV, KHQuyen) values (@taikhoan, @matkhau, @manv, @khquyen)
GO
create procedure updateQT @taikhoan_prev varchar(50), @taikhoan varchar(50), @matkhau varchar(50), @manv varchar(10), @khquyen varchar(10)
as update QUANTRI set TaiKhoan = @taikhoan, MatKhau = @matkhau, MaNV = @manv, KHQuyen = @khquyen where TaiKhoan = @taikhoan_prev
GO
create procedure deleteQT @taikhoan varchar(50)
as delete from QUANTRI where TaiKhoan = @taikhoan
GO
create procedure changepassQT @taikhoan varchar(50), @matkhau varchar(50)
as update QUANTRI set MatKhau = @matkhau where TaiKhoan = @taikhoan
GO
create procedure insertKH @makh varchar(10), @tenkh nvarchar(50), @cmnd varchar(20), @diachi nvarchar(100), @dienthoai varchar(20)
as insert into KHACHHANG (MaKH, TenKH, CMND, DiaChi, DienThoai) values (@makh, @tenkh, @cmnd, @diachi, @dienthoai)
GO
create procedure insertNSX @mansx varchar(10), @tennsx nvarchar(50), @diachi nvarchar(100), @dienthoai varchar(20), @website varchar(100), @email varchar(100)
as insert into NHASANXUAT (MaNSX, TenNSX, DiaChi, DienThoai, Website, Email) values (@mansx, @tennsx, @diachi, @dienthoai, @website, @email)
GO
-- Sign-in account admin, password admin: MatKhau holds Utility.Encrypt("admin").
insert into QUYEN (KHQuyen, LoaiQuyen) values ('QT', 'Quan tri');
insert into NHANVIEN (MaNV, TenNV) values ('NV0001', 'Quan tri vien');
insert into QUANTRI (TaiKhoan, MatKhau, MaNV, KHQuyen) values ('admin', 'GaKFQUS2Oo92F6byJQGbEg==', 'NV0001', 'QT');
GO
