using System;
using System.Windows.Forms;

namespace RenleLio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the message loop until the main RenleLio form closes.
            Application.Run(new RenleLio());
        }
    }
}
