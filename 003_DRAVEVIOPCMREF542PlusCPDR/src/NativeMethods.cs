/*
 * Gathers Win32 and WinInet error codes and P/Invoke declarations for kernel32 and wininet into
 * one struct, giving callers a raw FTP client API. The usual chain is InternetOpen for a session
 * handle, then InternetConnect for a server connection, then the Ftp functions on that connection.
 * Every returned handle is released by InternetCloseHandle. Each import sets SetLastError, so
 * after a false or zero return the reason is read through GetLastError and compared with the
 * constants, and for server-side failures InternetGetLastResponseInfo returns the server's reply
 * text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
   

    /// <summary>
    /// Has no instance fields and serves only as a container for constants and static members, so
    /// its sequential layout has no effect on them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeMethods {

        #region Win32 and WinInet error values (Windows SDK winerror.h, wininet.h)

        /// <summary>
        /// Codes compared with GetLastError() after a failed call. ERROR_SUCCESS means no error,
        /// values under 12000 are general Win32 codes, and those from 12001 up come from WinInet.
        /// </summary>
        public const uint ERROR_SUCCESS = 0;
        public const uint ERROR_FILE_NOT_FOUND = 2;
        public const uint ERROR_NO_MORE_FILES = 18;
        public const uint ERROR_INVALID_NAME = 123;
        public const uint ERROR_PROC_NOT_FOUND = 127;
        public const uint ERROR_INTERNET_OUT_OF_HANDLES = 12001;
        public const uint ERROR_INTERNET_TIMEOUT = 12002;
        /// <summary>
        /// Signals that the server sent a reply explaining the failure, which
        /// InternetGetLastResponseInfo can fetch.
        /// </summary>
        public const uint ERROR_INTERNET_EXTENDED_ERROR = 12003;
        public const uint ERROR_INTERNET_INTERNAL_ERROR = 12004;
        public const uint ERROR_INTERNET_INVALID_URL = 12005;
        public const uint ERROR_INTERNET_UNRECOGNIZED_SCHEME = 12006;
        public const uint ERROR_INTERNET_NAME_NOT_RESOLVED = 12007;
        public const uint ERROR_INTERNET_PROTOCOL_NOT_FOUND = 12008;
        public const uint ERROR_INTERNET_INVALID_OPTION = 12009;
        public const uint ERROR_INTERNET_BAD_OPTION_LENGTH = 12010;
        public const uint ERROR_INTERNET_OPTION_NOT_SETTABLE = 12011;
        public const uint ERROR_INTERNET_SHUTDOWN = 12012;
        public const uint ERROR_INTERNET_INCORRECT_USER_NAME = 12013;
        public const uint ERROR_INTERNET_INCORRECT_PASSWORD = 12014;
        public const uint ERROR_INTERNET_LOGIN_FAILURE = 12015;
        public const uint ERROR_INTERNET_INVALID_OPERATION = 12016;
        public const uint ERROR_INTERNET_OPERATION_CANCELLED = 12017;
        public const uint ERROR_INTERNET_INCORRECT_HANDLE_TYPE = 12018;
        public const uint ERROR_INTERNET_INCORRECT_HANDLE_STATE = 12019;
        public const uint ERROR_INTERNET_NOT_PROXY_REQUEST = 12020;
        public const uint ERROR_INTERNET_REGISTRY_VALUE_NOT_FOUND = 12021;
        public const uint ERROR_INTERNET_BAD_REGISTRY_PARAMETER = 12022;
        public const uint ERROR_INTERNET_NO_DIRECT_ACCESS = 12023;
        public const uint ERROR_INTERNET_NO_CONTEXT = 12024;
        public const uint ERROR_INTERNET_NO_CALLBACK = 12025;
        public const uint ERROR_INTERNET_REQUEST_PENDING = 12026;
        public const uint ERROR_INTERNET_INCORRECT_FORMAT = 12027;
        public const uint ERROR_INTERNET_ITEM_NOT_FOUND = 12028;
        public const uint ERROR_INTERNET_CANNOT_CONNECT = 12029;
        public const uint ERROR_INTERNET_FORCE_RETRY = 12032;
        public const uint ERROR_INTERNET_INVALID_PROXY_REQUEST = 12033;
        public const uint ERROR_INTERNET_NEED_UI = 12034;
        public const uint ERROR_INTERNET_HANDLE_EXISTS = 12036;
        public const uint ERROR_INTERNET_SEC_CERT_DATE_INVALID = 12037;
        public const uint ERROR_INTERNET_SEC_CERT_CN_INVALID = 12038;
        public const uint ERROR_INTERNET_HTTP_TO_HTTPS_ON_REDIR = 12039;
        public const uint ERROR_INTERNET_HTTPS_TO_HTTP_ON_REDIR = 12040;
        public const uint ERROR_INTERNET_MIXED_SECURITY = 12041;
        public const uint ERROR_INTERNET_CHG_POST_IS_NON_SECURE = 12042;
        public const uint ERROR_INTERNET_POST_IS_NON_SECURE = 12043;
        public const uint ERROR_INTERNET_CLIENT_AUTH_CERT_NEEDED = 12044;
        public const uint ERROR_INTERNET_INVALID_CA = 12045;
        public const uint ERROR_INTERNET_CLIENT_AUTH_NOT_SETUP = 12046;
        public const uint ERROR_INTERNET_ASYNC_THREAD_FAILED = 12047;
        public const uint ERROR_INTERNET_REDIRECT_SCHEME_CHANGE = 12048;
        public const uint ERROR_INTERNET_DIALOG_PENDING = 12049;
        public const uint ERROR_INTERNET_INSERT_CDROM = 12053;
        public const uint ERROR_FTP_TRANSFER_IN_PROGRESS = 12110;
        public const uint ERROR_FTP_DROPPED = 12111;
        public const uint ERROR_GOPHER_PROTOCOL_ERROR = 12130;
        public const uint ERROR_GOPHER_NOT_FILE = 12131;
        public const uint ERROR_GOPHER_DATA_ERROR = 12132;
        public const uint ERROR_GOPHER_END_OF_DATA = 12133;
        public const uint ERROR_GOPHER_INVALID_LOCATOR = 12134;
        public const uint ERROR_GOPHER_INCORRECT_LOCATOR_TYPE = 12135;
        public const uint ERROR_GOPHER_NOT_GOPHER_PLUS = 12136;
        public const uint ERROR_GOPHER_ATTRIBUTE_NOT_FOUND = 12137;
        public const uint ERROR_GOPHER_UNKNOWN_LOCATOR = 12138;
        public const uint ERROR_HTTP_HEADER_NOT_FOUND = 12150;
        public const uint ERROR_HTTP_DOWNLEVEL_SERVER = 12151;
        public const uint ERROR_HTTP_INVALID_SERVER_RESPONSE = 12152;
        public const uint ERROR_HTTP_INVALID_HEADER = 12153;
        public const uint ERROR_HTTP_INVALID_QUERY_REQUEST = 12154;
        public const uint ERROR_HTTP_HEADER_ALREADY_EXISTS = 12155;
        public const uint ERROR_HTTP_REDIRECT_FAILED = 12156;
        public const uint ERROR_INTERNET_SERVER_UNREACHABLE = 12164;
        public const uint ERROR_INTERNET_BAD_AUTO_PROXY_SCRIPT = 12166;
        public const uint ERROR_INTERNET_UNABLE_TO_DOWNLOAD_SCRIPT = 12167;
        public const uint ERROR_HTTP_REDIRECT_NEEDS_CONFIRMATION = 12168;
        public const uint ERROR_INTERNET_SEC_INVALID_CERT = 12169;
        public const uint ERROR_INTERNET_SEC_CERT_REVOKED = 12170;
        public const uint ERROR_INTERNET_FAILED_DUETOSECURITYCHECK = 12171;

        #endregion

        /// <summary>
        /// Reads the code the marshaller saved right after the last SetLastError import returned.
        /// Calling kernel32's GetLastError directly could see a value the runtime overwrote in
        /// between.
        /// </summary>
        public static uint GetLastError()
        {
            return (uint)Marshal.GetLastWin32Error();
        }
        /// <summary>
        /// Sets the calling thread's last-error value, for example to ERROR_SUCCESS before a call
        /// so that a later read is not stale.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint SetLastError(uint uiErrorCode);
        /// <summary>
        /// ulBufferLength gives the buffer capacity in characters on entry and the reply length on
        /// return, and ulError receives the server's error code.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetGetLastResponseInfo(ref uint ulError, [Out][MarshalAs(UnmanagedType.LPTStr)]System.Text.StringBuilder strBuffer, ref uint ulBufferLength);
        /// <summary>
        /// CharSet.Auto binds the wide-character entry points on current Windows, so strings cross
        /// as UTF-16. Returns IntPtr.Zero on failure.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr InternetOpen(string strAppName, uint ulAccessType, string strProxy, string strProxyBypass, uint ulFlags);
        /// <summary>
        /// Needs the session handle from InternetOpen. ulService picks the protocol, and the
        /// returned connection handle is what the Ftp functions take.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr InternetConnect(IntPtr ulSession, string strServer, uint ulPort, string strUser, string strPassword, uint ulService, uint ulFlags, uint ulContext);
        /// <summary>
        /// ulFlags receives flags describing the connection, and ulReserved is expected to be 0.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetGetConnectedState(ref uint ulFlags, uint ulReserved);
        /// <summary>
        /// dwCurrentDirectory holds the buffer size in characters on entry and the path length on
        /// return.
        /// </summary>
        [DllImport("WinInet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool FtpGetCurrentDirectory(IntPtr hConnect, [Out]
        [MarshalAs(UnmanagedType.LPTStr)]
        System.Text.StringBuilder currentDirectory, ref int dwCurrentDirectory);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpSetCurrentDirectory(IntPtr ulSession, string strPath);
        /// <summary>
        /// Fills dirData with the first matching entry and returns a find handle, or IntPtr.Zero
        /// when nothing matches. Later entries come from InternetFindNextFile, and the find handle
        /// must be closed with InternetCloseHandle.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FtpFindFirstFile(IntPtr ulSession, string strPath, [In, Out]FileData dirData, uint ulFlags, uint ulContext);
        /// <summary>
        /// Returns false with ERROR_NO_MORE_FILES once the listing is exhausted.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetFindNextFile(IntPtr ulFindFirst, [In, Out]FileData dirData);
        /// <summary>
        /// bolFailIfExist set to true makes the call fail when the local file already exists.
        /// ulFlags sets the attributes of the new local file and ulInetFals sets the transfer type.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpGetFile(IntPtr ulSession, string strRemoteFile, string strLocalFile, bool bolFailIfExist, uint ulFlags, uint ulInetFals, uint ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpPutFile(IntPtr ulSession, string strLocalFile, string strRemoteFile, uint ulFlags, uint ulContext);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpRenameFile(IntPtr ulSession, string strExisting, string strNew);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool FtpDeleteFile(IntPtr ulSession, string strFileName);
        /// <summary>
        /// Closes any handle from InternetOpen, InternetConnect, FtpFindFirstFile or ftpCommand.
        /// Closing a session also closes the handles derived from it.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetCloseHandle(IntPtr ulSession);

        
        /// <summary>
        /// Binds the ANSI entry point by name, so the command string is marshalled as ANSI. With
        /// fExpectResponse true, phFtpCommand receives a handle for the server's data, which is
        /// read through InternetReadFile and then closed.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "FtpCommandA", SetLastError = true)]
        public extern static bool ftpCommand(IntPtr hConnect, bool fExpectResponse, int dwFlags, string lpszCommand, ref long dwContext, ref IntPtr phFtpCommand);

        /// <summary>
        /// ExactSpelling binds InternetReadFile without an A or W suffix. VBByRefStr passes the
        /// string as a writable buffer, so it must already hold at least dwNumberOfBytesToRead
        /// characters, and a true return with zero bytes read marks the end of data.
        /// </summary>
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
