using System;

namespace DRAVEVIO.SCLTool.Utilities
{
    public class CurrentAssembly
    {
        /// <summary>
        /// True when the SCL tool runs inside the PCM host (set by the PCM plug-in).
        /// </summary>
        public static bool isPCMRunning = false;

        /// <summary>
        /// Folder of the PCM plug-in's object type (set by the PCM plug-in).
        /// </summary>
        public static string SCLInstallerPath = string.Empty;

        public string GetCurrentAssemblyPath()
        {
            string sclToolPath = string.Empty;
            string regPath = @"Software\DRAVEVIO\Products\SA Connectivity Packages\REF542Plus\1.1";
            string regKey = "SCLToolPath";
            string regOperationFailMsg = "Failed to read the registry";

            try
            {
                // OpenSubKey returns null when the key is absent, so the next line then throws and
                // a missing key surfaces as the generic registry failure message.
                using (Microsoft.Win32.RegistryKey regKeyExplorerProgs = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath))
                {
                    sclToolPath = regKeyExplorerProgs.GetValue(regKey, "").ToString();
                }
            }
            catch (Exception)
            {
                // The original exception is discarded; callers see only this message.
                throw new Exception(regOperationFailMsg);
            }
            
            return sclToolPath;
        }
        
        private SCLToolException _sclToolMsgBox = new SCLToolException();
    }
}
