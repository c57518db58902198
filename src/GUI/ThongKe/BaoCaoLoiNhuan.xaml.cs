/*
 * User control whose code only loads its XAML-defined layout and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.ThongKe
{   
    /// <summary>
    /// Interaction logic for BaoCaoLoiNhuan.xaml
    /// </summary>
    public partial class BaoCaoLoiNhuan : UserControl
    {
        public BaoCaoLoiNhuan()
        {
            InitializeComponent();
        }
    }
}
