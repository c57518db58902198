/*
 * User control code-behind whose constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace QLLinhKien.GUI.Quydinh
{
    public partial class QuyDinh : UserControl
    {
        public QuyDinh()
        {
            InitializeComponent();
        }
    }
}
