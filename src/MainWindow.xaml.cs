/*
 * Main window opened by the login window after a successful check, with handlers for its own
 * minimize and close rectangles.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using QLLinhKien.BLL;

namespace QLLinhKien
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void minRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            minRect.Opacity = 1.0;
        }

        /// <summary>
        /// Minimizes on release regardless of where the press started; the Down handler only
        /// brightens the rectangle.
        /// </summary>
        private void minRect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void closeRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            closeRect.Opacity = 1.0;
        }

        private void closeRect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closes on release with no opacity check, unlike the login window, so releasing over
            // the rectangle is enough.
            this.Close();
        }
        private void Load_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
