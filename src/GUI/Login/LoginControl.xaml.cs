/*
 * A sign-in control that turns its two button clicks into OnLogin and OnCancel and passes the
 * click's sender and arguments through.
 */
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.Login
{
    /// <summary>
    /// The sign-in form; Login reads the two boxes and handles the two events.
    /// </summary>
    public partial class LoginControl : UserControl
    {
        public delegate void EventHandler(object sender, RoutedEventArgs e);
        public event EventHandler OnLogin;
        public event EventHandler OnCancel;

        public LoginControl()
        {
            InitializeComponent();
        }

        private void btnDangNhap_Click(object sender, RoutedEventArgs e)
        {
            // A null event means nobody subscribed, so the click is ignored.
            if (OnLogin != null)
                OnLogin(sender, e);
        }

        private void btnThoat_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancel != null)
                OnCancel(sender, e);
        }
    }
}
