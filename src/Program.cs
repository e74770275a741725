/*
 * Starts the main window only when no other copy is running, checked twice: a named mutex keyed on
 * the product name, then a count of processes sharing this process's name. If either check fails,
 * a message box is shown and the program exits. The first command-line argument is stored in a
 * shared static field, lowercased and wrapped in pipes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace EmailNotify
{
    static class Program
    {
        static public string command = "";
        static public bool useinvmdotnet = false;
        static public string lpname = "lpn";
        static public string pwdkeyname = "YOUR_PASSWORD_KEY_NAME";
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Wrapping in pipes turns "Start" into "|start|"; with no arguments the field
                // stays empty.
                command = "|" + args[0].ToLower() + "|";
            }
            bool createNew;
            // createNew is true only when no mutex with this name already existed.
            new System.Threading.Mutex(false, Application.ProductName, out createNew);
            if (createNew)
            {
                Process tempCur = Process.GetCurrentProcess();
                Process[] tempPro = Process.GetProcessesByName(tempCur.ProcessName);
                // The list includes the current process, so more than one entry means another copy
                // is running.
                if ((tempPro.Length > 1))
                {
                    MessageBox.Show("There is another application is running!");
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new frmMain());
                }
            }
            else
            {
                MessageBox.Show("There is another application is running!");
            }
        }
    }
}
