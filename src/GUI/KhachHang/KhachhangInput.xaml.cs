/*
 * Form that saves four entered text fields as a new KHACHHANG row. Saving checks that no field is
 * blank, then gets a new MAKH code from Utility and passes the code and the fields to the business
 * layer. It then confirms with a message and closes.
 */
using QLLinhKien.BLL;
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.KhachHang
{
    public partial class KhachHangInput : Window
    {
        KHACHHANG_BLL khbll = new KHACHHANG_BLL();
        Utility util = new Utility();
        public KhachHangInput()
        {
            InitializeComponent();
        }

        private void btnLuu_Click(object sender, RoutedEventArgs e)
        {
            // All four fields are required; one that is empty or holds only spaces is rejected.
            if(txbHoten.Text.Trim() == "" || txbCMND.Text.Trim() == "" || txbDiaChi.Text.Trim() == "" || txbDienThoai.Text.Trim() == "")
            {
                MessageBox.Show("Bạn nhập thiếu dữ liệu", "Lỗi", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                // The code is generated before the insert so that it can be passed in as the new
                // row's key.
                string ma = util.GenerateCode("KHACHHANG", "MAKH");
                // The stored text is passed without trimming, even though the check above trimmed
                // it.
                khbll.insertKH(ma, txbHoten.Text, txbCMND.Text, txbDiaChi.Text, txbDienThoai.Text);
                MessageBox.Show("Dữ liệu thêm thành công", "Thành công", MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            }
           
        }

        private void btnHuy_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
