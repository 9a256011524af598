/*
 * Fetches or deletes files in a remote COMTRADE folder by writing two helper files into the
 * caller's folder and running the Windows command-line ftp client on them. FTPGetFile and
 * FTPDeleteFile both go through ExecuteCommand. It writes a batch file that calls ftp -s with a
 * script of login lines, one command per file and bye, then starts the batch hidden and waits for
 * it to exit. The field _maxTimeToWait is a shared millisecond budget that ExecuteCommand sets
 * before each call to WaitUntillProcessDie or DeleteFile, and each of them counts it down in 100
 * ms steps.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Collections;


namespace DRAVEVIO.PCM.REF542Plus.CP.DR {
    public class FTPDOScmdScript {
        private const string _getFileCommand = "GET";
        private const string _deleteFileCommand = "DELETE";
        const string _drFilesDirInIED = "COMTRADE";
        int _maxTimeToWait = 3500;

        public bool FTPGetFile(string ip, string user, string pwd, ArrayList sourcefileNames, string destinationFolder) {
            return ExecuteCommand(ip, user, pwd, sourcefileNames, destinationFolder, _getFileCommand);
        }
        public bool FTPDeleteFile(string ip, string user, string pwd, ArrayList sourcefileNames, string folderName) {
            return ExecuteCommand(ip, user, pwd, sourcefileNames, folderName, _deleteFileCommand);
        }

        /// <summary>
        /// Removing CR and LF keeps each value on its own script line, so a name or password cannot
        /// add extra ftp commands. Null is returned unchanged.
        /// </summary>
        private static string StripLineBreaks(string value) {
            if (value == null)
                return value;
            return value.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>
        /// Appending the separator makes C:\DR reject C:\DR2\a.cfg. With folder C:\DR, the name
        /// ..\a.cfg resolves to C:\a.cfg and is rejected. Paths that cannot be resolved count as
        /// outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path) {
            try {
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseFull += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the batch process has exited with code 0, and false on timeout or
        /// a nonzero code. Exceptions from starting the process are rethrown with the last file
        /// name in the message, while errors writing the helper files propagate unchanged. A null
        /// list throws at Count.
        /// </summary>
        private bool ExecuteCommand(string ip, string user, string pwd, ArrayList sourcefileNames, string destinationFolder, string command) {
            int fileCount = sourcefileNames.Count;
            string tempFilePath = Path.Combine(destinationFolder, "tempFile.ftp");
            string tempDosFilePath = Path.Combine(destinationFolder, "ftpbat.bat");
            TextWriter tw = null;
            if (File.Exists(tempDosFilePath))
                File.Delete(tempDosFilePath);
            tw = new StreamWriter(tempDosFilePath);
            tw.WriteLine("ftp -s:\"" + tempFilePath + "\"");
            tw.Close();
            if (File.Exists(tempFilePath))
                File.Delete(tempFilePath);
            tw = new StreamWriter(tempFilePath);
            tw.WriteLine("open " + StripLineBreaks(ip));
            tw.WriteLine(StripLineBreaks(user));
            tw.WriteLine(StripLineBreaks(pwd));

            string fileName = string.Empty;
            for (int i = 0; i < sourcefileNames.Count; i++) {
                fileName = StripLineBreaks(sourcefileNames[i].ToString());

                switch (command) {
                    case _getFileCommand:
                        string localfilePath = Path.Combine(destinationFolder, fileName);
                        // Names that would land outside destinationFolder are left out of the
                        // script.
                        if (!IsInsideFolder(destinationFolder, localfilePath))
                            break;
                        tw.WriteLine("GET " + Path.Combine(_drFilesDirInIED, fileName) + " \"" + localfilePath + "\"");
                        break;

                    case _deleteFileCommand:
                        tw.WriteLine("DELETE " + Path.Combine(_drFilesDirInIED, fileName));
                        break;
                }
            }

            tw.WriteLine("bye");
            tw.Close();
            string strErrMsg = "Couldn't able to get " + fileName;
            try {
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = tempDosFilePath;
                info.WindowStyle = ProcessWindowStyle.Hidden;
                using (Process p = Process.Start(info)) {
                    if (!p.HasExited) {
                        // Thirty seconds at 100 ms per poll gives about 299 polls, since polling
                        // stops once the budget falls below 200.
                        _maxTimeToWait = 30000;
                        WaitUntillProcessDie(p);
                        // Adds one second of grace per file, applied only when the process was
                        // still running at the first check.
                        Thread.Sleep(fileCount * 1000);
                    }
                    if (!p.HasExited || p.ExitCode != 0)
                        return false;
                }
               
                return true;
            }
            catch (Exception e) {
                throw new Exception(strErrMsg + "\n " + e.Message);
            }
            finally {
                try {
                    // The pause and the 5000/2000 ms retry budgets give the ftp client time to
                    // release the files. DeleteFile retries every 100 ms until the budget drops
                    // below 100.
                    Thread.Sleep(1000);
                    _maxTimeToWait = 5000;
                    DeleteFile(tempFilePath);
                    _maxTimeToWait = 2000;
                    DeleteFile(tempDosFilePath);
                }
                catch {
                }
            }
        }

        private void DeleteFile(string fileName) {
            try {
                if (_maxTimeToWait < 100)
                    return;
                Thread.Sleep(100);
                if (File.Exists(fileName))
                    File.Delete(fileName);
                else
                    return;
            }
            catch {
                _maxTimeToWait -= 100;
                DeleteFile(fileName);
            }
        }
        private void WaitUntillProcessDie(Process process) {
            if (process == null || process.HasExited)
                return;
            if (_maxTimeToWait < 200)
                return;
            Thread.Sleep(100);
            _maxTimeToWait -= 100;
            if (process!=null && !process.HasExited)
                WaitUntillProcessDie(process);

        }
    }
}
