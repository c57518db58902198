/*
 * A user control whose try-again button raises OnTryAgain with the click's own sender and
 * arguments.
 */
using System.Windows;
using System.Windows.Controls;

namespace QLLinhKien.GUI.Login
{
    /// <summary>
    /// Shown when the sign-in fails; Login handles its event.
    /// </summary>
    public partial class ContentControl : UserControl
    {
        public delegate void EventHandler(object sender, RoutedEventArgs e);
        public event EventHandler OnTryAgain;

        public ContentControl()
        {
            InitializeComponent();
        }

        private void btnThuLai_Click(object sender, RoutedEventArgs e)
        {
            // Without a subscriber the event is null, so the check skips the call.
            if (OnTryAgain != null)
                OnTryAgain(sender, e);
        }
    }
}
