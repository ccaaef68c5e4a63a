using System;
using System.Windows.Forms;

namespace XRE
{
    static class Program
    {
        /// <summary>
        /// The start: an optional first argument names the XML file to load.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
