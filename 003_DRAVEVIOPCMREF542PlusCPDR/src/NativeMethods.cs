using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
   

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeMethods {

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetLastError();
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint SetLastError(uint uiErrorCode);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetGetLastResponseInfo(ref uint ulError, [MarshalAs(UnmanagedType.LPTStr)]string strBuffer, ref uint ulBufferLength);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr InternetOpen(string strAppName, uint ulAccessType, string strProxy, string strProxyBypass, uint ulFlags);
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr InternetConnect(IntPtr ulSession, string strServer, uint ulPort, string strUser, string strPassword, uint ulService, uint ulFlags, uint ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetGetConnectedState(ref uint ulFlags, uint ulReserved);
        [DllImport("WinInet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool FtpGetCurrentDirectory(IntPtr hConnect, [Out]
        [MarshalAs(UnmanagedType.LPTStr)]
        System.Text.StringBuilder currentDirectory, ref int dwCurrentDirectory);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpSetCurrentDirectory(IntPtr ulSession, string strPath);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FtpFindFirstFile(IntPtr ulSession, string strPath, [In, Out]FileData dirData, ulong ulFlags, ulong ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetFindNextFile(ulong ulFindFirst, [In, Out]FileData dirData);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpGetFile(IntPtr ulSession, string strRemoteFile, string strLocalFile, bool bolFailIfExist, uint ulFlags, uint ulInetFals, uint ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpPutFile(IntPtr ulSession, string strLocalFile, string strRemoteFile, ulong ulFlags, ulong ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpRenameFile(IntPtr ulSession, string strExisting, string strNew);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpDeleteFile(IntPtr ulSession, string strFileName);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetCloseHandle(IntPtr ulSession);

        
        [DllImport("wininet.dll", EntryPoint = "FtpCommandA", SetLastError = true)]
        public extern static bool ftpCommand(IntPtr hConnect, bool fExpectResponse, int dwFlags, string lpszCommand, ref long dwContext, ref IntPtr phFtpCommand);

        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern bool InternetReadFile(
                 IntPtr hConnect,
                 [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpBuffer,
                 int dwNumberOfBytesToRead,
                 ref int lpdwNumberOfBytesRead
        );
        [DllImport("WinInet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpRemoveDirectory(IntPtr hConnect, string lpszDirectory);
    }
}
