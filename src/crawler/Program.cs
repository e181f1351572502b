/*
 * Entry point: sets up visual styles and text rendering before any window exists, then runs Form1
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace crawler
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia do głównego programu.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
