/*
 * Creates the main window at startup and shows it. If construction throws, it shows the exception
 * message and shuts down instead. On exit it disposes the window. It also formats the version, so
 * major 1 and minor 0 give "V1.0".
 */
using System;
using System.Windows;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static readonly int MajorVersion = 1;
        public static readonly int MinorVersion = 0;

        /// <summary>
        /// Stays null if MainWindow construction threw, so Application_Exit skips disposal in that
        /// case.
        /// </summary>
        private MainWindow window;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                window = new MainWindow();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                Shutdown();
                return;
            }
            window.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            if (window != null)
            {
                window.Dispose();
                window = null;
            }
        }

        public static string GetVersionString()
        {
            return "V" + MajorVersion.ToString() + "." + MinorVersion.ToString();
        }
    }
}
