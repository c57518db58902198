/*
 * Code-behind whose constructor just builds this user control's XAML layout.
 */
using System.Windows.Controls;

namespace QLLinhKien.GUI.MatHang
{
    public partial class XemHang : UserControl
    {
        public XemHang()
        {
            InitializeComponent();
        }
    }
}
