using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.NhanVien
{
    /// <summary>
    /// Interaction logic for NhanVien.xaml
    /// </summary>
    public partial class NhanVien : UserControl
    {
        public NhanVien()
        {
            // Loads NhanVien.xaml; txtMaNV, dtgNhanVien and other named controls are null before
            // this call.
            InitializeComponent();
        }
    }
}
