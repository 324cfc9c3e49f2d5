/*
 * The main window drives a BribeDor controller. It shows axis position, probe-head A/B angles, the
 * current tool and its component list, and the contents of every rack port. It lets the user
 * datum, reset, change, store, assemble and clear. Datum, change tool and store tool only start an
 * operation: the start call carries a handle constant, the action buttons are disabled and IsIdle
 * is cleared, and the motion event echoing that handle re-enables them. Most controller callbacks
 * are marshalled through Dispatcher.Invoke before touching controls. Errors go to message boxes
 * and to an in-memory log that is shared with LogWindow and announced through OnLog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NorbeNex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IDisposable
    {
        /// <summary>
        /// Read from application resources once, when the class is first used; it brushes the port
        /// card borders.
        /// </summary>
        private static readonly SolidColorBrush ControlColor = (SolidColorBrush)Application.Current.Resources["ControlColor"];
        private static readonly Style DefaultSubTextBlockStyle = (Style)Application.Current.Resources["DefaultSubTextBlockStyle"];

        /// <summary>
        /// EnableButtons restores these tooltips; DisableButtons overwrites them with a reason
        /// text.
        /// </summary>
        private static readonly string ChangeToolToolTip = "Change tool to one made up of components stored in the rack(s)";
        private static readonly string StoreToolToolTip = "Store the current tool or store a new tool";
        private static readonly string EditToolToolTip = "Switch which tool is on the machine connector, should only be used if the infomation on the machine connector is invalid";
        private static readonly string ClearAllToolTip = "Clear all ports of their contents";
        private static readonly string ClearOneToolTip = "Clear a specifc port of its contents";

        private BribeDor.ClassController _controller;

        /// <summary>
        /// Holds one entry per controller rack, in the same order, filled in Window_Loaded.
        /// UpdateUI indexes it in parallel with the controller's racks and ports, so it must be
        /// built before UpdateUI runs.
        /// </summary>
        private Rack[] _racks;
        /// <summary>
        /// Holds every entry since startup; each new LogWindow receives this same list instance.
        /// </summary>
        private List<Log> _logs;
        /// <summary>
        /// Each tool's friendly name and component list, read once at construction and reused by
        /// every ToolsWindow.
        /// </summary>
        private readonly ToolElement[] _toolElements;

        /// <summary>
        /// Only the latest instance of each window is kept; opening one again closes the previous
        /// instance first.
        /// </summary>
        private MachineWindow _machineWindow;
        private LogWindow _logWindow;
        private ToolsWindow _toolsWindow;

        /// <summary>
        /// False while a datum, tool change or store started from this window is running.
        /// OnErrorEvent uses it to decide whether an emergency also pops a message box.
        /// </summary>
        public bool IsIdle { get; private set; }

        /// <summary>
        /// Passed when an operation starts and echoed back as item.Handle in OnMotionEvent, which
        /// uses it to tell which operation finished. The values must stay distinct for the switch
        /// to compile.
        /// </summary>
        public const short DatumHandle = 1;
        public const short ChangeToolHandle = 2;
        public const short StoreToolHandle = 3;

        /// <summary>
        /// Raised by AddToLog after each entry has been appended to _logs.
        /// </summary>
        public delegate void OnLogEventHandler(Log log);
        public event OnLogEventHandler OnLog;

        /// <summary>
        /// Until a datum or tool operation starts here the window is idle. The controller callbacks
        /// stay subscribed until Dispose.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            _controller = new BribeDor.ClassController();
            _logs = new List<Log>();
            // Holds empty slots here; the Rack objects are created in Window_Loaded, where the
            // port cards are built.
            _racks = new Rack[_controller.Racks.RackCount];

            _toolElements = new ToolElement[_controller.Tools.ToolCount];
            for (int i = 0; i < _controller.Tools.ToolCount; i++)
            {
                _toolElements[i] = new ToolElement { Name = _controller.Tools[i].FriendlyName, Components = _controller.Tools[i].ComponentList };
            }

            IsIdle = true;

            // Subscribed last, after _logs, the arrays and IsIdle are initialised, because the
            // handlers read them.
            _controller.UpdatePosition += OnUpdatePosition;
            _controller.MotionEvent += OnMotionEvent;
            _controller.ProbeHeadControllerEvent += OnProbeHeadControllerEvent;
            _controller.ProbeEvent += OnProbeEvent;
            _controller.ErrorEvent += OnErrorEvent;
        }

        /// <summary>
        /// Called by App on exit: the callbacks are unsubscribed before the controller is released.
        /// </summary>
        public void Dispose()
        {
            _controller.UpdatePosition -= OnUpdatePosition;
            _controller.MotionEvent -= OnMotionEvent;
            _controller.ProbeHeadControllerEvent -= OnProbeHeadControllerEvent;
            _controller.ProbeEvent -= OnProbeEvent;
            _controller.ErrorEvent -= OnErrorEvent;
            _controller = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Locks the minimum size to the first laid-out size, so the window can grow but never
            // shrink below it.
            MinHeight = ActualHeight;
            MinWidth = ActualWidth;

            // With version 1.0 this gives the title "NorbeNex - V1.0".
            Title = "NorbeNex - " + App.GetVersionString();
            txtBoxVersionNumber.Text = " - NorbeNex " + App.GetVersionString();

            // Shows "None" when there is no current tool or when it has no friendly name.
            if (_controller.Tools.CurrentTool() != null && _controller.Tools.CurrentTool().FriendlyName != null)
            {
                txtBoxPHCTool.Text = _controller.Tools.CurrentTool().FriendlyName;
            }
            else
            {
                txtBoxPHCTool.Text = "None";
            }

            // A null component list leaves the text block as defined in XAML.
            if (_controller.Tools.CurrentComponentList != null)
            {
                txtBoxPHCComponents.Text = _controller.Tools.CurrentComponentList;
            }

            txtBoxX.Text = _controller.PositionActual.x.ToString("0.0000");
            txtBoxY.Text = _controller.PositionActual.y.ToString("0.0000");
            txtBoxZ.Text = _controller.PositionActual.z.ToString("0.0000");

            txtBoxA.Text = _controller.ProbeHeadController.AAngle.ToString("0.0000");
            txtBoxB.Text = _controller.ProbeHeadController.BAngle.ToString("0.0000");

            // After this, only the ports created below appear in the panel.
            stackPanelPorts.Children.Remove(stackPanelPortTest);

            for (int i = 0; i < _controller.Racks.RackCount; i++)
            {
                PortControl[] portControls = new PortControl[_controller.Racks[i].NumPorts];
                for (int j = 0; j < _controller.Racks[i].NumPorts; j++)
                {
                    // Labels are 1-based while controller indices stay 0-based: index j = 0 in a
                    // rack named "A" shows as "A - 1".
                    portControls[j] = new PortControl(stackPanelPorts, _controller.Racks[i].Name, j + 1);
                    portControls[j].TxtBoxComponents.Text = _controller.Racks[i][j].Contents;
                }
                // Rack i here matches controller rack i, which UpdateUI relies on.
                _racks[i] = new Rack(portControls);
            }

            // Until the axes are homed, every tool and port action stays disabled, with this
            // reason as its tooltip.
            if (!_controller.AxesHomed)
            {
                DisableButtons("Machine not datumed");
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The first layout pass reports a previous width of 0. Skipping it keeps the scroll
            // viewer's XAML width as the baseline.
            if (e.PreviousSize.Width <= 0)
            {
                return;
            }
            // Shifts the port scroller by exactly the window's width change: widening from 800 to
            // 900 adds 100, narrowing subtracts.
            _scrollViewerPorts.Width += e.NewSize.Width - e.PreviousSize.Width;
        }

        private void BtnEditTool_Click(object sender, RoutedEventArgs e)
        {
            // Edit and Change open the same picker and differ only in the handler. Edit only
            // rewrites the current component list; Change moves the machine.
            SelectToolWindow window = new SelectToolWindow(_controller);
            window.Owner = this;
            window.SelectToolConfirmed += EditToolConfirmed;
            window.ShowDialog();
        }

        private void BtnStoreTool_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is modal and raises either StoreCurrentClicked or StoreNewClicked,
            // depending on the user's choice.
            StoreToolWindow window = new StoreToolWindow(_controller);
            window.Owner = this;
            window.StoreCurrentClicked += StoreCurrentClicked;
            window.StoreNewClicked += StoreNewClicked;
            window.ShowDialog();
        }

        private void BtnChangeTool_Click(object sender, RoutedEventArgs e)
        {
            SelectToolWindow window = new SelectToolWindow(_controller);
            window.Owner = this;
            window.SelectToolConfirmed += ChangeToolConfirmed;
            window.ShowDialog();
        }

        private void BtnMachine_Click(object sender, RoutedEventArgs e)
        {
            if (_machineWindow != null)
            {
                _machineWindow.Close();
            }
            // Each new machine window is wired to the datum and reset handlers and is shown
            // non-modally.
            _machineWindow = new MachineWindow(this, _controller);
            _machineWindow.Owner = this;
            _machineWindow.DatumButtonClicked += DatumClicked;
            _machineWindow.ResetButtonClicked += ResetClicked;
            _machineWindow.Show();
        }

        private void BtnLog_Click(object sender, RoutedEventArgs e)
        {
            if (_logWindow != null)
            {
                _logWindow.Close();
            }
            // Passes the live list, so entries added while the log window is open land in the same
            // list.
            _logWindow = new LogWindow(this, _logs);
            _logWindow.Owner = this;
            _logWindow.Show();
        }

        private void BtnClearOne_Click(object sender, RoutedEventArgs e)
        {
            ClearPortWindow window = new ClearPortWindow(_controller);
            window.ClearButtonClicked += ClearPortClicked;
            window.Owner = this;
            window.ShowDialog();
        }

        private void BtnClearAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears the controller data to empty strings across every rack and port; UpdateUI
            // then copies the result into the port cards.
            for (int i = 0; i < _controller.Racks.RackCount; i++)
            {
                for (int j = 0; j < _controller.Racks[i].NumPorts; j++)
                {
                    _controller.Racks[i][j].Contents = "";
                }
            }
            UpdateUI();
        }

        private void DatumClicked()
        {
            // Only starts the datum; completion arrives as a motion event carrying DatumHandle.
            BribeDor.ControllerErrorCodes errorCode = _controller.Motion.Datum(DatumHandle, BribeDor.ProbeModeTypes.ProbeOffType, true);
            // On failure the buttons and IsIdle are left unchanged, so the user can retry.
            if (errorCode != BribeDor.ControllerErrorCodes.cmmSuccess)
            {
                MessageBox.Show("Failed to datum: " + _controller.ErrorText(errorCode), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                AddToLog(new Log(GetTime() + "[Failed to datum: " + _controller.ErrorText(errorCode) + "]", LogType.Error));
            }
            else
            {
                DisableButtons("Datum in progress");
                IsIdle = false;
            }
        }

        private void ResetClicked()
        {
            // Both resets are attempted even if the first fails. The success flag is true only if
            // both succeed.
            bool success = true;
            BribeDor.ControllerErrorCodes errorCode = _controller.Reset();
            if (errorCode != BribeDor.ControllerErrorCodes.cmmSuccess)
            {
                MessageBox.Show("Failed to reset controller: " + _controller.ErrorText(errorCode), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                AddToLog(new Log(GetTime() + "[Failed to reset controller: " + _controller.ErrorText(errorCode) + "]", LogType.Error));
                success = false;
            }
            errorCode = _controller.ProbeHeadController.Reset();
            if (errorCode != BribeDor.ControllerErrorCodes.cmmSuccess)
            {
                MessageBox.Show("Failed to reset probe: " + _controller.ErrorText(errorCode), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                AddToLog(new Log(GetTime() + "[Failed to reset probe: " + _controller.ErrorText(errorCode) + "]", LogType.Error));
                success = false;
            }
            // Only a full success marks the window idle and re-enables the actions.
            if (success)
            {
                IsIdle = true;
                EnableButtons();
            }

            // This runs after the success branch, so an unhomed machine ends with its actions
            // disabled even after a good reset.
            if (!_controller.AxesHomed)
            {
                DisableButtons("Machine not datumed");
            }
        }

        private void EditToolConfirmed(int index)
        {
            // Only tells the controller which component list is mounted; there is no motion, no
            // handle and no completion event.
            _controller.Tools.CurrentComponentList = _controller.Tools[index].ComponentList;
            UpdateUI();
        }

        private void ChangeToolConfirmed(int index)
        {
            // The tool is identified to the controller by friendly name, taken from the picker's
            // index.
            BribeDor.ControllerErrorCodes errorCode = _controller.Tools.ChangeTool(_controller.Tools[index].FriendlyName, ChangeToolHandle);
            if (errorCode != BribeDor.ControllerErrorCodes.cmmSuccess)
            {
                MessageBox.Show("Failed to change tool: " + _controller.ErrorText(errorCode), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                AddToLog(new Log(GetTime() + "[Failed to change tool: " + _controller.ErrorText(errorCode) + "]", LogType.Error));
            }
            else
            {
                DisableButtons("Change tool in progress");
                IsIdle = false;
            }
        }

        private void StoreCurrentClicked()
        {
            // Requires a current tool, since CurrentTool() is dereferenced directly. Completion
            // arrives as a motion event with StoreToolHandle.
            BribeDor.ControllerErrorCodes errorCode = _controller.Tools.CurrentTool().Store(StoreToolHandle);
            if (errorCode != BribeDor.ControllerErrorCodes.cmmSuccess)
            {
                MessageBox.Show("Failed to store tool: " + _controller.ErrorText(errorCode), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                AddToLog(new Log(GetTime() + "[Failed to store tool: " + _controller.ErrorText(errorCode) + "]", LogType.Error));
            }
            else
            {
                DisableButtons("Store tool in progress");
                IsIdle = false;
            }
        }

        private void StoreNewClicked()
        {
            AssembleToolWindow window = new AssembleToolWindow(_controller);
            window.Owner = this;
            window.StoreButtonClicked += AssembleAndStoreClicked;
            window.ShowDialog();
        }

        /// <summary>
        /// The three arrays are parallel: component i, if present, sits at controller rack racks[i]
        /// and port ports[i]. For example, presentComponents {true, false}, racks {0, 1} and ports
        /// {2, 0} empty only rack 0, port 2.
        /// </summary>
        private void AssembleAndStoreClicked(int index, bool[] presentComponents, int[] racks, int[] ports)
        {
            for (int i = 0; i < presentComponents.Length; i++)
            {
                if (presentComponents[i])
                {
                    _controller.Racks[racks[i]][ports[i]].Contents = "";
                }
            }
            // The order matters: the assembled tool's component list is made current, and the UI
            // refreshed, before StoreCurrentClicked stores that current tool.
            EditToolConfirmed(index);
            StoreCurrentClicked();
        }

        private void ClearPortClicked(int rack, int port)
        {
            // rack and port are used directly as 0-based controller indices.
            _controller.Racks[rack][port].Contents = "";
            UpdateUI();
        }

        private void BtnTools_Click(object sender, RoutedEventArgs e)
        {
            if (_toolsWindow != null)
            {
                _toolsWindow.Close();
                _toolsWindow = null;
            }

            // Reuses the tool snapshot taken at construction.
            _toolsWindow = new ToolsWindow(_toolElements);
            _toolsWindow.Owner = this;
            _toolsWindow.Show();
        }

        #region Callbacks

        /// <summary>
        /// Only axis emergencies count as errors. They are logged and disable the actions until a
        /// reset, and they pop a message box only while an operation is running. Every other error
        /// type is logged as a warning.
        /// </summary>
        private void OnErrorEvent(BribeDor.ClassErrorItem item)
        {
            // Invoke blocks the controller's calling thread until the UI thread has run the
            // lambda.
            Dispatcher.Invoke(new Action(() =>
            {
                if (item.ErrType == BribeDor.ControllerErrorTypes.motionAxisEmergency)
                {
                    if(!IsIdle)
                    {
                        MessageBox.Show(item.ErrStr, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    AddToLog(new Log(GetTime() + "[" + item.ErrStr + "]", LogType.Error));
                    DisableButtons("Error occurred, reset machine");
                }
                else
                {
                    AddToLog(new Log(GetTime() + "[" + item.ErrStr + "]", LogType.Warning));
                }
            }));
        }

        private void OnUpdatePosition(BribeDor.ClassPoint point)
        {
            // The XYZ position comes from the event, while the A and B angles are re-read from the
            // probe head on every update.
            Dispatcher.Invoke(new Action(() =>
            {
                txtBoxX.Text = point.x.ToString("0.0000");
                txtBoxY.Text = point.y.ToString("0.0000");
                txtBoxZ.Text = point.z.ToString("0.0000");

                txtBoxA.Text = _controller.ProbeHeadController.AAngle.ToString("0.0000");
                txtBoxB.Text = _controller.ProbeHeadController.BAngle.ToString("0.0000");
            }));
        }

        private void OnProbeHeadControllerEvent(BribeDor.ClassProbeHeadControllerItem item)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // A completed move refreshes the angles and an error is shown and logged; any
                // other event type is ignored.
                if (item.EventType == BribeDor.ProbeHeadControllerEventTypes.ProbeHeadControllerMoveCompleteType)
                {
                    txtBoxA.Text = _controller.ProbeHeadController.AAngle.ToString("0.0000");
                    txtBoxB.Text = _controller.ProbeHeadController.BAngle.ToString("0.0000");
                }
                else if (item.EventType == BribeDor.ProbeHeadControllerEventTypes.ProbeHeadControllerErrorType)
                {
                    MessageBox.Show(item.ErrorItem.ErrStr, "Error", MessageBoxButton.OK);
                    AddToLog(new Log(GetTime() + "[" + item.ErrorItem.ErrStr + "]", LogType.Error));
                }
            }));
        }

        private void OnMotionEvent(BribeDor.ClassMotionItem item)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // On a motion failure the actions stay disabled until a reset. IsIdle goes back to
                // true, so later emergencies only log. The return skips the handle switch.
                if (item.EventType == BribeDor.MotionEventTypes.MotionFailureType)
                {
                    MessageBox.Show("Motion failure", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);

                    AddToLog(new Log(GetTime() + "[Motion failure]", LogType.Error));
                    DisableButtons("Motion Failure, reset controller");
                    IsIdle = true;
                    UpdateUI();
                    return;
                }

                // Handles other than the three constants fall through to default and change
                // nothing.
                switch (item.Handle)
                {
                    case DatumHandle:
                        IsIdle = true;
                        EnableButtons();
                        // The notification is owned by this window and shown non-modally, so the
                        // UI stays usable.
                        new NotificationWindow("Datum Complete") { Owner = this }.Show();
                        break;
                    case ChangeToolHandle:
                        IsIdle = true;
                        EnableButtons();
                        UpdateUI();
                        new NotificationWindow("Change Tool Complete") { Owner = this }.Show();
                        break;
                    case StoreToolHandle:
                        IsIdle = true;
                        EnableButtons();
                        UpdateUI();
                        new NotificationWindow("Store Complete") { Owner = this }.Show();
                        break;
                    default:
                        break;
                }
            }));
        }

        /// <summary>
        /// Touches only the controller, not any control, and so runs without the dispatcher; a
        /// probe-not-reset event turns the probe off.
        /// </summary>
        private void OnProbeEvent(BribeDor.ClassProbeItem Item)
        {
            if (Item.EventType == BribeDor.ProbeEventTypes.ProbeNotResetType)
            {
                _controller.Probe.Enable = false;
            }
        }
        #endregion

        /// <summary>
        /// Holds one rack's port cards in controller port order.
        /// </summary>
        private class Rack
        {
            public PortControl[] PortControls { get; private set; }

            public Rack(PortControl[] portControls)
            {
                this.PortControls = portControls;
            }
        }

        /// <summary>
        /// Builds one port card of width 200. A 40-high header shows "rack - port" above a 120-high
        /// wrapping contents box, 160 high in total. The card is appended to parent, and only the
        /// contents text block is kept for later updates.
        /// </summary>
        private class PortControl
        {
            public TextBlock TxtBoxComponents { get; private set; }

            public PortControl(StackPanel parent, string rackName, int portNumber)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Text = rackName + " - " + portNumber;
                textBlock.FontSize = 18;
                textBlock.Style = DefaultSubTextBlockStyle;
                textBlock.VerticalAlignment = VerticalAlignment.Center;

                TextBlock txtBoxComponents = new TextBlock();
                txtBoxComponents.TextWrapping = TextWrapping.Wrap;
                txtBoxComponents.VerticalAlignment = VerticalAlignment.Center;
                txtBoxComponents.Style = DefaultSubTextBlockStyle;

                Border border = new Border();
                border.Width = 200;
                border.Height = 40;
                border.BorderBrush = ControlColor;
                border.BorderThickness = new Thickness(2);
                border.Child = textBlock;

                Border contentBoarder = new Border();
                contentBoarder.Width = 200;
                contentBoarder.Height = 120;
                contentBoarder.BorderBrush = ControlColor;
                // The top edge is 0 so the contents border doesn't double the header's bottom
                // border.
                contentBoarder.BorderThickness = new Thickness(2, 0, 2, 2);
                contentBoarder.Child = txtBoxComponents;

                StackPanel stackPanelControl = new StackPanel();
                stackPanelControl.Orientation = Orientation.Vertical;
                stackPanelControl.Width = 200;
                stackPanelControl.Height = 160;
                stackPanelControl.Margin = new Thickness(10, 0, 10, 0);
                stackPanelControl.Children.Add(border);
                stackPanelControl.Children.Add(contentBoarder);

                // Cards are added at construction, so creation order is display order.
                parent.Children.Add(stackPanelControl);

                TxtBoxComponents = txtBoxComponents;
            }
        }

        private void AddToLog(Log log)
        {
            // The entry is stored before listeners are notified, so a listener sees it already in
            // the list.
            _logs.Add(log);
            OnLog?.Invoke(log);
        }

        /// <summary>
        /// Copies controller state into the tool labels and every port card; it needs _racks to
        /// have been built by Window_Loaded. Null port contents are shown as an empty string.
        /// </summary>
        private void UpdateUI()
        {
            if (_controller.Tools.CurrentTool() != null && _controller.Tools.CurrentTool().FriendlyName != null)
            {
                txtBoxPHCTool.Text = _controller.Tools.CurrentTool().FriendlyName;
            }
            else
            {
                txtBoxPHCTool.Text = "None";
            }

            // A null list keeps whatever text was shown before.
            if (_controller.Tools.CurrentComponentList != null)
            {
                txtBoxPHCComponents.Text = _controller.Tools.CurrentComponentList;
            }

            for (int i = 0; i < _controller.Racks.RackCount; i++)
            {
                for (int j = 0; j < _controller.Racks[i].NumPorts; j++)
                {
                    if (_controller.Racks[i][j].Contents != null)
                    {
                        _racks[i].PortControls[j].TxtBoxComponents.Text = _controller.Racks[i][j].Contents;
                    }
                    else
                    {
                        _racks[i].PortControls[j].TxtBoxComponents.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Re-enables each action button at full opacity and restores its fixed tooltip.
        /// </summary>
        private void EnableButtons()
        {
            EnableControl(btnEditTool);
            EnableControl(btnEditComponents);
            EnableControl(btnStoreTool);
            EnableControl(btnChangeTool);
            EnableControl(btnClearAll);
            EnableControl(btnClearOne);

            btnEditTool.ToolTip = EditToolToolTip;
            btnStoreTool.ToolTip = StoreToolToolTip;
            btnChangeTool.ToolTip = ChangeToolToolTip;
            btnClearAll.ToolTip = ClearAllToolTip;
            btnClearOne.ToolTip = ClearOneToolTip;
        }

        /// <summary>
        /// Every action button shows the given reason as its tooltip, for example "Datum in
        /// progress".
        /// </summary>
        private void DisableButtons(string tooltip)
        {
            DisableControl(btnEditTool);
            DisableControl(btnEditComponents);
            DisableControl(btnStoreTool);
            DisableControl(btnChangeTool);
            DisableControl(btnClearAll);
            DisableControl(btnClearOne);
            btnEditTool.ToolTip = tooltip;
            btnEditComponents.ToolTip = tooltip;
            btnStoreTool.ToolTip = tooltip;
            btnChangeTool.ToolTip = tooltip;
            btnClearAll.ToolTip = tooltip;
            btnClearOne.ToolTip = tooltip;
        }

        private void EnableControl(Control control)
        {
            control.IsEnabled = true;
            control.Opacity = 1;
        }

        private void DisableControl(Control control)
        {
            control.IsEnabled = false;
            // Dims the control to 40% opacity on top of disabling it, so the disabled state is
            // visible.
            control.Opacity = 0.4;
        }

        private string GetTime()
        {
            // Uses local wall-clock time, so 9:05:03 becomes "[09:05:03]" and a log line reads
            // "[09:05:03][Failed to datum: ...]".
            TimeSpan time = DateTime.Now.TimeOfDay;
            return string.Format("[{0:00}:{1:00}:{2:00}]", time.Hours, time.Minutes, time.Seconds);
        }
    }

    /// <summary>
    /// An immutable log entry pairing the message text with its LogType.
    /// </summary>
    public class Log
    {
        public string Str { get; private set; }
        public LogType Type { get; private set; }

        public Log(string str, LogType type)
        {
            Str = str;
            Type = type;
        }
    }
}
