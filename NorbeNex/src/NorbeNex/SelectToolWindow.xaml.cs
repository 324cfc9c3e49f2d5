/*
 * A modal tool picker that fills a combo box with every controller tool's name. It preselects the
 * tool whose component list matches the controller's current one. Confirm raises
 * SelectToolConfirmed with the chosen index and then closes; Cancel closes without raising it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for SelectToolWindow.xaml
    /// </summary>
    public partial class SelectToolWindow : Window
    {
        private BribeDor.ClassController _controller;

        public delegate void SelectToolConfirmedEventHandler(int index);
        public event SelectToolConfirmedEventHandler SelectToolConfirmed;

        public SelectToolWindow(BribeDor.ClassController controller)
        {
            InitializeComponent();

            _controller = controller;

            // Items are drawn by a template built in code, whose text block is bound to each
            // ComboBoxItemModel's DisplayText.
            DataTemplate template = new DataTemplate();
            FrameworkElementFactory factoryText = new FrameworkElementFactory(typeof(TextBlock));
            factoryText.SetBinding(TextBlock.TextProperty, new Binding("DisplayText"));
            factoryText.SetValue(TextBlock.ToolTipProperty, new Binding("TooltipProperty"));
            template.VisualTree = factoryText;

            comboBoxTool.ItemTemplate = template;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < _controller.Tools.ToolCount; i++)
            {
                comboBoxTool.Items.Add(new ComboBoxItemModel(_controller.Tools[i].FriendlyName, _controller.Tools[i].ComponentList));
            }
            // Starts at tool 0. The loop then keeps the last tool whose component list equals the
            // current one by ==, so with two matches at 1 and 3, index 3 is selected; with no
            // match, 0 stays.
            comboBoxTool.SelectedIndex = 0;
            for (int i = 0; i < _controller.Tools.ToolCount; i++)
            {
                if (_controller.Tools[i].ComponentList == _controller.Tools.CurrentComponentList)
                {
                    comboBoxTool.SelectedIndex = i;
                }
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Items were added in tool order, so the combo index is the controller tool index the
            // handler expects.
            SelectToolConfirmed(comboBoxTool.SelectedIndex);
            Close();
        }
    }

    public class ComboBoxItemModel
    {
        /// <summary>
        /// The tool's friendly name, shown as the item's text.
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// Holds the tool's component list.
        /// </summary>
        public string TooltipProperty { get; set; }

        public ComboBoxItemModel(string displayText, string tooltip)
        {
            DisplayText = displayText;
            TooltipProperty = tooltip;
        }
    }
}
