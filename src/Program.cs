using System;
using System.Windows.Forms;

namespace EmailReportForGA
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        static extern bool SetProcessDPIAware();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created; SetCompatibleTextRenderingDefault
            // throws once a control exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            // This must be attached before Application.Run. Exceptions on the UI thread then go to
            // the console instead of the default error dialog.
            Application.ThreadException += (sender, e) =>
            {
                Console.WriteLine(e.Exception.Message);
            };

            // This catches exceptions from other threads; the process still terminates afterwards.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                Exception ex = e.ExceptionObject as Exception;
                Console.WriteLine(ex.Message);
            };

            // Mono keeps the .config it read first; this lets RefreshSection reread it, as on Windows.
            if (Type.GetType("Mono.Runtime") != null)
            {
                RefreshingConfigSystem.Install();
            }

            Application.Run(new MainForm());
        }
    }
}
