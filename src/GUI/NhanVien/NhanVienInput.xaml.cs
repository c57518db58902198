/*
 * Window whose constructor here only loads its XAML layout.
 */
using System.Windows.Controls;

namespace QLLinhKien.GUI.NhanVien
{
    public partial class NhanVienInput :  System.Windows.Window
    {
        public NhanVienInput()
        {
            InitializeComponent();
        }
    }
}
