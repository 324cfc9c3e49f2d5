using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    /// <summary>
    /// Opens the main window as Program.cs does, on a settings store of its own, and reaches the
    /// window's private members and dialogs.
    /// </summary>
    internal static class Harness
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Velbetor";

        static Harness()
        {
            Environment.SetEnvironmentVariable("DEVASERVICE_STORE", Path.Combine(Path.GetTempPath(), "renlelio-tests.store"));
            Directory.CreateDirectory(DataFolder + "/ConfigEditor");
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ConfigEditor")))
            {
                File.Copy(file, Path.Combine(DataFolder, "ConfigEditor", Path.GetFileName(file)), true);
            }
        }

        /// <summary>
        /// Empties the store, writes the given (id, subkey, name, value) strings and opens the window.
        /// </summary>
        public static RenleLio Open(params (uint Id, string SubKey, string Name, string Value)[] values)
        {
            foreach (uint id in new uint[] { 2, 4 })
            {
                Call(null, "DeleteRegistry", id, null);
            }
            foreach (var value in values)
            {
                Write(value.Id, value.SubKey, value.Name, value.Value);
            }
            TakeUpdates();
            return Reopen();
        }

        /// <summary>
        /// Opens the window on the store as it is.
        /// </summary>
        public static RenleLio Reopen()
        {
            RenleLio window = new RenleLio();
            window.Show();
            Application.DoEvents();
            return window;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return typeof(RenleLio).GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static void Write(uint id, string subKey, string name, string value)
        {
            IntPtr data = Marshal.StringToHGlobalUni(value);
            Call(null, "WriteRegistry", id, subKey, name, data, (uint)((value.Length + 1) * 2), 1u, 1u);
            Marshal.FreeHGlobal(data);
        }

        /// <summary>
        /// The stored string, or null when there is none.
        /// </summary>
        public static string Read(uint id, string subKey, string name)
        {
            IntPtr data = Marshal.AllocHGlobal(1024);
            object[] args = { id, subKey, name, data, 1024u, 1u };
            typeof(RenleLio).GetMethod("ReadRegistry", Any).Invoke(null, args);
            string value = (uint)args[4] > 2 ? Marshal.PtrToStringUni(data) : null;
            Marshal.FreeHGlobal(data);
            return value;
        }

        /// <summary>
        /// Drops the update records that earlier writes left.
        /// </summary>
        public static void TakeUpdates()
        {
            object[] args = { 0u };
            IntPtr records = (IntPtr)typeof(RenleLio).GetMethod("GetRenleLioUpdates", Any).Invoke(null, args);
            Call(null, "HeapFree", Call(null, "GetProcessHeap"), 0u, records);
        }

        /// <summary>
        /// Selects the row, presses Edit and acts on the editor of type T.
        /// </summary>
        public static void Edit<T>(RenleLio window, string title, Action<T> onDialog) where T : Form
        {
            Select(window, title);
            WithDialog(onDialog, () => Page(window).lEditButton.PerformClick());
            Application.DoEvents();
        }

        /// <summary>
        /// Edits the row in its one-box editor T: types text into the box and presses OK.
        /// </summary>
        public static void EnterText<T>(RenleLio window, string title, string text) where T : Form
        {
            string box = typeof(T) == typeof(NumericEditForms) ? "NumericTextBox" : "TextEditTextBox";
            string ok = typeof(T) == typeof(NumericEditForms) ? "NumEditOkButton" : "TextEditOkButton";
            Edit<T>(window, title, dialog =>
            {
                Find<TextBox>(dialog, box).Text = text;
                Find<Button>(dialog, ok).PerformClick();
            });
        }

        public static ListView View(RenleLio window)
        {
            return (ListView)Call(window, "GetPropertyView", Get<int>(window, "m_CurrentTabIndex"));
        }

        public static TabControl Tabs(RenleLio window)
        {
            return Get<TabControl>(window, "tabControls");
        }

        public static TabPageControls Page(RenleLio window)
        {
            return Get<TabPageControls[]>(window, "gTabPages")[Get<int>(window, "m_CurrentTabIndex")];
        }

        /// <summary>
        /// Selects the row of the current tab whose title starts with title; returns its index.
        /// </summary>
        public static int Select(RenleLio window, string title)
        {
            foreach (ListViewItem item in View(window).Items)
            {
                if (item.Text.StartsWith(title, StringComparison.Ordinal))
                {
                    item.Selected = true;
                    Application.DoEvents();
                    return item.Index;
                }
            }
            throw new ArgumentException("No row " + title);
        }

        public static string ValueOf(RenleLio window, string title)
        {
            return View(window).Items[Select(window, title)].SubItems[1].Text;
        }

        public static VelbetorRegEntryData.RegEntryData Entry(RenleLio window, string regKey)
        {
            return (VelbetorRegEntryData.RegEntryData)Call(window, "FindMatchingAxisString", regKey);
        }

        /// <summary>
        /// Runs trigger, and acts on the first new dialog of type T that it shows.
        /// </summary>
        public static void WithDialog<T>(Action<T> onDialog, Action trigger) where T : Form
        {
            bool shown = false;
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T dialog && dialog.Visible && !before.Contains(form))
                    {
                        timer.Stop();
                        shown = true;
                        onDialog(dialog);
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                trigger();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.True(shown, typeof(T).Name + " was not shown");
        }

        /// <summary>
        /// The control named name anywhere inside parent.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
