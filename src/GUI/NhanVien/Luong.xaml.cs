using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.NhanVien
{
    /// <summary>
    /// Interaction logic for Luong.xaml
    /// </summary>
    public partial class Luong : UserControl
    {
        public Luong()
        {
            // Loads Luong.xaml, which sets the 800x500 size even though its grid is empty.
            InitializeComponent();
        }
    }
}
