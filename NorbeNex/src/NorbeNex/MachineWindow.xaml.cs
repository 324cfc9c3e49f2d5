/*
 * Shows the controller's machine type and power status as text, read once when the window loads.
 * It offers Datum and Reset as routed commands whose Executed handlers raise DatumButtonClicked
 * and ResetButtonClicked. Datum is available only while the main window reports itself idle; Reset
 * is always available. The Commands class defines the two RoutedUICommand instances.
 */
using BribeDor;
using System.Windows;
using System.Windows.Input;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for MachineWindow.xaml
    /// </summary>
    public partial class MachineWindow : Window
    {
        public delegate void ButtonClickedEventHandler();
        public event ButtonClickedEventHandler DatumButtonClicked;
        public event ButtonClickedEventHandler ResetButtonClicked;

        private MainWindow _mainWindow;
        private ClassController _controller;

        public MachineWindow(MainWindow mainWindow, ClassController controller)
        {
            InitializeComponent();

            _mainWindow = mainWindow;
            _controller = controller;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtBoxMachineType.Text = GetMachineType();
            txtBoxPowerStatus.Text = GetPowerStatus();
        }

        /// <summary>
        /// WPF re-queries this as input and focus change, so Datum's enabled state and its dimmed
        /// 0.4 opacity follow MainWindow.IsIdle; without a main window Datum stays disabled.
        /// </summary>
        private void Datum_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (_mainWindow == null)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = _mainWindow.IsIdle;
            }

            if (e.CanExecute)
            {
                btnDatum.Opacity = 1;
            }
            else
            {
                btnDatum.Opacity = .4;
            }
        }

        private void Datum_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Invoke has no null check, so a handler must be attached before either command runs.
            DatumButtonClicked.Invoke();
        }

        private void Reset_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Reset_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ResetButtonClicked.Invoke();
        }

        /// <summary>
        /// Any value outside the three listed types shows as "Null".
        /// </summary>
        private string GetMachineType()
        {
            switch (_controller.MachineType)
            {
                case ControllerMachineTypes.ControllerManualMachineType:
                    return "Manual";
                case ControllerMachineTypes.ControllerCNCMachineType:
                    return "CNC";
                case ControllerMachineTypes.ControllerJoystickMachineType:
                    return "Joystick";
            }

            return "Null";
        }

        private string GetPowerStatus()
        {
            // Unlisted power states also show as "Null".
            switch (_controller.PowerStatus)
            {
                case ControllerPowerStatusTypes.ControllerSupplyOffType:
                    return "Supply Off";
                case ControllerPowerStatusTypes.ControllerMachineFaultType:
                    return "Machine Fault";
                case ControllerPowerStatusTypes.ControllerEmergencyStopType:
                    return "Emergency Stop";
                case ControllerPowerStatusTypes.ControllerMachineOffType:
                    return "Machine Off";
                case ControllerPowerStatusTypes.ControllerMachineOnType:
                    return "Machine On";
            }

            return "Null";
        }
    }

    public static class Commands
    {
        /// <summary>
        /// Static readonly, so every use refers to the same command object.
        /// </summary>
        public static readonly RoutedUICommand ResetMachine = new RoutedUICommand(
          "Reset", "Reset", typeof(Commands));

        public static readonly RoutedUICommand DatumMachine = new RoutedUICommand(
          "Datum", "Datum", typeof(Commands));
    }
}
