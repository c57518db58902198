using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.KhuyenMai
{
    /// <summary>
    /// Interaction logic for KhuyenMai.xaml
    /// </summary>
    public partial class KhuyenMai : UserControl
    {
        public KhuyenMai()
        {
            // Builds the title, search fields, grid and buttons declared in khuyenMai.xaml.
            InitializeComponent();
        }
    }
}
