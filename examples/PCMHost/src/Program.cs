using System;
using System.Windows.Forms;

namespace PCMHost
{
    static class Program
    {
        /// <summary>
        /// Starts the example host; the first argument is the port of the relay's FTP stand-in on
        /// 127.0.0.1 (2121 when none is given), the second the host's product (PCM600 when none
        /// is given, or COM600).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostForm("127.0.0.1:" + (args.Length > 0 ? args[0] : "2121"), args.Length > 1 ? args[1] : "PCM600"));
        }
    }
}
