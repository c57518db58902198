/*
 * Code-behind for a user control that only loads its XAML-defined layout; no behaviour is added
 * here.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;
using QLLinhKien.BLL;
using System.Xml.Serialization;

namespace QLLinhKien.GUI.BaoHanh
{
    public partial class BaoHanh : System.Windows.Controls.UserControl
    {
        public BaoHanh()
        {
            InitializeComponent();
        }
    }
}
