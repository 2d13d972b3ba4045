/*
 * Starts the Windows Forms app with Form1 as its main window, and holds the shared log written
 * next to the executable, which tests replace.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SystemPluginCreator
{
    public static class Program
    {
        public static LogCreator Log = new LogCreator(Path.Combine(Application.StartupPath, "SystemPluginCreator.log"));

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
