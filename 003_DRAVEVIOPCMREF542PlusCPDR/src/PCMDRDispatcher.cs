/*
 * Manages a relay's disturbance recordings for the host tool: it lists the recorder folder over
 * FTP, downloads or deletes files, and builds a table from the COMTRADE headers of the downloaded
 * files. GetNumberOfRecordings lists the folder and counts the .dat files. It also fills a cache
 * of .dat and .cfg names that GetAvailableRecordingsData reuses instead of listing again. Upload
 * and delete both go through ExecuteCommand, which lists the folder again, filters it by the
 * requested ids and then runs GET or DELETE. The relay address lives in the static
 * DRCommon.FTPServer and is shared across calls. Every public entry point turns an exception whose
 * message contains "Unable to connect" into IedOfflineException and rethrows any other one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.REF542plus.Comtrade ;
using System.Diagnostics;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using LogCategory = DRAVEVIO.PCM.Utility.Logging.Category;

namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    /// <summary>
    /// The two file-name lists, the selected data object and the cached IED name are instance state
    /// shared between calls. So calling GetNumberOfRecordings before GetAvailableRecordingsData
    /// decides whether the second call reuses the first call's names or lists the relay itself.
    /// </summary>
    public class PCMDRDispatcher : DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces.IPCMDRDispatcher
    {
        /// <summary>
        /// The directory name where the DR data is kept e.g. COMTRADE
        /// </summary>
        private const String _drFilesDirInIED = "COMTRADE";
        /// <summary>
        /// The command to get the file from the terminal
        /// </summary>
        private const String _getFileCommand = "GET";
        /// <summary>
        /// The command to delete the file from the terminal
        /// </summary>
        private const String _deleteFileCommand = "DELETE";

        /// <summary>
        /// The data object of the selected navigator object
        /// </summary>
        private IDataStructureObject _m_dsoSelectedObject;

        /// <summary>
        /// Counts how often the ECM import has been offered
        /// </summary>
        private static int _countImportECM;

        /// <summary>
        /// The IED name read from the CID file of the relay
        /// </summary>
        private string _iedName = string.Empty;
        

        #region Constructor
        public PCMDRDispatcher()
        {

        }

        #endregion

        /// <summary>
        /// List of the Disturbance records
        /// </summary>
        ArrayList _theDisturbanceRList = new ArrayList();

        /// <summary>
        /// Offers once to import the ECM file, unless running in the scheduler service
        /// </summary>
        /// <param name="nsoSelectedObject">Passes the selected object here</param>

        public void InitializeDRConn(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // The process name is compared exactly and case-sensitively, so only a process named
            // exactly SchedulerService skips the prompt.
            Process currentProcess = Process.GetCurrentProcess();
            if (currentProcess.ProcessName != "SchedulerService" && _countImportECM == 0)
            {
                DialogResult result = MessageBox.Show("Do You want to import the ECM file?", "Import ECM", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    ImportECMWizard importWizard = new ImportECMWizard();
                    importWizard.ShowDialog();
                }
                // Incremented whatever the user answers, so declining also counts and the question
                // is not asked again.
                _countImportECM++;
            }
        }

        /// <summary>
        /// Returns if recording count is available
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        public bool IsNumberOfRecordingsAvailable(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always true: GetNumberOfRecordings can always produce a count.
            return true;
        }

        /// <summary>
        /// Get the number of recordings
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="blnPossiblyMore">If the recordings might be more</param>
        /// <returns>Returns the number of recordings</returns>
        public int GetNumberOfRecordings(IPCMNavigatorStructureObject nsoSelectedObject, ref bool blnPossiblyMore)
        {
            // The cache is cleared before the null check and the listing. If this call fails, the
            // cache is left empty and the next GetAvailableRecordingsData lists the relay itself.
            _theDRListForAvailableRData.Clear();
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                FTPNativeSolution ftpNative = null;
                bool status = false;
                PCMToolMessage msg = new PCMToolMessage("Using FTP native methods and DOS script", LogCategory.Information);
                try
                {
                    _m_dsoSelectedObject = nsoSelectedObject.Dso;
                    // Without an IP property a plain Exception is thrown; the catch below rethrows
                    // it unchanged because its message does not contain "Unable to connect".
                    if (!_m_dsoSelectedObject.HasProperty("IP"))
                    {
                        throw new Exception("Communication wizaird is not configured.");

                    }
                    // Stored in the static DRCommon.FTPServer, which GetAvailableRecordingsData
                    // later uses for its first connection and its CID read.
                    DRCommon.FTPServer = _m_dsoSelectedObject.GetPropertyValue("IP").ToString();
                    // Set to true on every path that reaches the listing, before it is known
                    // whether the listing succeeds.
                    blnPossiblyMore = true;
                    _theDisturbanceRList = new ArrayList();
                    ftpNative = new FTPNativeSolution(DRCommon.FTPServer, DRCommon.UserId, DRCommon.Password);
                    String[] strFiles = ftpNative.ListDirectory(_drFilesDirInIED, false, ref status);
                    foreach (String i in strFiles)
                    {
                        // Names are matched case-insensitively on an "re" prefix and a suffix.
                        // Example: a listing of RE1.DAT, RE1.CFG, RE2.DAT and RE2.CFG returns 2
                        // and leaves all four names in the cache; a name such as log.txt matches
                        // neither check.
                        if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".dat"))
                        {
                            _theDisturbanceRList.Add(i);
                            _theDRListForAvailableRData.Add(i);
                        }
                        if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".cfg"))
                        {
                            _theDRListForAvailableRData.Add(i);
                        }
                    }
                    //to get the data files properly
                    System.Threading.Thread.Sleep(5000);
                    return _theDisturbanceRList.Count;
                }
                catch (Exception ex)
                {
                    // The message object is created and not kept; the exception is then translated
                    // or rethrown.
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.Message, LogCategory.Error);
                    // Offline detection depends only on this substring of the exception text, and
                    // the same test is repeated in every public method.
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets the available recordings
        /// </summary>
        /// <param name="nsoSelectedObject">The selected Object</param>
        /// <returns>The data table containining the recordings</returns>
        public DataTable GetAvailableRecordingsData(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Rejects a missing navigator object before any FTP or file-system work.
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                FTPNativeSolution ftpNative = null;
                // Uses the address of the IED's IP property, read before the connection is built.
                // This connection serves the CID read and, unless the listing
                // branch below replaces it, the downloads.
                DRCommon.FTPServer = nsoSelectedObject.Dso.GetPropertyValue("IP").ToString();
                ftpNative = new FTPNativeSolution(DRCommon.FTPServer, DRCommon.UserId, DRCommon.Password);
                _theDisturbanceRList.Clear();
                PCMToolMessage msg = new PCMToolMessage("Using FTP native methods and DOS script", LogCategory.Information);
                try
                {
                    // Local working folder under the kernel's data location. Both the downloaded
                    // recordings and the temporary CID copy are written here, so it is created
                    // first.
                    string pcmDataLocationPath = Path.Combine(nsoSelectedObject.Kernel.PCMDataLocation, "REF542plus");
                    if (!Directory.Exists(pcmDataLocationPath))
                    {
                        Directory.CreateDirectory(pcmDataLocationPath);
                    }

                    // Three cases: the property is missing, so it is created and the CID is read;
                    // it is present but null or empty, so the CID is read again; otherwise the
                    // stored name is reused. The relay's CID is therefore fetched until a
                    // non-empty name has been stored.
                    if (!nsoSelectedObject.Dso.HasProperty("_iedNameForDR"))
                    {
                        nsoSelectedObject.Dso.CreatePropertySpec(new PropertySpec("_iedNameForDR", "System.String"));
                        ReadIedNameFromCid(ftpNative, pcmDataLocationPath);
                        nsoSelectedObject.Dso.SetPropertyValue("_iedNameForDR", _iedName);
                    }
                    else if (nsoSelectedObject.Dso.GetPropertyValue("_iedNameForDR") == null || nsoSelectedObject.Dso.GetPropertyValue("_iedNameForDR").ToString() == "")
                    {
                        ReadIedNameFromCid(ftpNative, pcmDataLocationPath);
                        nsoSelectedObject.Dso.SetPropertyValue("_iedNameForDR", _iedName);
                    }
                    else
                    {
                        // Reuses the name stored by an earlier call, so the CID file is not
                        // downloaded again for this object.
                        _iedName = (string)nsoSelectedObject.Dso.GetPropertyValue("_iedNameForDR");
                    }

                    int k;
                    // An empty cache means GetNumberOfRecordings was not called or found nothing.
                    // The relay is then listed here, and the address and connection are refreshed
                    // from the IP property.
                    if (_theDRListForAvailableRData.Count < 1)
                    {
                        _ = nsoSelectedObject.Kernel;
                        bool status = false;
                        _m_dsoSelectedObject = nsoSelectedObject.Dso;
                        DRCommon.FTPServer = _m_dsoSelectedObject.GetPropertyValue("IP").ToString();
                        ftpNative = new FTPNativeSolution(DRCommon.FTPServer, DRCommon.UserId, DRCommon.Password);
                        String[] strFiles = ftpNative.ListDirectory(_drFilesDirInIED, false, ref status);
                        // A null listing is turned into a PCMToolException, which reaches the
                        // outer catch and is rethrown.
                        if (strFiles == null)
                        {
                            throw new PCMToolException("Disturbance Record does not exist", LogCategory.Error);
                        }
                        foreach (String i in strFiles)
                        {
                            // Same name filter as GetNumberOfRecordings, except that both .dat and
                            // .cfg names go into the working list.
                            if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".dat"))
                            {
                                _theDisturbanceRList.Add(i);
                            }
                            if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".cfg"))
                            {
                                _theDisturbanceRList.Add(i);
                            }
                        }
                    }
                    else
                    {
                        // The cache is copied and not cleared, so later calls keep reusing these
                        // names until GetNumberOfRecordings runs again.
                        for (k = 0; k < _theDRListForAvailableRData.Count; k++)
                        {
                            _theDisturbanceRList.Add(_theDRListForAvailableRData[k].ToString());
                        }
                    }

                    // The loop below works on this array snapshot because its catch removes names
                    // from _theDisturbanceRList while the loop is still indexing.
                    String[] retFileNameList = new String[_theDisturbanceRList.Count];
                    for (k = 0; k < _theDisturbanceRList.Count; k++)
                    {
                        retFileNameList[k] = _theDisturbanceRList[k].ToString();
                    }
                    for (k = 0; k < retFileNameList.Length; k++)
                    {
                        try
                        {
                            // A false result only shows a message and keeps the name, so a row is
                            // still attempted for it. An exception removes the name, so no row is
                            // built from that file. Only a "File unavailable" error is reported to
                            // the user; other download errors are dropped without a message.
                            bool uploaded = ftpNative.GetFile(retFileNameList[k], pcmDataLocationPath, _drFilesDirInIED);
                            if (!uploaded)
                            {
                                MessageBox.Show("DR file " + retFileNameList[k] + " is not uploaded as it is corrupted.", "Ref542Plus");
                            }
                        }
                        catch (Exception fileEx)
                        {
                            _theDisturbanceRList.Remove(retFileNameList[k]);
                            if (fileEx.Message.Contains("File unavailable"))
                            {
                                string errMsg = "File " + retFileNameList[k] + " is deleted from relay. So DHT is unable to upload the file.\nPlease click 'OK' for uploading the other files.";
                                MessageBox.Show(errMsg, "Ref542Plus", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    // The table always gets all columns and is returned even when no file remains,
                    // giving an empty table instead of null.
                    DataTable dataTable = new DataTable();
                    CreateDataTableColumns(dataTable);
                    if (_theDisturbanceRList.Count != 0)
                    {
                        CreateDataTableRows(dataTable, _theDisturbanceRList, pcmDataLocationPath);
                    }
                    return dataTable;
                }
                catch (Exception ex)
                {
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.Message, LogCategory.Error);
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Reads the IED name from the CID file kept on the relay
        /// </summary>
        /// <param name="ftpNative">The FTP connection to the relay</param>
        /// <param name="folderPath">The folder where the CID file is stored temporarily</param>
        private void ReadIedNameFromCid(FTPNativeSolution ftpNative, string folderPath)
        {
            bool status = true;
            // Lists the FTP root, where the CID file is kept, and not the recorder folder.
            String[] rootFiles = ftpNative.ListDirectory("", false, ref status);
            string cidFileName = string.Empty;
            // Every .cid name is checked and the last one in the listing wins.
            for (int i = 0; i < rootFiles.Length; i++)
            {
                if (rootFiles[i].ToLower().EndsWith(".cid"))
                {
                    cidFileName = rootFiles[i];
                }
            }
            status = ftpNative.GetFile(cidFileName, folderPath, "");
            XmlDocument cidDocument = new XmlDocument();
            // With no resolver, Load does not fetch any external resources the CID file refers to.
            cidDocument.XmlResolver = null;
            // The temporary copy is read from the local folder the file was just downloaded into.
            cidDocument.Load(folderPath + "\\" + cidFileName);
            XmlNodeList iedNodes = cidDocument.GetElementsByTagName("IED");
            for (int i = 0; i < iedNodes.Count; i++)
            {
                // Scans every IED element. The last one whose type is exactly REF542Plus sets the
                // name; if none matches, _iedName keeps its previous value.
                if (iedNodes[i].Attributes["type"].Value == "REF542Plus")
                {
                    _iedName = iedNodes[i].Attributes["name"].Value;
                }
            }
            // Runs only after a successful parse; an exception above leaves the downloaded copy in
            // the folder.
            File.Delete(folderPath + "\\" + cidFileName);
        }

        /// <summary>
        /// A temporary list of the Disturbecne record names
        /// </summary>
        ArrayList _theDRListForAvailableRData = new ArrayList();
        /// <summary>
        /// This method will check whether we can call UploadIEDRecordings with a parameter of paramter alRecordingIds.
        /// </summary>
        /// <param name="nsoSelectedObject">The selected Object</param>
        /// <returns>Returns true if can</returns>
        public bool IsUploadIEDRecordingSubsetPossible(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always true; the id-list overload of UploadIEDRecordings applies the subset through
            // RemoveUnSelectedFiles.
            return true;
        }

        /// <summary>
        /// Uploads the IED recording
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="strSavePath">Save path</param>
        public void UploadIEDRecordings(IPCMNavigatorStructureObject nsoSelectedObject, string strSavePath)
        {
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                try
                {
                    // An empty id list is passed down, which ExecuteCommand treats as all
                    // recordings. The event is raised only after the uploads finish without an
                    // exception, with null as its second argument.
                    UploadFiles(nsoSelectedObject, strSavePath);
                    if (onUploadIEDRecording != null)
                    {
                        onUploadIEDRecording(nsoSelectedObject, null);
                    }
                }
                catch (Exception ex)
                {
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.ToString(), LogCategory.Error);
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Downloads only the files whose names contain one of the given ids; an empty list
        /// downloads everything, as in the overload without ids.
        /// </summary>
        public void UploadIEDRecordings(IPCMNavigatorStructureObject nsoSelectedObject, System.Collections.ArrayList alRecordingIds, string strSavePath)
        {
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                try
                {
                    UploadFiles(nsoSelectedObject, strSavePath, alRecordingIds);
                    if (onUploadIEDRecording != null)
                    {
                        onUploadIEDRecording(nsoSelectedObject, null);
                    }
                }
                catch (Exception ex)
                {
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.ToString(), LogCategory.Error);
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Removed the unselected files from the list of all the files obtained
        /// </summary>
        /// <param name="source">The list of all the files</param>
        /// <param name="requiredRecordList">The list which has to be kept</param>
        /// <returns></returns>
        private ArrayList RemoveUnSelectedFiles(ArrayList source, ArrayList requiredRecordList)
        {
            ArrayList retArray = new ArrayList();
            for (int i = 0; i < requiredRecordList.Count; i++)
            {
                // Each id is upper-cased and stripped of ".DAT" to get a stem. Example: id
                // re001.dat gives RE001, which keeps both RE001.DAT and RE001.CFG from the source.
                string strTempFile = requiredRecordList[i].ToString().ToUpper().Replace(".DAT", "");
                for (int j = 0; j < source.Count; j++)
                {
                    // A name matches when it is the stem with any extension; an id given twice adds
                    // its files twice. The result is ordered by id, not by source order.
                    if (Path.GetFileNameWithoutExtension(source[j].ToString()).ToUpper() == strTempFile)
                    {
                        retArray.Add(source[j].ToString());
                    }
                }
            }
            return retArray;
        }

        /// <summary>
        /// Check if we can delete recordings as a subset
        /// </summary>
        /// <param name="nsoSelectedObject">the selected object</param>
        /// <returns>Returns true if subset can be deleted</returns>
        public bool IsDeleteRecordingSubsetPossible(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always true; the id-list overload of DeleteRecordings applies the subset through
            // RemoveUnSelectedFiles.
            return true;
        }

        /// <summary>
        /// Deletes all the recordings from the IED
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        public void DeleteRecordings(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                try
                {
                    // Goes through the no-id overload, which passes an empty list and so deletes
                    // every matching .dat and .cfg file in the recorder folder.
                    DeleteFiles(nsoSelectedObject);
                    if (onDeleteRecording != null)
                    {
                        // Raised only when the delete finished without an exception.
                        onDeleteRecording(nsoSelectedObject);
                    }
                }
                catch (Exception ex)
                {
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.ToString(), LogCategory.Error);
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Deletes the selected recordings from the IED
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="alRecordingIds">The list of recording Ids</param>
        public void DeleteRecordings(IPCMNavigatorStructureObject nsoSelectedObject, System.Collections.ArrayList alRecordingIds)
        {
            if (nsoSelectedObject == null)
            {
                throw new PCMToolException("nso object is not Initialized");
            }
            else
            {
                try
                {
                    // Only the files whose names contain one of the ids are deleted; an empty list
                    // deletes all of them.
                    DeleteFiles(nsoSelectedObject, alRecordingIds);
                    if (onDeleteRecording != null)
                    {
                        onDeleteRecording(nsoSelectedObject);
                    }
                }
                catch (Exception ex)
                {
                    PCMToolMessage pcmMsg = new PCMToolMessage(ex.ToString(), LogCategory.Error);
                    if (ex.Message.Contains("Unable to connect"))
                    {
                        throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Manual trigger is not supported
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        public bool IsExecuteManualTrigPossible(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always false, so callers should not expect ExecuteManualTrig to do anything.
            return false;
        }

        /// <summary>
        /// Does nothing and raises no event.
        /// </summary>
        public void ExecuteManualTrig(IPCMNavigatorStructureObject nsoSelectedObject)
        {
        }

        /// <summary>
        /// Clearing the LEDs is not supported
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        public bool IsClearLEDsPossible(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always false; ClearLEDs is a no-op.
            return false;
        }

        /// <summary>
        /// Does nothing and raises no event.
        /// </summary>
        public void ClearLEDs(IPCMNavigatorStructureObject nsoSelectedObject)
        {
        }

        /// <summary>
        /// No map file is available
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        public bool IsMapFileAvailable(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // Always false, matching GetMapFile returning null.
            return false;
        }

        /// <summary>
        /// Returns null in every case.
        /// </summary>
        public string GetMapFile(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            return null;
        }

        /// <summary>
        /// Calls the upload files methods to upload the recordings
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="strSavePath">THe path to save the reocrds</param>
        /// <param name="alRecordingIds">Record id list</param>
        private void UploadFiles(IPCMNavigatorStructureObject nsoSelectedObject, string strSavePath, ArrayList alRecordingIds)
        {
            // Selects the download branch of ExecuteCommand.
            String funcName = _getFileCommand;
            ExecuteCommand(nsoSelectedObject, strSavePath, alRecordingIds, funcName);
        }
        /// <summary>
        /// Calls the upload files methods to upload the recordings
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="strSavePath">THe path to save the reocrds</param>
        private void UploadFiles(IPCMNavigatorStructureObject nsoSelectedObject, string strSavePath)
        {
            // An empty list means every recording found in the recorder folder.
            UploadFiles(nsoSelectedObject, strSavePath, new ArrayList());
        }

        /// <summary>
        /// Calls the hte methods to delet the files
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="strSavePath">The selected object</param>
        /// <param name="alRecordingIds">The list of recording IDs</param>
        private void DeleteFiles(IPCMNavigatorStructureObject nsoSelectedObject, string strSavePath, ArrayList alRecordingIds)
        {
            // Selects the delete branch; strSavePath is still validated and created by
            // ExecuteCommand even though a delete writes nothing there.
            String funcName = _deleteFileCommand;
            ExecuteCommand(nsoSelectedObject, strSavePath, alRecordingIds, funcName);
        }

        /// <summary>
        /// Call the method to delete the files
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        /// <param name="alRecordingIds">The list of recording Ids</param>
        private void DeleteFiles(IPCMNavigatorStructureObject nsoSelectedObject, ArrayList alRecordingIds)
        {
            // Builds a temp folder under the installed package location read from the registry. It
            // only needs to be rooted to pass ExecuteCommand's check.
            string strTempFile = GetConnPackLocation(nsoSelectedObject) + System.IO.Path.DirectorySeparatorChar + "temp";
            DeleteFiles(nsoSelectedObject, strTempFile, alRecordingIds);
        }

        /// <summary>
        /// Call the method to delete the files
        /// </summary>
        /// <param name="nsoSelectedObject">The selected object</param>
        private void DeleteFiles(IPCMNavigatorStructureObject nsoSelectedObject)
        {
            // An empty list means every recording in the recorder folder.
            DeleteFiles(nsoSelectedObject, new ArrayList());
        }



        /// <summary>
        /// Execute a command like get or delete
        /// </summary>
        /// <param name="nsoSelectedObject">The object selected, as provided by the IPCMDRPlugin interface</param>
        /// <param name="strSavePath">The path to save the DR</param>
        /// <param name="command">The command e.g. GET</param>
        /// <param name="alRecordingIds">The list of contenated recording ids that need to be processed. All recordings if this list is empty</param>
        private void ExecuteCommand(IPCMNavigatorStructureObject nsoSelectedObject, string strSavePath, ArrayList alRecordingIds, string command)
        {
            FTPNativeSolution ftpNative = null;
            bool status = false;
            // Clears the shared working list so that names from an earlier operation cannot reach
            // this command.
            _theDisturbanceRList.Clear();
            PCMToolMessage msg = new PCMToolMessage("Using FTP native methods and DOS script", LogCategory.Information);
            try
            {
                _ = nsoSelectedObject.Kernel;
                _m_dsoSelectedObject = nsoSelectedObject.Dso;
                // The address is re-read from the data object on every command and stored in the
                // shared static for later calls.
                DRCommon.FTPServer = _m_dsoSelectedObject.GetPropertyValue("IP").ToString();
                ftpNative = new FTPNativeSolution(DRCommon.FTPServer, DRCommon.UserId, DRCommon.Password);
                // A relative path is rejected with PCMToolException before any listing, so no file
                // is fetched or deleted. CreateDirectory does nothing if the folder already
                // exists.
                if (Path.IsPathRooted(strSavePath))
                {
                    Directory.CreateDirectory(strSavePath);
                }
                else
                {
                    throw new PCMToolException(strSavePath + " is an invalid path", LogCategory.Error);
                }
                string strDirPath = strSavePath;
                if (!Directory.Exists(strDirPath))
                {
                    Directory.CreateDirectory(strDirPath);
                }
                // The folder is listed again on every command; the cache filled by
                // GetNumberOfRecordings is not used here.
                String[] strFiles = ftpNative.ListDirectory(_drFilesDirInIED, false, ref status);
                if (strFiles == null)
                {
                    throw new PCMToolException("Disturbance Record does not exist", LogCategory.Error);
                }
                foreach (String i in strFiles)
                {
                    if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".dat"))
                    {
                        _theDisturbanceRList.Add(i);
                    }
                    if (i.ToLower().StartsWith("re") && i.ToLower().EndsWith(".cfg"))
                    {
                        _theDisturbanceRList.Add(i);
                    }
                }
                // Filtering only happens for a non-empty id list; otherwise every .dat and .cfg
                // name is processed.
                if (alRecordingIds.Count > 0)
                {
                    _theDisturbanceRList = RemoveUnSelectedFiles(_theDisturbanceRList, alRecordingIds);
                }
                // A snapshot of the final names, used by both branches.
                String[] retFileNameList = new String[_theDisturbanceRList.Count];
                for (int i = 0; i < _theDisturbanceRList.Count; i++)
                {
                    retFileNameList[i] = _theDisturbanceRList[i].ToString();
                }
                if (_theDisturbanceRList.Count != 0)
                {
                    #region "GET"
                    // Downloads one file at a time. A failure on one file does not stop the
                    // others, and only a "File unavailable" error is shown to the user.
                    if (command == _getFileCommand)
                    {
                        for (int i = 0; i < retFileNameList.Length; i++)
                        {
                            // This local path is used only for the existence check; GetFile
                            // receives the folder, not the full path.
                            string strTemp=strSavePath + "\\" + retFileNameList[i];
                            try
                            {
                                if (File.Exists(strTemp))
                                {
                                    // The message is created only when a local file of the same
                                    // name already exists before the download.
                                    PCMToolMessage msgOverWriteFile = new PCMToolMessage("DR file " + retFileNameList[i] + " is overwritten", LogCategory.Inspection);
                                }
                                bool uploaded = ftpNative.GetFile(retFileNameList[i], strDirPath, _drFilesDirInIED);
                                if (!uploaded)
                                {
                                    MessageBox.Show("DR file " + retFileNameList[i] + " is not uploaded as it is corrupted.", "Ref542Plus");
                                }
                            }
                            catch (Exception fileEx)
                            {
                                if (fileEx.Message.Contains("File unavailable"))
                                {
                                    string errMsg = "File " + retFileNameList[i] + " is deleted from relay. So DHT is unable to upload the file.\nPlease click 'OK' for uploading the other files.";
                                    MessageBox.Show(errMsg, "Ref542Plus", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                    #endregion
                    #region "DELETE"
                    if (command == _deleteFileCommand)
                    {
                        // One call deletes the whole list, so both the .dat and .cfg files of each
                        // selected recording are removed.
                        ftpNative.DeleteListedFiles(_drFilesDirInIED, retFileNameList);
                    }
                    #endregion
                }
            }

            catch (Exception ex)
            {
                // Logs the full exception text, including the stack trace, unlike the message-only
                // logging in the listing methods.
                PCMToolMessage pcmMsg = new PCMToolMessage(ex.ToString(), LogCategory.Error);
                if (ex.Message.Contains("Unable to connect"))
                {
                    throw new IedOfflineException("Target IED is offline", SeverityLevel.Error);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Gets the product status of the connectivity package
        /// </summary>
        /// <param name="nso">The navigator object, which has the reference of the object</param>
        /// <returns>The product status of the conn pack</returns>
        private string GetConnPackVersion(IPCMNavigatorStructureObject nso)
        {
            // Reads the ProductStatus value from a fixed HKLM key. If the key is missing,
            // OpenSubKey returns null and the failing GetValue call is caught, so an empty string
            // is returned.
            string connVersion = string.Empty;
            string iedType = String.Empty;
            string productId = nso.Kernel.ProductID;
            try
            {
                RegistryKey loc = Registry.LocalMachine.OpenSubKey("Software\\DRAVEVIO\\Products\\SA Connectivity Packages\\REF542Plus\\3.0");
                connVersion = (string)loc.GetValue("ProductStatus");
            }
            catch (Exception Error)
            {
                // The wrapper exception is created but not thrown, so a registry failure only
                // shows up as the empty return value.
                PCMToolException pcmtoolException = new PCMToolException(Error);
            }

            PCMToolMessage mesg = new PCMToolMessage("REF542PlusObjectTypes; GetConnPackVersion succeeded (" + connVersion + ")", LogCategory.Information);
            return connVersion;

        }

        /// <summary>
        /// Gets the tool Path of the selcted object
        /// </summary>
        /// <param name="nso">The navigator object, which has the reference of the object</param>
        /// <returns>THe location of the conn pack</returns>
        private string GetConnPackLocation(IPCMNavigatorStructureObject nso)
        {
            // Reads the Path value from the same registry key. Any failure is caught and yields an
            // empty string, which DeleteFiles then prefixes to its temp folder name.
            string ConnPackLocation = string.Empty;
            string iedType = String.Empty;
            try
            {
                RegistryKey loc = Registry.LocalMachine.OpenSubKey("Software\\DRAVEVIO\\Products\\SA Connectivity Packages\\REF542Plus\\3.0");
                ConnPackLocation = (string)loc.GetValue("Path");
            }
            catch (Exception Error)
            {
                PCMToolException pcmtoolException = new PCMToolException(Error);
            }

            PCMToolMessage mesg = new PCMToolMessage("REF542PlusObjectTypes-GetConnPackLocation is: " + ConnPackLocation, LogCategory.Information);
            return ConnPackLocation;
        }


        /// <summary>
        /// An event handler on Execution of an manual trigger
        /// </summary>
        public event ExecuteManualTrigHandler OnExecuteManualTrig;

        /// <summary>
        /// An event when the IED is uploaded
        /// </summary>
        public event UploadIEDRecordingHandler onUploadIEDRecording;

        /// <summary>
        /// An event when the Records are deleted.
        /// </summary>
        public event DeleteRecordingHandler onDeleteRecording;

        /// <summary>
        /// Notification event of Clear LED
        /// </summary>
        public event ClearLEDsHandler onClearLEDs;



        /// <summary>
        /// Creats the columns for the data table
        /// </summary>
        /// <param name="dataTable">The data table in whcih the columns have to be created</param>
        private void CreateDataTableColumns(DataTable dataTable)
        {

            // Column order is significant because CreateDataTableRows writes by index; the
            // trailing comments give each column's index. StationNumber, IEDnumber and columns 18
            // to 21 are never written and stay DBNull.
            dataTable.Columns.Add(CreateDataColumn("DRRecordingID", "System.String"));// 0
            dataTable.Columns.Add(CreateDataColumn("StationId", "System.String"));// 1
            dataTable.Columns.Add(CreateDataColumn("StationNumber", "System.Int32"));// 2
            dataTable.Columns.Add(CreateDataColumn("ObjectId", "System.String"));// 3
            dataTable.Columns.Add(CreateDataColumn("ObjectNumber", "System.Int32"));// 4
            dataTable.Columns.Add(CreateDataColumn("RecorderId", "System.String"));// 5
            dataTable.Columns.Add(CreateDataColumn("IEDid", "System.String"));// 6
            dataTable.Columns.Add(CreateDataColumn("IEDnumber", "System.Int32"));// 7
            dataTable.Columns.Add(CreateDataColumn("DistRecInst", "System.String"));// 8
            dataTable.Columns.Add(CreateDataColumn("TrigDateTime", "System.String"));// 9
            dataTable.Columns.Add(CreateDataColumn("RecordingNumber", "System.String"));// 10
            dataTable.Columns.Add(CreateDataColumn("TrigChannel", "System.Int32"));// 11
            dataTable.Columns.Add(CreateDataColumn("LineLength", "System.Int64"));// 12
            dataTable.Columns.Add(CreateDataColumn("PreTrigRecordingTime", "System.String"));// 13
            dataTable.Columns.Add(CreateDataColumn("PostFaultRecordingTime", "System.String"));// 14
            dataTable.Columns.Add(CreateDataColumn("TotalRecordingTime", "System.String"));// 15
            dataTable.Columns.Add(CreateDataColumn("SequenceNumber", "System.Int32"));// 16
            dataTable.Columns.Add(CreateDataColumn("SystemFreq", "System.String"));// 17
            dataTable.Columns.Add(CreateDataColumn("TrigWhileIEDinTestMode", "System.String"));// 18
            dataTable.Columns.Add(CreateDataColumn("PreTrigRecordingTimeSetting", "System.String"));// 19
            dataTable.Columns.Add(CreateDataColumn("PostFaultRecordingTimeSetting", "System.String"));// 20
            dataTable.Columns.Add(CreateDataColumn("RecordingTimeLimitSetting", "System.String"));// 21
            dataTable.Columns.Add(CreateDataColumn("SamplingFrequency", "System.String"));// 22
        }

        /// <summary>
        /// Creates a single data column
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>Returns the data column</returns>
        private DataColumn CreateDataColumn(string columnName, string dataType)
        {
            // Builds a column carrying only its name.
            DataColumn dataColumn = new DataColumn();
            dataColumn.ColumnName = columnName;
            return dataColumn;
        }

        /// <summary>
        /// Creates the data table with the respective columns
        /// </summary>
        /// <param name="dataTable">The data table</param>
        /// <param name="recordNameList">List of the disturbence File names</param>
        /// <param name="folderPath">Fodler path where the files are created</param>
        private void CreateDataTableRows(DataTable dataTable, ArrayList recordNameList, string folderPath)
        {
            String[] dateArray = null;
            String strTrigTime = String.Empty;
            ComtradeData comtradeData = null;
            // Returns at once on an empty list; the caller already skips this case.
            if (recordNameList.Count == 0)
            {
                return;
            }
            DataRow dataRow = null;
            int recNumber = 0;
            for (int i = 0; i < recordNameList.Count; i++)
            {
                // Only .dat names produce rows and .cfg names are skipped. Example: RE1.DAT,
                // RE1.CFG, RE2.DAT give two rows with ObjectNumber 1 and 2.
                if (recordNameList[i].ToString().ToUpper().EndsWith(".DAT"))
                {
                    recNumber++;
                    // The upper-cased stem without extension is what ComtradeData receives
                    // together with the folder path, so the files must already have been
                    // downloaded into that folder.
                    string strReadCompRecordName = recordNameList[i].ToString().ToUpper().Replace(".DAT", "");
                    dataRow = dataTable.NewRow();
                    try
                    {
                        comtradeData = new ComtradeData(folderPath + "\\", strReadCompRecordName, null);
                        dataRow[0] = recordNameList[i].ToString();
                        dataRow[1] = comtradeData.StationName;
                        dataRow[3] = comtradeData.RecordingDeviceID;
                        dataRow[4] = recNumber;
                        dataRow[5] = comtradeData.RecordingDeviceID;
                        dataRow[6] = _iedName;
                        dataRow[8] = comtradeData.RecordingDeviceID;
                        // Date.ToString() formats the date in the current culture. The text before
                        // the first space is taken as the date, and TimeOfDay is appended to it as
                        // hours, minutes and seconds with fractions.
                        dateArray = comtradeData.DateTimeOfTriggerPoint.Date.ToString().Split(' ');
                        if (dateArray != null)
                        {
                            dataRow[9] = dateArray[0] + " " + comtradeData.DateTimeOfTriggerPoint.TimeOfDay.ToString();
                        }
                        Int64 recordingNumber = 0;
                        // Each header getter reports through its return value whether the field
                        // exists. When it does not, the column gets a fallback: empty text for the
                        // recording number, channel, line length, total time and sequence number,
                        // and "0" for the pre-trigger and post-fault times.
                        if (comtradeData.GetHeaderRecordingNumber(ref recordingNumber))
                        {
                            dataRow[10] = recordingNumber.ToString();
                        }
                        else
                        {
                            dataRow[10] = string.Empty;
                        }
                        String sTrigChannel = string.Empty;
                        if (comtradeData.GetHeaderTrigChannel(ref sTrigChannel))
                        {
                            dataRow[11] = sTrigChannel;
                        }
                        else
                        {
                            dataRow[11] = string.Empty;
                        }
                        Int64 iLineLength = 0;
                        if (comtradeData.GetHeaderLineLength(ref iLineLength))
                        {
                            dataRow[12] = iLineLength.ToString();
                        }
                        else
                        {
                            dataRow[12] = "";
                        }
                        Int64 iPreTrigRegordingTime = 0;
                        if (comtradeData.GetHeaderPreTrigRecordingTime(ref iPreTrigRegordingTime))
                        {
                            dataRow[13] = iPreTrigRegordingTime.ToString();
                        }
                        else
                        {
                            dataRow[13] = "0";
                        }
                        Int64 iPostFltRecordingTime = 0;
                        if (comtradeData.GetHeaderPostFaultRecordingTime(ref iPostFltRecordingTime))
                        {
                            dataRow[14] = iPostFltRecordingTime.ToString();
                        }
                        else
                        {
                            dataRow[14] = "0";
                        }
                        Int64 iTotalRecordingTime = 0;
                        if (comtradeData.GetHeaderTotalRecordingTime(ref iTotalRecordingTime))
                        {
                            dataRow[15] = iTotalRecordingTime.ToString();
                        }
                        else
                        {
                            dataRow[15] = string.Empty;
                        }
                        Int32 iTestMode = 0;
                        // iTestMode receives the sequence number and is written to the
                        // SequenceNumber column.
                        if (comtradeData.GetHeaderSequenceNumber(ref iTestMode))
                        {
                            dataRow[16] = iTestMode.ToString();
                        }
                        else
                        {
                            dataRow[16] = string.Empty;
                        }
                        dataRow[17] = comtradeData.SystemFrequency;
                        // Only channel 1's sample rate is read; the end sample number is passed in
                        // as -1 and not used afterwards.
                        Int32 lChannelID = 1;
                        Double fSampleRate = 0;
                        Int64 lEndSampleNo = -1;
                        comtradeData.GetSampleRateInfo(lChannelID, ref fSampleRate, ref lEndSampleNo);
                        dataRow[22] = fSampleRate;

                    }
                    catch
                    {
                        // When parsing fails, a row is still added with the running number and
                        // IED name. Columns written before the failure keep their values, and
                        // DRRecordingID and the device id stay empty if construction itself failed.
                        dataRow[4] = recNumber;
                        dataRow[6] = _iedName;
                    }
                    // Reached on both paths, so every .dat file produces exactly one row.
                    dataTable.Rows.Add(dataRow);

                }
            }
        }
    }
}
