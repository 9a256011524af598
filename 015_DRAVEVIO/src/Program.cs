using System;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Starts the SCL tool.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point of the SCL tool.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new SCLMainForm());
        }
    }
}
