using System;
using System.Windows.Forms;

namespace DRARINIX.Express3D
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main window, opening the files named on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Express3DClass(args));
        }
    }
}
