/*
 * Offers storing either the controller's current tool or a new one, raising StoreCurrentClicked or
 * StoreNewClicked and then closing.
 */
using System.Windows;
using BribeDor;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for StoreToolWindow.xaml
    /// </summary>
    public partial class StoreToolWindow : Window
    {
        public delegate void ButtonClickedEventHandler();
        public event ButtonClickedEventHandler StoreCurrentClicked;
        public event ButtonClickedEventHandler StoreNewClicked;

        private ClassController _controller;

        public StoreToolWindow(ClassController controller)
        {
            InitializeComponent();

            _controller = controller;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Store-current is disabled and dimmed when there is no current tool or its component
            // list is empty; the other button stays enabled.
            if (_controller.Tools.CurrentTool() == null || _controller.Tools.CurrentComponentList == "")
            {
                btnStoreCurrent.ToolTip = "No tool to store";
                btnStoreCurrent.IsEnabled = false;
                btnStoreCurrent.Opacity = .4;
            }
        }

        private void BtnStoreCurrent_Click(object sender, RoutedEventArgs e)
        {
            // Both handlers call Invoke directly, so a listener must be attached before the
            // buttons are used.
            StoreCurrentClicked.Invoke();

            this.Close();
        }

        private void BtnStoreNew_Click(object sender, RoutedEventArgs e)
        {
            StoreNewClicked.Invoke();

            this.Close();
        }
    }
}
