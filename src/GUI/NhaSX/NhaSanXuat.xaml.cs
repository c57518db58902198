/*
 * Shows manufacturers in the dtgNhaSX grid, filled from the first table that the shared nsxbll
 * object returns, and lets the user search them or open a modal input dialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.NhaSX
{
    /// <summary>
    /// Interaction logic for NhaSanXuat.xaml
    /// </summary>
    public partial class NhaSanXuat : UserControl
    {
        BLL.NHASANXUAT_BLL nsxbll = new BLL.NHASANXUAT_BLL();
        public NhaSanXuat()
        {
            InitializeComponent();

            dtgNhaSX.ItemsSource = nsxbll.load().Tables[0].DefaultView;
        }

        private void btnTimKiem_Click(object sender, RoutedEventArgs e)
        {
            // A non-empty code box takes priority, so the name box is only searched when the code
            // box is empty.
            if (txtMaNSX.Text != "")
                dtgNhaSX.ItemsSource = nsxbll.SearchMaNSX(txtMaNSX.Text).Tables[0].DefaultView;
            else 
                dtgNhaSX.ItemsSource = nsxbll.SearchTenNSX(txtTenNSX.Text).Tables[0].DefaultView;
        }

        private void btnThem_Click(object sender, RoutedEventArgs e)
        {
            NhaSanXuatInput nsxi = new NhaSanXuatInput();
            nsxi.ShowDialog();
        }
    }
}
