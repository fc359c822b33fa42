// Stand-in for OdbcControlPanelLauncher.exe, which DbApi (OdbcApi.OdbcControlPanel) starts with the
// owner window's handle as its argument to open the Windows ODBC administrator. Here the ODBC
// administrator is unixODBC: this shows the drivers and data sources it knows (odbcinst -q),
// printed and, when a screen is there, in a message box.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace OdbcControlPanelLauncher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string text = "ODBC drivers:\n" + Query("-q -d") + "\nODBC data sources:\n" + Query("-q -s");
            Console.WriteLine(text);
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                MessageBox.Show(text, "ODBC Data Source Administrator (unixODBC)");
            return 0;
        }

        /// <summary>What odbcinst lists, one entry a line.</summary>
        private static string Query(string arguments)
        {
            try
            {
                var info = new ProcessStartInfo("odbcinst", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = Process.Start(info))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    // odbcinst fails when the list is empty
                    return p.ExitCode == 0 ? output : "(none)\n";
                }
            }
            catch (Exception e)
            {
                return e.Message + "\n";
            }
        }
    }
}
