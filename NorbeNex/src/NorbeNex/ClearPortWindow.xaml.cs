/*
 * Lets the user choose a rack and one of its ports and reports the choice through
 * ClearButtonClicked. Loading fills the rack list and selects the first rack, which in turn
 * rebuilds the port list for that rack.
 */
using System.Windows;
using System.Windows.Controls;
using BribeDor;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for ClearPortWindow.xaml
    /// </summary>
    public partial class ClearPortWindow : Window
    {
        public delegate void ClearButtonClickedEventHandler(int rack, int port);
        public event ClearButtonClickedEventHandler ClearButtonClicked;

        private ClassController _controller;

        public ClearPortWindow(ClassController controller)
        {
            InitializeComponent();

            _controller = controller;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            comboBoxRack.Items.Clear();

            for (int i = 0; i < _controller.Racks.RackCount; ++i)
            {
                comboBoxRack.Items.Add(_controller.Racks[i].Name);
            }

            comboBoxRack.SelectedIndex = 0;
        }

        private void ComboBoxRack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cleared first so switching racks replaces the ports instead of appending.
            comboBoxPort.Items.Clear();

            for (int i = 0; i < _controller.Racks[comboBoxRack.SelectedIndex].NumPorts; ++i)
            {
                // Ports are listed one-based, but BtnClear_Click sends the zero-based
                // SelectedIndex values.
                comboBoxPort.Items.Add(i + 1);
            }

            comboBoxPort.SelectedIndex = 0;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearButtonClicked.Invoke(comboBoxRack.SelectedIndex, comboBoxPort.SelectedIndex);

            this.Close();
        }
    }
}
