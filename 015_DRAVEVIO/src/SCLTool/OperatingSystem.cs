using System;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Tells which Windows version the tool runs on.
    /// </summary>
    public class OperatingSystem
    {
        /// <summary>
        /// True on Windows Vista and later (Windows NT 6 and later).
        /// </summary>
        public static bool IsWindowsVersion6()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }
    }
}
