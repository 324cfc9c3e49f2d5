/*
 * Shows the entries of a log list shared with the main window, filtered by the Warning and Error
 * toggle buttons. The window subscribes to the main window's OnLog in its constructor and
 * unsubscribes when closing. Every new log and every toggle change rebuilds the whole text from
 * the list.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.ComponentModel;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : Window
    {
        private MainWindow _mainWindow;
        private List<Log> _logs;

        /// <summary>
        /// The list is shared with the caller, which appends new logs to it before they are shown
        /// here.
        /// </summary>
        public LogWindow(MainWindow mainWindow, List<Log> logs)
        {
            InitializeComponent();

            _mainWindow = mainWindow;
            _logs = logs;

            _mainWindow.OnLog += OnNewLog;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Unsubscribing stops the main window from holding and updating a closed log window.
            _mainWindow.OnLog -= OnNewLog;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetTextBox();
        }

        private void BtnWarning_Checked(object sender, RoutedEventArgs e)
        {
            SetTextBox();
        }

        private void BtnWarning_Unchecked(object sender, RoutedEventArgs e)
        {
            SetTextBox();
        }

        private void BtnError_Checked(object sender, RoutedEventArgs e)
        {
            SetTextBox();
        }

        private void BtnError_Unchecked(object sender, RoutedEventArgs e)
        {
            SetTextBox();
        }

        private void SetTextBox()
        {
            if (_logs == null)
            {
                return;
            }

            txtBox.Text = ""; 

            var sb = new StringBuilder(_logs.Count * 30);
            for (int i = 0; i < _logs.Count; ++i)
            {
                // IsChecked is nullable, so only true shows a type. Entries of any other type are
                // never shown. Each line reads "[Type]message".
                if (_logs[i].Type == LogType.Error && btnError.IsChecked == true
                    || _logs[i].Type == LogType.Warning && btnWarning.IsChecked == true)
                {
                    sb.Append("[" + _logs[i].Type.ToString() + "]" + _logs[i].Str + System.Environment.NewLine);
                }
            }

            
            txtBox.Text = sb.ToString();
        }

        private void OnNewLog(Log log)
        {
            SetTextBox();
        }
    }
}
