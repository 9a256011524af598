namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    using System;
    using System.Net;
    using System.IO;

    /// <summary>
    /// To handle FTP Operations
    /// </summary>
    public class FTPNativeSolution
    {
        #region Instance Vars

        string _ftpServer = "ftp://";
        string _ipAddress = string.Empty;
        string _userName = string.Empty;
        string _passWord = string.Empty;

        #endregion Instance Vars

        #region Constructors

        /// <summary>
        /// Default ctor
        /// </summary>
        public FTPNativeSolution()
        {
        }

        /// <summary>
        /// Paramterize consructor to initialize the IP,UserName and Password of FTP Server
        /// </summary>
        /// <param name="ipAddress">ipaddress of FTP server</param>
        /// <param name="userName">userName of FTP server</param>
        /// <param name="passWord">Password of FTP server</param>
        public FTPNativeSolution(string ipAddress, string userName, string passWord)
        {
            this._ipAddress = ipAddress;
            this._userName = userName;
            this._passWord = passWord;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Set IPAddress of FTP server for GET and POST operation.
        /// </summary>
        public string IPAddress
        {
            get { return this._ipAddress; }
            set { this._ipAddress = value; }
        }

        /// <summary>
        /// Set UserName of FTP server for GET and POST operation.
        /// </summary>
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        /// <summary>
        /// Set Password of FTP server for GET and POST operation.
        /// </summary>
        public string PassWord
        {
            get { return this._passWord; }
            set { this._passWord = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// To gets a file from ftp server based on the source for destination
        /// </summary>
        /// <param name="fileToDownload"> Name of the file to GET from serevr</param>
        /// <param name="destinationFolder"> Destination directory name</param>
        /// <param name="serverDirectory"> Directory name where the file is for FTP operation</param>
        /// <returns>True/False indicating the success/failure of operation</returns>
        public bool GetFile(string fileToDownload, string destinationFolder, string serverDirectory)
        {
            FtpWebRequest _ftpWebRequest = null;
            NetworkCredential _networkCredential = null;
            FtpWebResponse _ftpWebResponse = null;
            Stream _ftpStream = null;
            FileStream _localFileStream = null;
            int _fileSize = 0;
            try
            {
                string localFilePath = GetLocalFilePath(destinationFolder, fileToDownload);

                _ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(_ftpServer + IPAddress + "//" + serverDirectory + "//" + fileToDownload);
                _ftpWebRequest.Proxy = null;
                _networkCredential = new NetworkCredential(UserName, PassWord);
                _ftpWebRequest.Credentials = _networkCredential;
                _ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                _ftpWebRequest.KeepAlive = false;
                _ftpWebRequest.Timeout = 10000;

                _ftpWebResponse = (FtpWebResponse)_ftpWebRequest.GetResponse();

                _ftpStream = _ftpWebResponse.GetResponseStream();

                // get the local File Name
                // /Ftp_Data/F07-COMTRADE-120208-200948-745.CFG
                // The user wants to download F07-COMTRADE-120208-200948-745.CFG
                byte[] byteBuffer = new byte[1024];
                int bytesRead = 0;

                if (File.Exists(localFilePath))
                    File.Delete(localFilePath);

                _localFileStream = File.Create(localFilePath);

                // loop to read & write to file
                while (true)
                {
                    bytesRead = _ftpStream.Read(byteBuffer, 0, byteBuffer.Length);

                    if (bytesRead == 0) break;
                    _localFileStream.Write(byteBuffer, 0, bytesRead);
                    _fileSize += bytesRead;
                }

                if ((_fileSize != 0))
                    return true;
                else
                    return false;
            }
            catch (TimeoutException _ex)
            {
                throw new TimeoutException(_ex.Message);
            }
            catch (UriFormatException _ex)
            {
                throw new UriFormatException(_ex.Message);
            }
            catch (InvalidOperationException _ex)
            {
                throw new InvalidOperationException(_ex.Message);
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            finally
            {
                _ftpWebRequest = null;

                if (_ftpWebResponse != null)
                {
                    _ftpWebResponse.Close();
                    _ftpWebResponse = null;
                }

                if (_localFileStream != null)
                {
                    _localFileStream.Close();
                }

                if (_ftpStream != null)
                {
                    _ftpStream.Close();
                }
            }
        }

        /// <summary>
        /// To put a file to ftp server based on the source and destination
        /// </summary>
        /// <param name="fileToUpload">File to transfer on server</param>
        /// <param name="sourceDirectory">Source directory name for file</param>
        /// <param name="serverDirectory">Destination directory name of server</param>
        /// <returns>True/False indicating the success/failure of operation</returns>
        public bool PutFile(string fileToUpload, string sourceDirectory, string serverDirectory)
        {
            FtpWebRequest _ftpWebRequest = null;
            NetworkCredential _networkCredential = null;
            FtpWebResponse _ftpWebResponse = null;
            Stream _ftpStream = null;
            FileStream _localFileStream = null;
            int _fileSize = 0;
            try
            {
                _ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(_ftpServer + IPAddress + "//" + serverDirectory + "//" + fileToUpload);
                _ftpWebRequest.Proxy = null;
                _networkCredential = new NetworkCredential(UserName, PassWord);
                _ftpWebRequest.Credentials = _networkCredential;
                _ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
                _ftpWebRequest.KeepAlive = false;
                _ftpWebRequest.Timeout = 10000;

                _ftpStream = _ftpWebRequest.GetRequestStream();

                // get the local File Name
                // /Ftp_Data/F07-COMTRADE-120208-200948-745.CFG
                // The user wants to upload F07-COMTRADE-120208-200948-745.CFG
                _localFileStream = File.Open(sourceDirectory + "\\" + fileToUpload, FileMode.Open);

                byte[] byteBuffer = new byte[1024];
                int bytesRead = 0;

                // loop to read & write to file
                while (true)
                {

                    bytesRead = _localFileStream.Read(byteBuffer, 0, byteBuffer.Length);


                    if (bytesRead == 0) break;

                    _ftpStream.Write(byteBuffer, 0, bytesRead);
                    _fileSize += bytesRead;
                }

                _ftpStream.Close();

                _ftpWebResponse = (FtpWebResponse)_ftpWebRequest.GetResponse();

                if ((_fileSize != 0))
                    return true;
                else
                    return false;

            }
            catch (TimeoutException _ex)
            {
                throw new TimeoutException(_ex.Message);
            }
            catch (UriFormatException _ex)
            {
                throw new UriFormatException(_ex.Message);
            }
            catch (InvalidOperationException _ex)
            {
                throw new InvalidOperationException(_ex.Message);
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            finally
            {
                _ftpWebRequest = null;

                if (_ftpWebResponse != null)
                {
                    _ftpWebResponse.Close();
                    _ftpWebResponse = null;
                }

                if (_localFileStream != null)
                {
                    _localFileStream.Close();
                }

                if (_ftpStream != null)
                {
                    _ftpStream.Close();
                }
            }
        }

        /// <summary>
        ///  List down the file names from the destination directory of FTP Server
        /// </summary>
        /// <param name="serverDirectory">Destination directory name of server</param>
        /// <param name="isSoftIED">Indicates if destination is SofTIED event folder</param>
        /// <param name="isSucess">True/False to indicate the Listing is successfully enlisted or not</param>
        /// <returns>List of filen in destination directory</returns>
        public string[] ListDirectory(string serverDirectory, bool isSoftIED, ref bool isSucess)
        {
            FtpWebRequest _ftpWebRequest = null;
            NetworkCredential _networkCredential = null;
            FtpWebResponse _ftpWebResponse = null;
            StreamReader fileListReader = null;
            string streamString = null;
            string[] streamLines = null;

            try
            {
                _ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(_ftpServer + IPAddress + "//" + serverDirectory + "//");
                _ftpWebRequest.Proxy = null;
                _networkCredential = new NetworkCredential(UserName, PassWord);
                _ftpWebRequest.Credentials = _networkCredential;
                _ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                _ftpWebRequest.KeepAlive = false;
                _ftpWebRequest.Timeout = 10000;

                _ftpWebResponse = (FtpWebResponse)_ftpWebRequest.GetResponse();

                fileListReader = new StreamReader(_ftpWebResponse.GetResponseStream());

                streamString = fileListReader.ReadToEnd();

                if ((streamString != null) || (streamString != string.Empty))
                    isSucess = true;

                if (isSucess == true)
                {
                    if (streamString.Contains("\r\n"))
                    {
                        streamLines = streamString.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    }
                    else
                    {
                        streamLines = streamString.Replace(serverDirectory + "/", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    return streamLines;
                }
            }
            catch (TimeoutException _ex)
            {
                throw new TimeoutException(_ex.Message);
            }
            catch (UriFormatException _ex)
            {
                throw new UriFormatException(_ex.Message);
            }
            catch (InvalidOperationException _ex)
            {
                throw new InvalidOperationException(_ex.Message);
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            finally
            {
                _ftpWebRequest = null;

                if (_ftpWebResponse != null)
                {
                    _ftpWebResponse.Close();
                    _ftpWebResponse = null;
                }

                if (fileListReader != null)
                    fileListReader.Close();
            }
            return null;

        }

        /// <summary>
        /// To gets a file from ftp server based on the source for destination
        /// </summary>
        /// <param name="destinationFolder">Destination directory name</param>
        /// <param name="serverDirectory">Directory name where the file is for FTP operation</param>
        /// <returns>True/False indicating the success/failure of operation</returns>
        public bool GetAllFilesFromDirectory(string destinationFolder, string serverDirectory)
        {
            bool isSucess = false;
            string[] listedFiles;
            try
            {
                //Get list of all the files in the folder
                listedFiles = ListDirectory(serverDirectory, false, ref isSucess);

                if (isSucess)
                {
                    foreach (string fileName in listedFiles)
                    {
                        //Retrieve the file from the folder.
                        if (fileName != string.Empty && char.IsLetter(fileName.ToCharArray()[0].ToString(), 0))
                        {
                            if (!GetFile(fileName, destinationFolder, serverDirectory))
                            {
                                return false;
                            }
                        }
                    }
                }               
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            return isSucess;
        }

        /// <summary>
        /// To gets a file from ftp server based on the source for destination
        /// </summary>
        /// <param name="destinationFolder"> Destination directory name</param>
        /// <param name="serverDirectory">Directory name where the file is for FTP operation</param>
        /// <param name="listedFiles">List of files in the Directory</param>
        /// <returns>True/False indicating the success/failure of operation</returns>
        public bool GetListedFiles(string destinationFolder, string serverDirectory, string[] listedFiles)
        {
            try
            {
                if (listedFiles != null)
                {
                    foreach (string fileName in listedFiles)
                    {
                        if (!GetFile(fileName, destinationFolder, serverDirectory))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Gets the file Name in destination directory
        /// </summary>
        /// <param name="fileName">Specifies the file name in destination directory</param>
        /// <param name="serverDirectory">Specifies the destination directory name</param>
        /// <returns>int indicating the bytes of file specified</returns>
        public int GetFileSize(string fileName, string serverDirectory)
        {
            FtpWebRequest _ftpWebRequest = null;
            NetworkCredential _networkCredential = null;
            FtpWebResponse _ftpWebResponse = null;
            StreamReader fileListReader = null;
            string streamString = null;

            try
            {
                _ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(_ftpServer + IPAddress + "//" + serverDirectory + "//" + fileName);
                _ftpWebRequest.Proxy = null;
                _networkCredential = new NetworkCredential(UserName, PassWord);
                _ftpWebRequest.Credentials = _networkCredential;
                _ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                _ftpWebRequest.KeepAlive = false;
                _ftpWebRequest.Timeout = 10000;

                _ftpWebResponse = (FtpWebResponse)_ftpWebRequest.GetResponse();

                fileListReader = new StreamReader(_ftpWebResponse.GetResponseStream());

                streamString = fileListReader.ReadToEnd();

                if ((streamString != null) || (streamString != string.Empty))
                {
                    // returns the size of a file, in bytes
                    return Convert.ToInt32(_ftpWebResponse.ContentLength);
                }
            }
            catch (TimeoutException _ex)
            {
                throw new TimeoutException(_ex.Message);
            }
            catch (UriFormatException _ex)
            {
                throw new UriFormatException(_ex.Message);
            }
            catch (InvalidOperationException _ex)
            {
                throw new InvalidOperationException(_ex.Message);
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            finally
            {
                _ftpWebRequest = null;

                if (_ftpWebResponse != null)
                {
                    _ftpWebResponse.Close();
                    _ftpWebResponse = null;
                }

                if (fileListReader != null)
                    fileListReader.Close();
            }
            return 0;
        }

        /// <summary>
        /// To delete the specified file from destination folder on FTP server .
        /// </summary>
        /// <param name="fileName">Specified file to delete</param>
        /// <param name="serverDirectory">Specifies the destination directory name</param>
        /// <returns>True/false indiacting the success/failure of operation</returns>
        public bool DeleteFile(string fileName, String serverDirectory)
        {
            FtpWebRequest _ftpWebRequest = null;
            NetworkCredential _networkCredential = null;
            FtpWebResponse _ftpWebResponse = null;
            StreamReader fileListReader = null;

            try
            {
                _ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(_ftpServer + IPAddress + "//" + serverDirectory + "//" + fileName);
                _ftpWebRequest.Proxy = null;
                _networkCredential = new NetworkCredential(UserName, PassWord);
                _ftpWebRequest.Credentials = _networkCredential;
                _ftpWebRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                _ftpWebRequest.KeepAlive = false;
                _ftpWebRequest.Timeout = 10000;

                _ftpWebResponse = (FtpWebResponse)_ftpWebRequest.GetResponse();
                return true;
            }
            catch (TimeoutException _ex)
            {
                throw new TimeoutException(_ex.Message);
            }
            catch (UriFormatException _ex)
            {
                throw new UriFormatException(_ex.Message);
            }
            catch (InvalidOperationException _ex)
            {
                throw new InvalidOperationException(_ex.Message);
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            finally
            {
                _ftpWebRequest = null;

                if (_ftpWebResponse != null)
                {
                    _ftpWebResponse.Close();
                    _ftpWebResponse = null;
                }

                if (fileListReader != null)
                    fileListReader.Close();
            }
        }

        /// <summary>
        ///  Delete List of files from FTP server destination directory
        /// </summary>
        /// <param name="serverDirectory">Directory where these files are to be deleted</param>
        /// <param name="listedFiles">List of files to be deleted</param>
        /// <returns>True/false indicating the success/failure of operation</returns>
        public bool DeleteListedFiles(string serverDirectory, string[] listedFiles)
        {
            try
            {
                if (listedFiles != null)
                {
                    //Delete all the files from the folder
                    foreach (string fileName in listedFiles)
                    {
                        if (!DeleteFile(fileName, serverDirectory))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds the local path of a file and makes sure it lies inside the destination folder
        /// </summary>
        /// <param name="destinationFolder">Destination directory name</param>
        /// <param name="fileName">Name of the file</param>
        /// <returns>Full local path of the file</returns>
        private static string GetLocalFilePath(string destinationFolder, string fileName)
        {
            string baseFolder = Path.GetFullPath(destinationFolder + "\\");
            string localPath = Path.GetFullPath(destinationFolder + "\\" + fileName);

            if (!localPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || localPath.Length == baseFolder.Length)
                throw new IOException("The file name '" + fileName + "' does not refer to a location inside the destination folder.");

            return localPath;
        }

        #endregion Methods
    }


}
