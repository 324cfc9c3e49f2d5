/*
 * Lets the user pick a tool and shows, for each of its '+'-separated components, whether it can be
 * loaded from a rack port that already holds it or must be added new. Each selection change runs
 * CreateAssembleString. That method first matches runs of components against port contents with
 * GetPresentComponents and, short of a full match, checks rack space with CanComponentsFit. Only
 * the store-required outcome saves the per-component presence, rack and port arrays in fields.
 * Only that outcome enables the Store button, which passes those arrays on through
 * StoreButtonClicked.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using BribeDor;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for AssembleToolWindow.xaml
    /// </summary>
    public partial class AssembleToolWindow : Window
    {
        /// <summary>
        /// Besides the selected tool index, the three arrays follow the tool's component order:
        /// whether each component is already in a port, and that port's zero-based rack and port
        /// index (0 where absent).
        /// </summary>
        public delegate void StoreClickedEventHandler(int index, bool[] presentComponents, int[] racks, int[] ports);
        public event StoreClickedEventHandler StoreButtonClicked;

        enum AssembleState
        {
            ComponentsAlreadyStored = 0,
            NoRackSpace = 1,
            StoreRequired = 2
        }

        private ClassController _controller;

        /// <summary>
        /// Set only when CreateAssembleString returns StoreRequired, and null until then.
        /// </summary>
        private bool[] _presentComponents;
        private int[] _racks;
        private int[] _ports;

        public AssembleToolWindow(ClassController controller)
        {
            InitializeComponent();

            _controller = controller;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < _controller.Tools.ToolCount; ++i)
            {
                comboBoxTool.Items.Add(_controller.Tools[i].FriendlyName);
            }

            // Selecting the first entry raises SelectionChanged, so the text box and Store button
            // are filled before the user picks anything.
            comboBoxTool.SelectedIndex = 0;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnStore_Click(object sender, RoutedEventArgs e)
        {
            // Invoke has no null check, so a handler must be attached first; the arrays match the
            // current selection because Store is only enabled in the StoreRequired state.
            StoreButtonClicked.Invoke(comboBoxTool.SelectedIndex, _presentComponents, _racks, _ports);

            this.Close();
        }

        private void ComboBoxTool_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var state = CreateAssembleString(comboBoxTool.SelectedIndex, out string assembleString);

            txtBoxAssemble.Text = assembleString;

            // Store is enabled only when components have to be stored.
            switch (state)
            {
                case AssembleState.StoreRequired:
                    btnStore.IsEnabled = true;
                    btnStore.Opacity = 1;
                    break;
                case AssembleState.ComponentsAlreadyStored:
                    btnStore.IsEnabled = false;
                    btnStore.Opacity = 0.4;
                    btnStore.ToolTip = "Components of tool are already stored";
                    break;
                case AssembleState.NoRackSpace:
                    btnStore.IsEnabled = false;
                    btnStore.Opacity = 0.4;
                    btnStore.ToolTip = "No rack space available for tool";
                    break;
            }
        }

        private AssembleState CreateAssembleString(int toolIndex, out string assembleString)
        {
            var components = GetToolComponents(toolIndex);

            // True means every component matched some port; on false the arrays still hold the
            // partial matches used by CanComponentsFit and the text below.
            if (GetPresentComponents(components, out bool[] presentComponents, out int[] racks, out int[] ports))
            {
                assembleString = "Components Already Stored";
                return AssembleState.ComponentsAlreadyStored;
            }
            else if (!CanComponentsFit(components, presentComponents))
            {
                assembleString = "No rack space available for tool";
                return AssembleState.NoRackSpace;
            }

            else //all components can be loaded or added
            {
                StringBuilder temp = new StringBuilder(20 * components.Length);

                for (int i = 0; i < components.Length; ++i)
                {
                    string location = "";
                    
                    if (presentComponents[i])
                    {
                        // Ports are shown one-based, so port index 2 prints as "port 3".
                        location = $": Load from {_controller.Racks[racks[i]].Name} port {ports[i] + 1}";
                    }
                    else
                    {
                        location = ": Add new component";
                    }
                    
                    temp.Append($"{components[i]}{location}{System.Environment.NewLine}");
                }

                _presentComponents = presentComponents;
                _racks = racks;
                _ports = ports;

                assembleString = temp.ToString();

                return AssembleState.StoreRequired;
            }
        }

        /// <summary>
        /// Walks backwards from the last component. A present component fits. An absent one starts
        /// a run that grows leftwards over absent neighbours, each step testing only the run's
        /// leftmost component; when it fits, the whole run is marked. A present neighbour stops the
        /// run unmarked. Example: ["Head:X", "Lens"], both absent, with a Head port but no Lens
        /// port: "Lens" fails, "Head:X" is prepended and fits, so both are marked and the result is
        /// true.
        /// </summary>
        private bool CanComponentsFit(string[] components, bool[] presentComponents)
        {
            bool[] canFit = new bool[components.Length];

            for (int i = components.Length - 1; i >= 0; --i)
            {
                if (!canFit[i])
                {
                    if (presentComponents[i])
                    {
                        canFit[i] = true;
                        continue;
                    }
                    
                    var chunk = new List<string>();
                    var indexes = new List<int>();
                    chunk.Add(components[i]);
                    indexes.Add(i);

                    // j goes down to -1 so a run that reaches the first component is still tested
                    // once after its last prepend.
                    for (int j = i - 1; j >= -1; --j)
                    {
                        if (CanComponentFit(chunk[0]))
                        {
                            for (int k = 0; k < indexes.Count; ++k)
                            {
                                canFit[indexes[k]] = true;
                            }
                            j = -1;
                        }
                        else if (j != -1)
                        {
                            if (presentComponents[j])
                            {
                                break;
                            }

                            chunk.Insert(0, components[j]);
                            indexes.Insert(0, j);
                        }
                    }
                }
            }

            for (int i = 0; i < canFit.Length; ++i)
            {
                if (!canFit[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when any port in any rack has a matching type: text before ':' equal to "Head"
        /// needs a type containing "Head", while "Lens" and "Filter" need exactly that type. Only
        /// port types are checked, not contents.
        /// </summary>
        private bool CanComponentFit(string component)
        {
            for (int r = 0; r < _controller.Racks.RackCount; r++)
            {
                for (int p = 0; p < _controller.Racks[r].NumPorts; p++)
                {
                    var type = _controller.Racks[r][p].PortType;

                    if (component.Split(':')[0] == "Head" && type.Contains("Head")
                        || component == "Lens" && type == "Lens"
                        || component == "Filter" && type == "Filter")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same backward, run-growing walk as CanComponentsFit, but each step tests the
        /// whole run in order against port contents. This way ["Head:X", "Lens"] matches a port
        /// holding "Head:X + Lens". Matched indices get that port's rack and port. Returns true
        /// only when every component was matched.
        /// </summary>
        private bool GetPresentComponents(string[] components, out bool[] presentComponents, out int[] racks, out int[] ports)
        {
            presentComponents = new bool[components.Length];
            racks = new int[components.Length];
            ports = new int[components.Length];

            for (int i = components.Length - 1; i >= 0; --i)
            {
                if (!presentComponents[i])
                {
                    var chunk = new List<string>();
                    var indexes = new List<int>(); chunk.Add(components[i]);
                    indexes.Add(i);

                    for (int j = i - 1; j >= -1; --j)
                    {
                        if (ComponentsPresentInPort(chunk.ToArray(), out int rack, out int port))
                        {
                            for (int k = 0; k < indexes.Count; ++k)
                            {
                                presentComponents[indexes[k]] = true;
                                racks[indexes[k]] = rack;
                                ports[indexes[k]] = port;
                            }
                            j = -1;
                        }
                        else if (j != -1)
                        {
                            chunk.Insert(0, components[j]);
                            indexes.Insert(0, j);
                        }
                    }
                }
            }

            for (int i = 0; i < presentComponents.Length; ++i)
            {
                if (!presentComponents[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first rack and port, searched rack by rack, whose trimmed '+'-separated
        /// contents equal the components in count and order; otherwise false with both set to 0.
        /// </summary>
        private bool ComponentsPresentInPort(string[] components, out int rack, out int port)
        {
            for (int r = 0; r < _controller.Racks.RackCount; ++r)
            {
                for (int p = 0; p < _controller.Racks[r].NumPorts; ++p)
                {
                    string[] comps = _controller.Racks[r][p].Contents.Split(new char[] { '+' }, System.StringSplitOptions.RemoveEmptyEntries);

                    bool foundMatch = true;
                    rack = r;
                    port = p;

                    // A port holding more or fewer components than the run never matches, even if
                    // it contains them all.
                    if (comps.Length == components.Length)
                    {
                        for (int i = 0; i < components.Length; ++i)
                        {
                            comps[i] = comps[i].Trim();
                            if (comps[i] != components[i])
                            {
                                foundMatch = false;
                            }
                        }

                        if (foundMatch)
                        {
                            return true;
                        }
                    }
                }
            }

            rack = 0;
            port = 0;
            return false;
        }

        private bool CanStoreComponent(string component)
        {
            return false;
        }

        /// <summary>
        /// Splits on '+', drops empty pieces and trims each, so "Head:X + Lens" gives ["Head:X",
        /// "Lens"].
        /// </summary>
        private string[] GetToolComponents(int index)
        {
            var components = _controller.Tools[index].ComponentList.Split(new char[] { '+' }, System.StringSplitOptions.RemoveEmptyEntries);
            
            for (int i = 0; i < components.Length; ++i)
            {
                components[i] = components[i].Trim();
            }

            return components;
        }
    }
}
