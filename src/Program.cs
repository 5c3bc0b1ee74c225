using System;
using System.Windows.Forms;

namespace SqlCeViewer2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application; the first argument names a database to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
