/*
 * Shows a short message near the main window's top-right corner, fading it in, holding it, then
 * fading it out before closing itself. One DispatcherTimer drives all three phases by changing its
 * own interval, and _closing marks the switch from fading in to fading out.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        private string _message;
        private DispatcherTimer _timer;
        private bool _closing;

        public NotificationWindow(string message)
        {
            InitializeComponent();

            // Owned by the main window so the notification stays above it.
            this.Owner = Application.Current.MainWindow;

            _message = message;

            _timer = new DispatcherTimer();
            _timer.Tick += Timer_Tick;
            _timer.Interval = new System.TimeSpan(0, 0, 0, 0, 10);
            this.Opacity = 0;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //set point at which the window appears,
            //based on position of the main window and its maximized state
            if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
            {
                // ActualWidth is known once loaded; the window sits 20 pixels in from the right
                // edge and 40 down.
                this.Left = SystemParameters.WorkArea.Width - this.ActualWidth - 20;
                this.Top = 40;
            }

            else
            {
                this.Left = Application.Current.MainWindow.Left + Application.Current.MainWindow.ActualWidth - this.ActualWidth - 20;
                this.Top = Application.Current.MainWindow.Top + 40;
            }

            txtBlock.Text = _message;

            _timer.Start();
        }

        /// <summary>
        /// Trace: opacity rises 0.1 every 10 ms for about ten ticks. Once it is above 0.9 the
        /// interval becomes 2 s, so the next tick, after that hold, sets _closing with a 30 ms
        /// interval. After that, opacity falls 0.1 per tick until below 0.2, then the window
        /// closes.
        /// </summary>
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            if (_closing)
            {
                this.Opacity -= .1;

                if (this.Opacity < .2)
                {
                    _timer.Stop();
                    this.Close();
                }
            }
            else
            {
                //when the opacity is at least .9, stop the opacity from increasing
                if (this.Opacity > .9)
                {
                    _closing = true;
                    _timer.Interval = new System.TimeSpan(0, 0, 0, 0, 30);
                }

                else
                {
                    this.Opacity += .1;

                    if (this.Opacity > .9)
                    {
                        _timer.Interval = new System.TimeSpan(0, 0, 2);
                    }
                }
            }
        }
    }
}
