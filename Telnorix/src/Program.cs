/*
 * Starts the updater: turns on visual styles and GDI text rendering, then runs the Download window
 * as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace Telnorix
{
    static class Program
    {
        /// <summary>
        /// Точка входа программы обновления
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Forms.Download());
        }
    }
}
