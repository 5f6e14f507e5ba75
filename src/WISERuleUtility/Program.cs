using System;
using System.Windows.Forms;

namespace WISERuleUtility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, which is why they precede
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The message loop runs until MainForm closes. STAThread is required for Windows
            // Forms.
            Application.Run(new MainForm());
        }
    }
}
