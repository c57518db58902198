/*
 * Customer list control that fills its grid from the first table of the dataset the BLL returns,
 * at construction, on search and after the add dialog closes; each time the grid gets a new
 * DefaultView.
 */
using System.Windows;
using System.Windows.Controls;
using QLLinhKien.BLL;

namespace QLLinhKien.GUI.KhachHang
{
    /// <summary>
    /// Interaction logic for KhachHang.xaml
    /// </summary>
    public partial class KhachHang : UserControl
    {
        KHACHHANG_BLL khbll = new KHACHHANG_BLL();
        Utility util = new Utility();
        public KhachHang()
        {
            InitializeComponent();
            dtgKhachHang.ItemsSource = khbll.load().Tables[0].DefaultView;
        }

        private void btnTimKiem_Click(object sender, RoutedEventArgs e)
        {
            // A non-empty code box takes priority, so the name box is searched only when the code
            // box is empty, even if both are filled.
            if(txtMaKH.Text!="")
            {
                dtgKhachHang.ItemsSource = khbll.SearchMaKH(txtMaKH.Text).Tables[0].DefaultView;
            }
            else
            {
                dtgKhachHang.ItemsSource = khbll.SearchTenKH(txtTenKH.Text).Tables[0].DefaultView;
            }
        }

        private void btnThem_Click(object sender, RoutedEventArgs e)
        {
            KhachHangInput i = new KhachHangInput();
            // Modal; the grid is reloaded after it closes, so a customer just added shows.
            i.ShowDialog();
            dtgKhachHang.ItemsSource = khbll.load().Tables[0].DefaultView;
        }
    }
}
