using System;

namespace DRAVEVIO.SCLTool.Utilities
{
    public class CurrentAssembly
    {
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
                Microsoft.Win32.RegistryKey regKeyExplorerProgs = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath);
                sclToolPath = regKeyExplorerProgs.GetValue(regKey, "").ToString();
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
