/*
 * Starts the editor by enabling visual styles and GDI text rendering, then running the main menu
 * form as the application's message loop.
 */
using System;
using System.Windows.Forms;

namespace RRMapEditor
{
    static class Program
    {
        /// <summary>
        /// Точка входа редактора карт
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMainMenu());
        }
    }
}
