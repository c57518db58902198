/*
 * Form that saves five entered fields as a new NHASANXUAT row. Saving rejects any blank field,
 * then generates a MaNSX code through Utility and inserts the row through the business layer.
 * Unlike the other input forms, it closes without a confirmation message.
 */
using QLLinhKien.BLL;
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.NhaSX
{
    public partial class NhaSanXuatInput : Window
    {
        NHASANXUAT_BLL nsxbll = new NHASANXUAT_BLL();
        Utility util = new Utility();
        public NhaSanXuatInput()
        {
            InitializeComponent();
        }


        private void btnLuu_Click(object sender, RoutedEventArgs e)
        {
            // A field that is empty or holds only spaces is rejected.
            if (txtNhaSX.Text.Trim() == "" || txtDiaChi.Text.Trim() == "" || txtWebsite.Text.Trim() == "" || txtEmail.Text.Trim() == "" || txtDienThoai.Text.Trim() == "")
            {
                MessageBox.Show("Bạn nhập thiếu dữ liệu", "Lỗi", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                string ma = util.GenerateCode("NHASANXUAT", "MaNSX");
                // The argument order differs from the check above: phone comes before website and
                // email.
                nsxbll.insertNSX(ma, txtNhaSX.Text, txtDiaChi.Text, txtDienThoai.Text, txtWebsite.Text, txtEmail.Text);
                this.Close();
            }
        }

        private void btnHuy_Click(object sender, RoutedEventArgs e)
        {

            // Cancel closes the form without saving anything.
            this.Close();
        }
    }
}
