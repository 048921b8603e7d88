/*
 * Opens the main window only when this process can own a named system mutex; otherwise it shows an
 * error and exits.
 */
namespace ShoutConfigurator
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        private static Mutex s_Mutex;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The static field keeps the mutex alive for the whole run, and WaitOne(0) returns
            // immediately, failing when another process holds it.
            s_Mutex = new Mutex(true, "EvmeViaSatTerm");
            if (s_Mutex.WaitOne(0, false))
            {
                Application.Run(new fmMain());
            }
            else
            {
                MessageBox.Show("Another instance of EvmeVia SatTerm is already running", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
