using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.MatHang
{
    /// <summary>
    /// Interaction logic for BanHang.xaml
    /// </summary>
    public partial class BanHang : UserControl
    {
        public BanHang()
        {
            // Builds the controls declared in BanHang.xaml; named fields like dataGrid1 stay null
            // until then.
            InitializeComponent();
        }
    }
}
