/*
 * Wraps the WinInet FTP functions, reached through NativeMethods, in an object that holds one
 * Internet session handle and one FTP connection handle, and turns native failures reported by
 * GetError into a System.Exception with a readable message. Login stores host and credentials in
 * FTPCommon and starts a worker thread running Connect. Connect opens the session through Open
 * when none exists, then connects, while Login polls until a connection handle or a captured error
 * appears. Each later operation first checks IsConnected, then brackets its native call with
 * ClearError and GetError, which reads the thread's last error and maps it to text. Directory
 * listing and RETR open a command data handle, drain it through ReadCommandData and close it in a
 * finally block, and FTPDisconnect zeroes both handles so the next Login starts over.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    #region using section

    using System;
    using System.Threading;
    #endregion

    /// <summary>
    /// FtpClient class : contains member functions to connect,disconnect,change dir,getfile,putfile,getfilelist
    /// with FTP Windows Inet apis
    /// </summary>
    public class FtpClient
    {
        /// <summary>
        /// OPEN_TYPE_* are access-type values for InternetOpen, of which Open passes
        /// OPEN_TYPE_DIRECT; of the three port constants below, Connect uses only DEFAULT_FTP_PORT.
        /// </summary>
        public const uint OPEN_TYPE_PRECONFIG = 0;
        public const uint OPEN_TYPE_DIRECT = 1;
        public const uint OPEN_TYPE_GATEWAY = 2;
        public const uint OPEN_TYPE_PROXY = 3;
        public const uint INVALID_PORT_NUMBER = 0;
        public const uint DEFAULT_FTP_PORT = 21;
        public const uint DEFAULT_SOCKS_PORT = 7001;
        /// <summary>
        /// SERVICE_FTP is the service argument Connect gives InternetConnect, so the returned
        /// handle is an FTP connection.
        /// </summary>
        public const uint SERVICE_FTP = 1;
        public const uint SERVICE_HTTP = 3;
        /// <summary>
        /// The two transfer types differ in C# type: ASCII is an int and goes to ftpCommand for
        /// NLST and RETR, while binary is a uint and goes to FtpGetFile.
        /// </summary>
        public const int FTP_TRANSFER_TYPE_ASCII = 1;
        public const uint FTP_TRANSFER_TYPE_BINARY = 2;
        /// <summary>
        /// Milliseconds Login waits for Connect; with its 100 ms polling step this gives 3000 / 100
        /// = 30, and the loop runs i = 0 through 30, so up to 31 sleeps, about 3.1 seconds.
        /// </summary>
        public const int CONNECTION_TIMEOUT = 3000;

        /// <summary>
        /// Reused output buffer for FtpFindFirstFile; GetFirstFile reads its fileName after each
        /// call, so it holds the data of the most recent search.
        /// </summary>
        private FileData myFileData;

        // Win32 API error values:
        private uint intErrorValue;
        /// <summary>
        /// strErrorText and intErrorValue are written inside GetError and read right after it to
        /// build exception messages, so they describe the last native call checked on whichever
        /// thread called GetError.
        /// </summary>
        private string strErrorText = "";
        /// <summary>
        /// Starts true and nothing in this class changes it, so the Console.WriteLine branches in
        /// DeleteFile, FTPDisconnect and GetError run whenever they are reached.
        /// </summary>
        private bool bolDebug = true;

        /// <summary>
        /// Zero means no session; Connect calls Open when it finds zero, and FTPDisconnect resets
        /// it to zero.
        /// </summary>
        private System.IntPtr hInternetSession = new System.IntPtr(0);   // Internet session handle
        /// <summary>
        /// Set by Connect on the worker thread and polled by Login; every public operation goes
        /// through IsConnected, which throws while this is zero.
        /// </summary>
        private System.IntPtr hInternetConnection = new System.IntPtr(0);   // Internet connection handle
        private System.IntPtr hInternetString = new System.IntPtr(0);   // Internet worker handle
        /// <summary>
        /// Volatile so the value stored by the worker thread in Connect is seen by Login's polling
        /// loop; Login resets it to null before starting the thread so an error from an earlier
        /// attempt is not rethrown.
        /// </summary>
        private volatile System.Exception connectError;   // error raised by the connect thread

        public FtpClient()
        {
            // The FileData instance is created once and shared by every GetFirstFile call on this
            // client.
            myFileData = new FileData();
        }

        /// <summary> 
        /// mandatory open method should be the first one to call to open WinInet session handle
        /// </summary>
        public void Open()
        {
            // The empty proxy name and bypass list go with OPEN_TYPE_DIRECT, which connects
            // without a proxy.
            string strProxyName = "";       // proxy servername
            string strBypass = "";        // list of proxy names that should be bypassed

            try
            {
                ClearError();
                // Creates the session handle that Connect later passes to InternetConnect; the
                // first argument is the agent name given to WinInet.
                hInternetSession = NativeMethods.InternetOpen("FTPTest",
                                                            OPEN_TYPE_DIRECT,
                                                            strProxyName,
                                                            strBypass,
                                                            0);

                // A failure is raised only when GetError reports an error other than
                // ERROR_PROC_NOT_FOUND; with that value the handle assigned above is kept and Open
                // returns normally.
                if (GetError() && intErrorValue != NativeMethods.ERROR_PROC_NOT_FOUND)
                {
                    throw new System.Exception("Open failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                // When Open runs inside Connect, this rethrow lands in Connect's catch and becomes
                // connectError, which Login then throws on the caller's thread.
                throw ex;
            }
        }

        /// <summary> checks internetconnection status
        /// </summary>
        private bool IsConnected()
        {
            // Returns true only when a connection handle exists and InternetGetConnectedState
            // reports nonzero flags; with no handle it throws instead of returning false.
            bool connectState = false;  // internet connection state
            try
            {
                if (hInternetConnection != System.IntPtr.Zero)
                {
                    uint dwFlags = 0;  // connection state
                    ClearError();
                    // InternetGetConnectedState fills dwFlags with connection-state bits; any
                    // nonzero value counts as connected, whichever bits are set.
                    NativeMethods.InternetGetConnectedState(ref dwFlags, 0);

                    if (dwFlags > 0)
                    {
                        connectState = true;
                    }

                    // The error check comes after the flag test, so a reported error throws even
                    // when dwFlags was nonzero.
                    if (GetError())
                    {
                        throw new System.Exception("IsConnected failed, error value: " + intErrorValue + " - " + strErrorText);
                    }
                }
                else
                {
                    // Because of this branch, any public operation called before a successful
                    // Login fails with this message, while "Please connect to FTP host first!" in
                    // the callers appears only when the handle exists but dwFlags is zero.
                    throw new System.Exception("IsConnected failed; need to establish an Internet session first!");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            // Reached only without an exception; false here means the handle exists but the flags
            // were zero.
            return connectState;
        }
       
        /// <summary> forms the connection with server and logins with valid user
        /// </summary>
        public void Login(string strHostURL, string strUser, string strPW)
        {
            // Host and credentials reach Connect through FTPCommon's static members, since a
            // ThreadStart delegate takes no arguments; they are therefore shared by all FtpClient
            // instances in the process.
            FTPCommon.FTPServer = strHostURL;
            FTPCommon.UserId = strUser;
            FTPCommon.Password = strPW;

            connectError = null;
            // Connect runs on its own thread so this method can bound the wait with
            // CONNECTION_TIMEOUT instead of blocking inside InternetConnect.
            Thread _threadInternet = new Thread(new ThreadStart(Connect));
            _threadInternet.Start();

            try
            {

                // Polls every 100 ms and leaves early once Connect has either set the connection
                // handle or stored an error.
                for (int i = 0; i <= DRAVEVIO.PCM.REF542Plus.CP.DR.FtpClient.CONNECTION_TIMEOUT / 100; i++)
                {
                    Thread.Sleep(100);

                    if (hInternetConnection != System.IntPtr.Zero || connectError != null)
                    {
                        break;
                    }

                }

                // An error captured on the worker thread is rethrown here on the caller's thread,
                // carrying the message built by Connect or Open.
                if (connectError != null)
                {
                    throw connectError;
                }

                // Still zero after the loop with no error means Connect did not finish within
                // about 3.1 seconds; the worker thread is aborted before the timeout is reported.
                if (hInternetConnection == System.IntPtr.Zero)
                {
                    _threadInternet.Abort();
                    throw new Exception("Connection Timeout Login failed/ Verfiy the Login Credential");
                }

            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Changes the current directory to the specified directory
        /// </summary>
        public void ChangeDir(string strDir)
        {

            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();
                // Changes the server-side working directory of this connection; relative names in
                // later calls on the same connection resolve against it.
                NativeMethods.FtpSetCurrentDirectory(hInternetConnection, strDir);

                if (GetError())
                {
                    throw new System.Exception("ChangeDir failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  Gets a list of directory from current directory
        /// </summary>
        public string[] GetFileList()
        {
            // Handle for the NLST data transfer; it starts at zero so the finally block closes it
            // only if ftpCommand set it.
            System.IntPtr hftpCommand = new System.IntPtr(0);
            long dwError = 0;
            string strResp;
            int lpdwNumRead;  								// bytes read
            // MAX_BUFFER is the chunk size for each InternetReadFile call, not a limit on the
            // total listing, because ReadCommandData keeps reading until a read returns nothing.
            const int MAX_BUFFER = 3500;
            int intBytesToRead = MAX_BUFFER;
            string[] strList;

            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();
                lpdwNumRead = 0;
                strResp = "";

                // NLST asks the server for bare names; the call writes a data handle into
                // hftpCommand. If it returns false nothing is read and strResp stays empty, so the
                // outcome rests on GetError alone.
                if (NativeMethods.ftpCommand(hInternetConnection, true, FTP_TRANSFER_TYPE_ASCII, "NLST", ref dwError, ref hftpCommand))
                {
                    strResp = ReadCommandData(hftpCommand, intBytesToRead);
                }

                // The error is read after the whole read loop, so an error left by the last
                // InternetReadFile call also fails the listing.
                if (GetError())
                {
                    throw new System.Exception("GetFileList failed, error value: " + intErrorValue + " - " + strErrorText);
                }

                // Lines are split on LF after removing CR: a listing "a.txt\r\nb.txt\r\n" becomes
                // ["a.txt", "b.txt", ""], so callers see a trailing empty entry, and an empty
                // response gives one empty string.
                strList = strResp.Replace("\r", "").Split('\n');
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the data handle on success and on throw; the connection handle stays open
                // for later calls.
                if (hftpCommand != System.IntPtr.Zero)
                {
                    NativeMethods.InternetCloseHandle(hftpCommand);
                }
            }
            return strList;
        }

        /// <summary>
        /// Reads what a command sends over its data handle, chunk by chunk, until nothing is left.
        /// </summary>
        private static string ReadCommandData(System.IntPtr hftpCommand, int intBytesToRead)
        {
            int lpdwNumRead;  								// bytes read
            // Collects the whole transfer in one StringBuilder; the caller owns the handle and
            // closes it.
            System.Text.StringBuilder sbResp = new System.Text.StringBuilder();
            do
            {
                // A fresh buffer of intBytesToRead spaces is made each pass and handed to the
                // native read by ref, which may replace it with the received text.
                string strChunk = new string(' ', intBytesToRead);
                // Reset before each read so a call that fails without writing the count leaves 0
                // and ends the loop instead of appending data twice.
                lpdwNumRead = 0;
                NativeMethods.InternetReadFile(hftpCommand, ref strChunk, intBytesToRead, ref lpdwNumRead);
                // Keeps only the characters reported as read, clamped to the chunk length so
                // Append never goes past the string. With a 3500 buffer, a 5000-character response
                // reads 3500, then 1500, then 0, which ends the loop.
                sbResp.Append(strChunk, 0, Math.Min(lpdwNumRead, strChunk.Length));
            }
            while (lpdwNumRead > 0);
            return sbResp.ToString();
        }

        /// <summary> Gets First File from current dir
        /// </summary>
        public string GetFirstFile(string strPath)
        {
            string _getfilename = "";
            // Search handle from FtpFindFirstFile; it stays zero unless the call returns one, so
            // finally closes only a real handle.
            System.IntPtr hFind = System.IntPtr.Zero;

            try
            {

                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }
                ClearError();
                // Fills the shared myFileData with the first entry matching strPath; the last two
                // arguments are passed as 0.
                hFind = NativeMethods.FtpFindFirstFile(hInternetConnection, strPath, myFileData, 0, 0);

                if (GetError())
                {
                    throw new System.Exception("GetFirstFile failed, error value: " + intErrorValue + " - " + strErrorText);

                }
                // Only the name is returned. Because the search handle is closed in finally, each
                // call starts a new search and returns the first entry again.
                _getfilename = myFileData.fileName;

            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                if (hFind != System.IntPtr.Zero)
                {
                    NativeMethods.InternetCloseHandle(hFind);
                }
            }

            return _getfilename;

        }

        /// <summary>
        ///  Gets File from server
        /// </summary>
        public void GetFile(string strRemoteFile, string strLocalFile)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                // FtpGetFile copies strRemoteFile to strLocalFile on this machine in binary mode,
                // so bytes arrive unchanged; success is judged by the last-error value, not by the
                // call's return.
                ClearError();
                // get file
                NativeMethods.FtpGetFile(hInternetConnection,
                                        strRemoteFile,
                                        strLocalFile,
                                        true,
                                        0,
                                        FTP_TRANSFER_TYPE_BINARY,
                                        0);

                if (GetError())
                {
                    throw new System.Exception("GetFile failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets File from directory
        /// </summary>
        public string[] GetFileCommand(string strRemoteFile, string strLocalFile)
        {
            // Unlike GetFile, this method writes nothing to disk: it issues RETR itself, reads the
            // file contents as text from the data handle and returns them split into lines, the
            // same way GetFileList does.
            System.IntPtr hftpCommand = new System.IntPtr(0);
            long dwError = 0;
            string strResp;
            const int MAX_BUFFER = 3500;
            string[] strList;

            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();
                strResp = "";
                // RETR sends the remote file over the command's data handle; the local name is not part of the protocol.
                string cmdStr = "RETR " + (strRemoteFile ?? "").Replace("\r", "").Replace("\n", "");
                // The command built above strips CR and LF from the name so it cannot end the
                // command line early, and a null name becomes empty, giving "RETR ".
                if (NativeMethods.ftpCommand(hInternetConnection, true, FTP_TRANSFER_TYPE_ASCII, cmdStr, ref dwError, ref hftpCommand))
                {
                    strResp = ReadCommandData(hftpCommand, MAX_BUFFER);
                }

                if (GetError())
                {
                    throw new System.Exception("GetFile failed, error value: " + intErrorValue + " - " + strErrorText);
                }
                // Content is split on LF after CR removal, so a file "x\r\ny" returns ["x", "y"];
                // the original line endings are not kept.
                strList = strResp.Replace("\r", "").Split('\n');

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (hftpCommand != System.IntPtr.Zero)
                {
                    NativeMethods.InternetCloseHandle(hftpCommand);
                }
            }
            return strList;

        }

        /// <summary>
        /// puts file on to the server
        /// </summary>
        public void PutFile(string strLocalFile, string strRemoteFile)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();

                // Uploads strLocalFile as strRemoteFile; the argument order is local then remote,
                // the reverse of GetFile, and flags and context are 0.
                NativeMethods.FtpPutFile(hInternetConnection,
                                        strLocalFile,
                                        strRemoteFile,
                                        0,
                                        0);

                if (GetError())
                {
                    throw new System.Exception("PutFile failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deleting the FTP FILE
        /// </summary>
        public void DeleteFile(string strFileName)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();
                NativeMethods.FtpDeleteFile(hInternetConnection, strFileName);

                if (GetError())
                {
                    // ERROR_FILE_NOT_FOUND does not throw, so deleting a missing file looks like
                    // success to the caller; every other error code throws.
                    if (intErrorValue == NativeMethods.ERROR_FILE_NOT_FOUND)
                    {
                        if (bolDebug)  // in production version, ignore this error code
                        {
                            Console.WriteLine("DeleteFile succeeded, but returned an error code 2 - ignored!");
                        }
                    }
                    else
                    {
                        throw new System.Exception("DeleteFile failed, error value: " + intErrorValue + " - " + strErrorText);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renaming the FTP dir/File
        /// </summary> 
        public void RenameFile(string strExisting, string strNewFileName)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }
                ClearError();
                NativeMethods.FtpRenameFile(hInternetConnection, strExisting, strNewFileName);

                if (GetError())
                {
                    throw new System.Exception("RenameFile failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                // Rethrows as a new Exception carrying only the message, so the caller loses the
                // original exception object and its stack; GetCurrentDirectory and RemoveDirectory
                // do the same.
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Returns the Current Directory
        /// </summary>
        public string GetCurrentDirectory()
        {

            string cCurDir = null;

            try
            {
                // Buffer of 260 characters; its capacity goes in lpdwCurrentDirectory as the
                // available length, and the native call updates that count by ref.
                System.Text.StringBuilder lpszCurrDir = new System.Text.StringBuilder(260);
                int lpdwCurrentDirectory = lpszCurrDir.Capacity;

                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }

                ClearError();
                NativeMethods.FtpGetCurrentDirectory(hInternetConnection, lpszCurrDir, ref lpdwCurrentDirectory);
                if (GetError())
                {
                    throw new Exception("GetCurrentDirectory failed, error value: " + intErrorValue + " - " + strErrorText);
                }

                cCurDir = lpszCurrDir.ToString();

            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }

            return cCurDir;

        }

        /// <summary>
        /// Removes the specified path.
        /// </summary>
        public void RemoveDirectory(string strDirectory)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new System.Exception("Please connect to FTP host first!");
                }
                ClearError();
                // Removes the named directory on the server; the failure reason comes only from
                // GetError, and the exception is rewrapped in the catch below.
                NativeMethods.FtpRemoveDirectory(hInternetConnection, strDirectory);

                if (GetError())
                {
                    throw new System.Exception("RemoveDirectory failed, error value: " + intErrorValue + " - " + strErrorText);
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }

        }
     
        /// <summary>
        /// disconnects with server
        ///<permission cref="System.Security.PermissionSet">Public access. </permission>
        /// </summary>
        public void FTPDisconnect()
        {
            // Only the session handle is passed to InternetCloseHandle; the connection handle is
            // just set to zero below.
            if (hInternetSession != System.IntPtr.Zero)
            {
                try
                {
                    ClearError();
                    NativeMethods.InternetCloseHandle(hInternetSession);

                    if (GetError())
                    {
                        throw new Exception("Disconnect failed, error value: " + intErrorValue + " - " + strErrorText);
                    }
                }
                catch (System.Exception ex)
                {
                    if (bolDebug)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    // On error the exception leaves before the reset below, so both handle fields
                    // keep their old values and IsConnected still sees a connection handle.
                    throw ex;
                }
            }
            // After this, Connect finds a zero session on the next Login and calls Open to create
            // a new one.
            hInternetSession = System.IntPtr.Zero;
            hInternetConnection = System.IntPtr.Zero;
        }
      
        /// <summary>
        ///  forms the connection with server and logins with valid user
        /// </summary>
        private void Connect()
        {
            // Runs on the thread started by Login. Exceptions are caught and stored in
            // connectError instead of thrown, because an exception escaping a thread method would
            // not reach Login's try block.
            try
            {
                // if no session has been established, establish one:
                if (hInternetSession == System.IntPtr.Zero)
                {
                    // Opens the session lazily, so Open runs once per client until FTPDisconnect
                    // resets the handle.
                    Open();
                }

                // try to connect:
                ClearError();
                // Connects to the host on port 21 with the credentials Login placed in FTPCommon;
                // the last two arguments are flags and context, both 0.
                hInternetConnection = NativeMethods.InternetConnect(hInternetSession,
                                                                    FTPCommon.FTPServer,
                                                                    DEFAULT_FTP_PORT,
                                                                    FTPCommon.UserId,
                                                                    FTPCommon.Password,
                                                                    SERVICE_FTP,
                                                                    0,
                                                                    0);

                if (GetError())
                {
                    throw new System.Exception("Login failed, error value: " + intErrorValue + " - " + strErrorText);
                }

                // raise exception if we didn't connect to the server:
                if (hInternetConnection == System.IntPtr.Zero)
                {
                    // Covers a zero handle with no error code, so Login can stop polling with a
                    // message instead of waiting out the timeout.
                    throw new System.Exception("Login failed");
                }
            }
            catch (System.Exception ex)
            {
                connectError = ex;
            }
        }

        #region FTP_Clinet Methods

        /// <summary>
        /// Sets the calling thread's last Win32 error to 0 so that the GetError call after a native
        /// call reports only what that call left; callers pair the two around each operation.
        /// </summary>
        private void ClearError()
        {
            NativeMethods.SetLastError(0);
        }
       
        /// <summary>
        /// Reads the calling thread's last error into intErrorValue, sets strErrorText to a
        /// matching message and returns true for any value other than ERROR_SUCCESS.
        /// </summary>
        private bool GetError()
        {
            intErrorValue = NativeMethods.GetLastError();

            switch (intErrorValue)
            {
                #region Win32 internet api error values:

                #region Windows-derived error codes:

                case NativeMethods.ERROR_FILE_NOT_FOUND:
                    strErrorText = "The system cannot find the file specified.";
                    break;

                case NativeMethods.ERROR_NO_MORE_FILES:
                    strErrorText = "There are no more files.";
                    break;

                case NativeMethods.ERROR_INVALID_NAME:
                    strErrorText = "The filename, directory name, or volume label syntax is incorrect.";
                    break;

                case NativeMethods.ERROR_PROC_NOT_FOUND:
                    strErrorText = "The specified procedure could not be found.";
                    break;

                // For an extended error the real text is the server's last response, fetched with
                // InternetGetLastResponseInfo in two calls: first with an empty buffer and size 0
                // to learn the needed size, then with a buffer of that size.
                case NativeMethods.ERROR_INTERNET_EXTENDED_ERROR:
                    try
                    {
                        System.Text.StringBuilder strInfoBuffer;
                        uint dwExtendedErrorSize = 0;
                        strInfoBuffer = new System.Text.StringBuilder();
                        // intErrorValue is passed by ref, so the call replaces it with the code it
                        // reports; the final return and the caller's message then use that code
                        // rather than ERROR_INTERNET_EXTENDED_ERROR.
                        NativeMethods.InternetGetLastResponseInfo(ref intErrorValue, strInfoBuffer, ref dwExtendedErrorSize);

                        // A size of 0 after the first call means there is no text to fetch, which
                        // the else branch reports.
                        if (dwExtendedErrorSize > 0)
                        {
                            // Capacity comes from the size written by the first call, so the
                            // second call has room for the whole response.
                            strInfoBuffer = new System.Text.StringBuilder((int)dwExtendedErrorSize);

                            NativeMethods.InternetGetLastResponseInfo(ref intErrorValue, strInfoBuffer, ref dwExtendedErrorSize);

                            // A size of 0 after the second call means no text came back even with
                            // the sized buffer, which gets its own message.
                            if (dwExtendedErrorSize > 0)
                            {
                                strErrorText = "The server has returned an extended error: " + strInfoBuffer;
                            }
                            else
                            {
                                strErrorText = "The server has returned an extended error, but the text can not be recovered at all?!?.";
                            }
                        }
                        else
                        {
                            strErrorText = "The server has returned an extended error, but the text can not be recovered!?.";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures here are printed, not thrown, so GetError still returns its
                        // flag; strErrorText then keeps whatever text it held before.
                        if (bolDebug)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    break;

                #endregion

                #region Wininet-specific error codes: // 12000 to 12174 - http://support.microsoft.com/?scid=kb%3Ben-us%3B193625&x=11&y=19

                case NativeMethods.ERROR_INTERNET_OUT_OF_HANDLES:
                    strErrorText = "No more handles could be generated at this time.";
                    break;

                case NativeMethods.ERROR_INTERNET_TIMEOUT:
                    strErrorText = "The request has timed out.";
                    break;

                case NativeMethods.ERROR_INTERNET_INTERNAL_ERROR:
                    strErrorText = "An internal error has occurred.";
                    break;

                case NativeMethods.ERROR_INTERNET_INVALID_URL:
                    strErrorText = "The URL is invalid.";
                    break;

                case NativeMethods.ERROR_INTERNET_UNRECOGNIZED_SCHEME:
                    strErrorText = "The URL scheme could not be recognized, or is not supported.";
                    break;

                case NativeMethods.ERROR_INTERNET_NAME_NOT_RESOLVED:
                    strErrorText = "The server name could not be resolved.";
                    break;

                case NativeMethods.ERROR_INTERNET_PROTOCOL_NOT_FOUND:
                    strErrorText = "The requested protocol could not be located.";
                    break;

                case NativeMethods.ERROR_INTERNET_INVALID_OPTION:
                    strErrorText = "A request to InternetQueryOption or InternetSetOption specified an invalid option value.";
                    break;

                case NativeMethods.ERROR_INTERNET_BAD_OPTION_LENGTH:
                    strErrorText = "The length of an option supplied to InternetQueryOption or InternetSetOption is incorrect for the type of option specified.";
                    break;

                case NativeMethods.ERROR_INTERNET_OPTION_NOT_SETTABLE:
                    strErrorText = "The requested option cannot be set, only queried.";
                    break;

                case NativeMethods.ERROR_INTERNET_SHUTDOWN:
                    strErrorText = "The Win32 Internet function support is being shut down or unloaded.";
                    break;

                case NativeMethods.ERROR_INTERNET_INCORRECT_USER_NAME:
                    strErrorText = "The request to connect and log on to an FTP server could not be completed because the supplied user name is incorrect.";
                    break;

                case NativeMethods.ERROR_INTERNET_INCORRECT_PASSWORD:
                    strErrorText = "The request to connect and log on to an FTP server could not be completed because the supplied password is incorrect.";
                    break;

                case NativeMethods.ERROR_INTERNET_LOGIN_FAILURE:
                    strErrorText = "The request to connect and log on to an FTP server failed.";
                    break;

                case NativeMethods.ERROR_INTERNET_INVALID_OPERATION:
                    strErrorText = "The requested operation is invalid.";
                    break;

                case NativeMethods.ERROR_INTERNET_OPERATION_CANCELLED:
                    strErrorText = "The operation was canceled, usually because the handle on which the request was operating was closed before the operation completed.";
                    break;

                case NativeMethods.ERROR_INTERNET_INCORRECT_HANDLE_TYPE:
                    strErrorText = "The type of handle supplied is incorrect for this operation.";
                    break;

                case NativeMethods.ERROR_INTERNET_INCORRECT_HANDLE_STATE:
                    strErrorText = "The requested operation cannot be carried out because the handle supplied is not in the correct state.";
                    break;

                case NativeMethods.ERROR_INTERNET_NOT_PROXY_REQUEST:
                    strErrorText = "The request cannot be made via a proxy.";
                    break;

                case NativeMethods.ERROR_INTERNET_REGISTRY_VALUE_NOT_FOUND:
                    strErrorText = "A required registry value could not be located.";
                    break;

                case NativeMethods.ERROR_INTERNET_BAD_REGISTRY_PARAMETER:
                    strErrorText = "A required registry value was located but is an incorrect type or has an invalid value.";
                    break;

                case NativeMethods.ERROR_INTERNET_NO_DIRECT_ACCESS:
                    strErrorText = "Direct network access cannot be made at this time.";
                    break;

                case NativeMethods.ERROR_INTERNET_NO_CONTEXT:
                    strErrorText = "An asynchronous request could not be made because a zero context value was supplied.";
                    break;

                case NativeMethods.ERROR_INTERNET_NO_CALLBACK:
                    strErrorText = "An asynchronous request could not be made because a callback function has not been set.";
                    break;

                case NativeMethods.ERROR_INTERNET_REQUEST_PENDING:
                    strErrorText = "The required operation could not be completed because one or more requests are pending.";
                    break;

                case NativeMethods.ERROR_INTERNET_INCORRECT_FORMAT:
                    strErrorText = "The format of the request is invalid.";
                    break;

                case NativeMethods.ERROR_INTERNET_ITEM_NOT_FOUND:
                    strErrorText = "The requested item could not be located.";
                    break;

                case NativeMethods.ERROR_INTERNET_CANNOT_CONNECT:
                    strErrorText = "The attempt to connect to the server failed.";
                    break;

                // Bare numeric cases work like the named ones: the matched value only selects the
                // message text.
                case 12030:
                    strErrorText = "The connection with the server has been terminated.";
                    break;

                case 12031:
                    strErrorText = "The connection with the server has been reset.";
                    break;

                case NativeMethods.ERROR_INTERNET_FORCE_RETRY:
                    strErrorText = "The Win32 Internet function needs to redo the request.";
                    break;

                case NativeMethods.ERROR_INTERNET_INVALID_PROXY_REQUEST:
                    strErrorText = "The request to the proxy was invalid.";
                    break;

                case NativeMethods.ERROR_INTERNET_NEED_UI:
                    strErrorText = "A user interface or other blocking operation has been requested.";
                    break;

                case NativeMethods.ERROR_INTERNET_HANDLE_EXISTS:
                    strErrorText = "The request failed because the handle already exists.";
                    break;

                case NativeMethods.ERROR_INTERNET_SEC_CERT_DATE_INVALID:
                    strErrorText = "SSL certificate date that was received from the server is bad. The certificate is expired.";
                    break;

                case NativeMethods.ERROR_INTERNET_SEC_CERT_CN_INVALID:
                    strErrorText = "SSL certificate common name (host name field) is incorrect. eg if you entered www.server.com and the common name on the certificate says www.different.com.";
                    break;

                case NativeMethods.ERROR_INTERNET_HTTP_TO_HTTPS_ON_REDIR:
                    strErrorText = "The application is moving from a non-SSL to an SSL connection because of a redirect.";
                    break;

                case NativeMethods.ERROR_INTERNET_HTTPS_TO_HTTP_ON_REDIR:
                    strErrorText = "The application is moving from an SSL to an non-SSL connection because of a redirect.";
                    break;

                case NativeMethods.ERROR_INTERNET_MIXED_SECURITY:
                    strErrorText = "The content is not entirely secure. Some of the content being viewed may have come from unsecured servers.";
                    break;

                case NativeMethods.ERROR_INTERNET_CHG_POST_IS_NON_SECURE:
                    strErrorText = "The application is posting and attempting to change multiple lines of text on a server that is not secure.";
                    break;

                case NativeMethods.ERROR_INTERNET_POST_IS_NON_SECURE:
                    strErrorText = "The application is posting data to a sever that is not secure.";
                    break;

                case NativeMethods.ERROR_INTERNET_CLIENT_AUTH_CERT_NEEDED:
                    strErrorText = "The server is requesting client authentication.";
                    break;

                case NativeMethods.ERROR_INTERNET_INVALID_CA:
                    strErrorText = "The function is unfamiliar with the Certificate Authority that generated the server's certificate.";
                    break;

                case NativeMethods.ERROR_INTERNET_CLIENT_AUTH_NOT_SETUP:
                    strErrorText = "Client authorization is not set up on this computer.";
                    break;

                case NativeMethods.ERROR_INTERNET_ASYNC_THREAD_FAILED:
                    strErrorText = "The application could not start an asynchronous thread.";
                    break;

                case NativeMethods.ERROR_INTERNET_REDIRECT_SCHEME_CHANGE:
                    strErrorText = "The function could not handle the redirection, because the scheme changed (HTTP to FTP).";
                    break;

                case NativeMethods.ERROR_INTERNET_DIALOG_PENDING:
                    strErrorText = "Another thread has a password dialog in progress.";
                    break;

                case NativeMethods.ERROR_INTERNET_INSERT_CDROM:
                    strErrorText = "The request requires a CD-ROM to be inserted in the CD-ROM drive to locate the resource requested.";
                    break;

                case NativeMethods.ERROR_INTERNET_FAILED_DUETOSECURITYCHECK:
                    strErrorText = "The function failed due to a security check.";
                    break;

                case 12157:
                    strErrorText = "The application experienced an internal error loading the SSL libraries.";
                    break;

                case 12158:
                    strErrorText = "The function was unable to cache the file.";
                    break;

                case 12159:
                    strErrorText = "The required protocol stack is not loaded and the application cannot start WinSock.";
                    break;

                case 12163:
                    strErrorText = "The Internet connection has been lost.";
                    break;

                case NativeMethods.ERROR_INTERNET_SERVER_UNREACHABLE:
                    strErrorText = "The Web site or server indicated is unreachable.";
                    break;

                case 12165:
                    strErrorText = "The designated proxy server cannot be reached.";
                    break;

                case NativeMethods.ERROR_INTERNET_BAD_AUTO_PROXY_SCRIPT:
                    strErrorText = "There was an error in the automatic proxy configuration script.";
                    break;

                case NativeMethods.ERROR_INTERNET_UNABLE_TO_DOWNLOAD_SCRIPT:
                    strErrorText = "The automatic proxy configuration script could not be downloaded. The INTERNET_FLAG_MUST_CACHE_REQUEST flag was set.";
                    break;

                case NativeMethods.ERROR_INTERNET_SEC_INVALID_CERT:
                    strErrorText = "SSL certificate is invalid.";
                    break;

                case NativeMethods.ERROR_INTERNET_SEC_CERT_REVOKED:
                    strErrorText = "SSL certificate was revoked.";
                    break;

                #region FTP error codes:

                case NativeMethods.ERROR_FTP_TRANSFER_IN_PROGRESS:
                    strErrorText = "The requested operation cannot be made on the FTP session handle because an operation is already in progress.";
                    break;

                case NativeMethods.ERROR_FTP_DROPPED:
                    strErrorText = "The FTP operation was not completed because the session was aborted.";
                    break;
                #endregion

                #region gopher error codes:
                case NativeMethods.ERROR_GOPHER_PROTOCOL_ERROR:
                    strErrorText = "An error was detected while parsing data returned from the Gopher server.";
                    break;

                case NativeMethods.ERROR_GOPHER_NOT_FILE:
                    strErrorText = "The request must be made for a file locator.";
                    break;

                case NativeMethods.ERROR_GOPHER_DATA_ERROR:
                    strErrorText = "An error was detected while receiving data from the Gopher server.";
                    break;

                case NativeMethods.ERROR_GOPHER_END_OF_DATA:
                    strErrorText = "The end of the data has been reached.";
                    break;

                case NativeMethods.ERROR_GOPHER_INVALID_LOCATOR:
                    strErrorText = "The supplied locator is not valid.";
                    break;

                case NativeMethods.ERROR_GOPHER_INCORRECT_LOCATOR_TYPE:
                    strErrorText = "The type of the locator is not correct for this operation.";
                    break;

                case NativeMethods.ERROR_GOPHER_NOT_GOPHER_PLUS:
                    strErrorText = "The requested operation can only be made against a Gopher+ server, or with a locator that specifies a Gopher+ operation.";
                    break;

                case NativeMethods.ERROR_GOPHER_ATTRIBUTE_NOT_FOUND:
                    strErrorText = "The requested attribute could not be located.";
                    break;

                case NativeMethods.ERROR_GOPHER_UNKNOWN_LOCATOR:
                    strErrorText = "The locator type is unknown.";
                    break;                

                #endregion

                #region HTTP error codes:
                case NativeMethods.ERROR_HTTP_HEADER_NOT_FOUND:
                    strErrorText = "The requested header could not be located.";
                    break;

                case NativeMethods.ERROR_HTTP_DOWNLEVEL_SERVER:
                    strErrorText = "The server did not return any headers.";
                    break;

                case NativeMethods.ERROR_HTTP_INVALID_SERVER_RESPONSE:
                    strErrorText = "The server response could not be parsed.";
                    break;

                case NativeMethods.ERROR_HTTP_INVALID_HEADER:
                    strErrorText = "The supplied header is invalid.";
                    break;

                case NativeMethods.ERROR_HTTP_INVALID_QUERY_REQUEST:
                    strErrorText = "The request made to HttpQueryInfo is invalid.";
                    break;

                case NativeMethods.ERROR_HTTP_HEADER_ALREADY_EXISTS:
                    strErrorText = "The header could not be added because it already exists.";
                    break;

                case NativeMethods.ERROR_HTTP_REDIRECT_FAILED:
                    strErrorText = "The redirection failed because either the scheme changed (HTTP to FTP) or all attempts made to redirect failed.";
                    break;

                case NativeMethods.ERROR_HTTP_REDIRECT_NEEDS_CONFIRMATION:
                    strErrorText = "The redirection requires user confirmation.";
                    break;
                #endregion
                #endregion

                #endregion

                // Codes without a case get a generic text that includes the value; the return uses
                // the same ERROR_SUCCESS test as the one after the switch.
                default:
                    strErrorText = "Unknown error code: " + intErrorValue;
                    return (intErrorValue != NativeMethods.ERROR_SUCCESS);
            }

            // Every matched case ends here, so a named error code returns true with its message in
            // strErrorText, except that in the extended-error case the tested value is the one
            // InternetGetLastResponseInfo wrote back.
            return (intErrorValue != NativeMethods.ERROR_SUCCESS);
        }
       
        #endregion
    }
}
