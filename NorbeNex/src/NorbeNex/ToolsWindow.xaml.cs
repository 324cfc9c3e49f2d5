/*
 * Displays a caller-supplied array of tool names and component lists in a data grid, bound when
 * the window loads.
 */
using System.Windows;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for ToolsWindow.xaml
    /// </summary>
    public partial class ToolsWindow : Window
    {
        private readonly ToolElement[] _toolElements;

        public ToolsWindow(ToolElement[] toolElements)
        {
            InitializeComponent();

            _toolElements = toolElements;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            dataGrid.ItemsSource = _toolElements;
        }
    }

    /// <summary>
    /// One grid row: a tool's name and its component text.
    /// </summary>
    public struct ToolElement
    {
        public string Name { get; set; }
        public string Components { get; set; }
    }
}
