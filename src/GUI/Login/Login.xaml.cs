/*
 * Drives the login window, where a credentials form, a progress indicator and a retry screen slide
 * in and out by animating their margins. A login click slides to the progress bar and pauses on a
 * background thread. It then hands the credential check back to the UI thread. Success opens
 * MainWindow and closes this window, and failure slides to the retry screen. The
 * ScreenSwitchStoryboard field holds the running animation, so a new switch stops the previous
 * one.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using QLLinhKien.GUI;
using System.Threading;
using QLLinhKien.BLL;
using System.Data;

namespace QLLinhKien.GUI.Login
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        QUANTRI_BLL quantri = new QUANTRI_BLL();
        public delegate void PassData(string username);
        public PassData passUsername;
        Utility util = new Utility();

        public Login()
        {
            InitializeComponent();
            this.loginControl1.txtUsername.Focus();
            this.loginControl1.OnLogin += new LoginControl.EventHandler(Login_Click);
            this.loginControl1.OnCancel += new LoginControl.EventHandler(Cancel_Click);
            this.contentControl1.OnTryAgain += new ContentControl.EventHandler(TryAgain_Click);
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            SwitchScreens(this.loginControl1, this.circularProgressBar1, false);
            // The worker thread only provides a delay; all control access happens inside
            // runUIUpdate on the dispatcher.
            ThreadStart runWork = delegate()
            {
                // The event is local and never set, so WaitOne always times out after 3500 ms and
                // returns false; it acts as a fixed pause that keeps the progress bar visible.
                AutoResetEvent m_FinishedEvent = new AutoResetEvent(false);
                bool bFinalResult = m_FinishedEvent.WaitOne(3500);
                ThreadStart runUIUpdate = delegate()
                {
                    // Reading the text boxes and creating MainWindow must happen on the UI thread,
                    // which is why this runs through Dispatcher.Invoke.
                    if (CheckUsernameandPassword(this.loginControl1.txtUsername.Text, this.loginControl1.txtPassword.Password))
                    {
                        MainWindow m = new MainWindow();
                        m.Show();
                        this.Close();
                    }
                    else
                    {
                        SwitchScreens(this.circularProgressBar1, this.contentControl1, false);
                    }
                };
                this.Dispatcher.Invoke(runUIUpdate);
            };
            Thread t = new Thread(runWork);
            t.Start();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TryAgain_Click(object sender, RoutedEventArgs e)
        {
            SwitchScreens(this.contentControl1, this.loginControl1, true);
            this.loginControl1.txtUsername.Focus();
        }

        Storyboard ScreenSwitchStoryboard;
        /// <summary>
        /// Slides current out and next in over half a second by animating both Margin properties.
        /// With Width 400 and toLeft false, next starts at (400,0,-400,0), one width to the right,
        /// while current ends at (-400,0,400,0); toLeft true mirrors this.
        /// </summary>
        private void SwitchScreens(FrameworkElement current, FrameworkElement next, bool toLeft)
        {
            if (this.ScreenSwitchStoryboard != null)
            {
                this.ScreenSwitchStoryboard.Stop(this);
            }

            Thickness startThickness = new Thickness(0, 0, 0, 0);
            // A margin equal to the window width on one side and its negative on the other shifts
            // an element exactly one window-width sideways without resizing it.
            Thickness leftThickness = new Thickness(-this.Width, 0, this.Width, 0);
            Thickness rightThickness = new Thickness(this.Width, 0, -this.Width, 0);

            TimeSpan startTime = TimeSpan.FromSeconds(0);
            TimeSpan switchTime = TimeSpan.FromSeconds(0.5);

            KeyTime startKeyTime = KeyTime.FromTimeSpan(startTime);
            KeyTime switchKeyTime = KeyTime.FromTimeSpan(switchTime);

            // Set initial next screen location before sliding animation starts
            next.Margin = toLeft ? leftThickness : rightThickness;
            next.Visibility = Visibility.Visible;

            Storyboard storyboard = new Storyboard();

            ThicknessAnimationUsingKeyFrames thicknessAnimationCurrent =
                new ThicknessAnimationUsingKeyFrames();
            thicknessAnimationCurrent.BeginTime = startTime;
            // Targets are found by element Name, so both elements must have names registered in
            // this window's scope for BeginStoryboard to resolve them.
            Storyboard.SetTargetName(thicknessAnimationCurrent, current.Name);
            Storyboard.SetTargetProperty(thicknessAnimationCurrent,
                new PropertyPath("(FrameworkElement.Margin)"));
            thicknessAnimationCurrent.KeyFrames.Add(new SplineThicknessKeyFrame(
                startThickness, startKeyTime));
            thicknessAnimationCurrent.KeyFrames.Add(new SplineThicknessKeyFrame(
                toLeft ? rightThickness : leftThickness, switchKeyTime));
            storyboard.Children.Add(thicknessAnimationCurrent);

            ThicknessAnimationUsingKeyFrames thicknessAnimationNext =
                new ThicknessAnimationUsingKeyFrames();
            thicknessAnimationNext.BeginTime = startTime;
            Storyboard.SetTargetName(thicknessAnimationNext, next.Name);
            Storyboard.SetTargetProperty(thicknessAnimationNext,
                new PropertyPath("(FrameworkElement.Margin)"));
            thicknessAnimationNext.KeyFrames.Add(new SplineThicknessKeyFrame(
                toLeft ? leftThickness : rightThickness, startKeyTime));
            thicknessAnimationNext.KeyFrames.Add(new SplineThicknessKeyFrame(
                startThickness, switchKeyTime));
            storyboard.Children.Add(thicknessAnimationNext);

            // After animation complete, hide off-screen current screen
            storyboard.Completed += delegate(object sender2, EventArgs e2)
            {
                // Hiding current after it has slid off stops it from being visible or taking input
                // at the off-screen margin; clearing the field marks no switch as running.
                current.Visibility = Visibility.Hidden;
                this.ScreenSwitchStoryboard = null;
            };

            this.ScreenSwitchStoryboard = storyboard;
            this.BeginStoryboard(storyboard);
        }

        private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void closeRect_MouseEnter(object sender, MouseEventArgs e)
        {
            // Assumes the rectangle's BitmapEffect is an OuterGlowBitmapEffect; any other effect
            // or none makes this cast or the next line throw.
            System.Windows.Media.Effects.OuterGlowBitmapEffect glowEffect = (System.Windows.Media.Effects.OuterGlowBitmapEffect)closeRect.BitmapEffect;
            glowEffect.GlowSize = 5;
        }

        private void closeRect_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Effects.OuterGlowBitmapEffect glowEffect = (System.Windows.Media.Effects.OuterGlowBitmapEffect)closeRect.BitmapEffect;
            glowEffect.GlowSize = 0;
            // Dropping back to 0.7 on leave also cancels a pending press, since MouseLeftButtonUp
            // closes only when opacity is still 1.0.
            closeRect.Opacity = 0.7;
        }

        private void closeRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            closeRect.Opacity = 1.0;
        }

        private void closeRect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closes only if the press began on the rectangle and the pointer never left it in
            // between.
            if (closeRect.Opacity == 1.0)
                this.Close();
        }




        private void min_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Effects.OuterGlowBitmapEffect glowEffect = (System.Windows.Media.Effects.OuterGlowBitmapEffect)minRect.BitmapEffect;
            glowEffect.GlowSize = 5;
        }

        private void min_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void min_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Effects.OuterGlowBitmapEffect glowEffect = (System.Windows.Media.Effects.OuterGlowBitmapEffect)minRect.BitmapEffect;
            glowEffect.GlowSize = 0;
            minRect.Opacity = 0.7;
        }

        private void min_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            minRect.Opacity = 1.0;
        }

        private bool CheckUsernameandPassword(string strUsername, string strPassword)
        {
            DataSet ds = new DataSet();
            // The typed password is passed through util.Encrypt and compared with the stored
            // value, so the stored column must hold the same encrypted form.
            string passworddb = util.Encrypt(strPassword);
            string password = "";

            ds = quantri.SearchTaiKhoan(strUsername);
            // An unknown username returns no rows and fails here; with duplicate usernames only
            // the first row is compared.
            if (ds.Tables[0].Rows.Count < 1)
            {
                return false;
            }
            else
            {
                // Trim removes surrounding whitespace from the stored value before the exact,
                // case-sensitive comparison.
                password = ds.Tables[0].Rows[0]["Mật khẩu"].ToString().Trim();
                if (passworddb == password)
                {
                    return true;
                }
                else
                    return false;
            }
        }

    }
}
