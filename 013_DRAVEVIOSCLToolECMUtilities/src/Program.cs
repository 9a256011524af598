/*
 * Starts the Windows Forms application: sets visual styles and text rendering, then shows a
 * ModbusTCP window as the main form.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until this form closes, which ends the application.
            Application.Run(new ModbusTCP()); 
        }
    }
}
