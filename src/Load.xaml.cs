/*
 * Hosts a frame and handles a page navigation command whose parameter is a relative URI string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace QLLinhKien
{
    public partial class Load : UserControl
    {
        public Load()
        {
            InitializeComponent();
        }

        private void GoToPageExecuteHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a string makes this cast throw InvalidCastException.
            string pageToGo = (string)e.Parameter;
            frmContent.NavigationService.Navigate(new Uri(pageToGo, UriKind.Relative));
        }

        private void GoToPageCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // Navigation is always allowed, so the command is never disabled.
            e.CanExecute = true;
        }

    }
}
