/*
 * Exits at once unless given at least four command-line arguments; otherwise it enables visual
 * styles and runs a WelvoZoer form built from all of them.
 */
using System;
using System.Windows.Forms;

namespace WelvoZo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WelvoZoer(args));
        }
    }
}
