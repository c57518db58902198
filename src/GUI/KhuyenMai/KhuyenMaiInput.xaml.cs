/*
 * Window whose constructor here only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.KhuyenMai
{
    public partial class KhuyenMaiInput : Window
    {
        public KhuyenMaiInput()
        {
            InitializeComponent();
        }
    }
}
