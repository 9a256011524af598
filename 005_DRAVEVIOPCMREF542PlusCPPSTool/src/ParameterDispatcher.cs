using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.REF542Plus.CP.PSTool
{
    /// <summary>
    /// Parameter dispatcher class to establish connectivity
    /// and communication between PCM600 and REF542Plus
    /// </summary>
    public class ParameterDispatcher : IPCMParameterDispatcher
    {
        /// <summary>
        /// Shared by all instances; every user-facing message looked up by key here
        /// (beginsessionFailure, ConfigurationError, IEDMismatch, changeSettingGroup,
        /// settingGroupChanged, SGSelectFailed, dataServerLoadfailure) comes from this embedded
        /// resource set.
        /// </summary>
        private static   ResourceManager _resourceManager = new ResourceManager("DRAVEVIO.PCM.REF542Plus.CP.PSTool.ParameterDispatcherResx", Assembly.GetExecutingAssembly());
        /// <summary>
        /// The single signal that every blocking wait in this class uses; handlers call Set, and
        /// callers must Reset it before starting the job they wait for, or an earlier job's signal
        /// would end the wait at once.
        /// </summary>
        private ManualResetEvent _manualResetEvent;
        private bool _sendFlag;
        private DataStructureObject _dataStructureObject;
        private ParameterXMLParser _xmlParser;
        /// <summary>
        /// Threshold values are kept between write jobs: StartParameterWriteJob overwrites a pair
        /// only when its parameter is in the batch, so ExternalStatusEvent compares against these
        /// defaults (0.1 dead, 0.5 live) or the last values written.
        /// </summary>
        private float _deadBusValue1 = 0.1f;
        private float _liveBusValue1 = 0.5f;
        private float _deadBusValue2 = 0.1f;
        private float _liveBusValue2 = 0.5f;
        private float _deadLineValue1 = 0.1f;
        private float _liveLineValue1 = 0.5f;
        private float _deadLineValue2 = 0.1f;
        private float _liveLineValue2 = 0.5f;
        /// <summary>
        /// Raised only from ExternalJobReadyEvent and ExternalStatusEvent, so subscribers see just
        /// the jobs started through the public read and write methods, not the dispatcher's own
        /// session, password and mode jobs.
        /// </summary>
        public event ParameterJobReadyEventHandler ParameterJobReadyEvent;
        public event ParameterJobStatusEventHandler ParameterJobStatusEvent;
        /// <summary>
        /// Hold the setting-group handlers so SettingGroupVerb_Click can remove exactly the
        /// delegates it added to the public events.
        /// </summary>
        private event ParameterJobReadyEventHandler _internalJobReadyEvent;
        private event ParameterJobStatusEventHandler _internalStatusEvent;
        /// <summary>
        /// Title for the message boxes shown during setting-group selection.
        /// </summary>
        private string _caption = "Settings"; 
        /// <summary>
        /// Created in BeginSession and set to null in EndSession; every job method dereferences it,
        /// so calling one outside a session throws NullReferenceException.
        /// </summary>
        private PCMCommunicationWrapper _communicationWrapper;
        private IPCMNavigatorStructureObject _iedNavigatorStructureObject;
        /// <summary>
        /// Written by the wrapper's callbacks and read by the thread blocked in WaitOne, which is
        /// why both are volatile.
        /// </summary>
        private volatile PCMParameterDescription[] _jobDesc;
        private volatile ParameterJobStatus _jobStatus;
        /// <summary>
        /// Filled in by GetVerbs; the verb click and popup handlers read it later, so GetVerbs must
        /// run before either of them.
        /// </summary>
        private IParameterDataServer _iParameterDataServer;
        private IPCMKernel _kernel;
        private string _connectivityPackagePath; 
        /// <summary>
        /// True while a write started by StartParameterWriteJob is running, which turns on the
        /// error skipping and threshold checks in ExternalStatusEvent; StartParameterReadJob clears
        /// it so reads are forwarded unchanged.
        /// </summary>
        private bool _flag;
         

        /// <summary>
        /// Sets up only local state; no device connection exists until BeginSession.
        /// </summary>
        public ParameterDispatcher()
        {
            // GetCallingAssembly is the assembly whose code called this constructor, so the XML
            // folder is a "Parameters" subfolder next to that assembly, e.g.
            // "...\bin\Parameters\".
            _connectivityPackagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), @"Parameters\");
            // Starts non-signalled so the first WaitOne blocks until a handler calls Set.
            _manualResetEvent = new ManualResetEvent(false);
            _xmlParser = new ParameterXMLParser();

        } 


        /// <summary>
        /// Method establishes the connectity and communication between PCM600 and REF 542 plus 
        /// </summary>
        /// <param name="nso">Navigator structure object</param>
        public void BeginSession(IPCMNavigatorStructureObject nso)
        {
            // Pumps pending window messages before the thread blocks in the waits below.
            Application.DoEvents();
            
            _iedNavigatorStructureObject = nso; 
            // Direct cast: it throws InvalidCastException if the navigator's Dso is not a
            // DataStructureObject.
            _dataStructureObject = (DataStructureObject)_iedNavigatorStructureObject.Dso; 
            _communicationWrapper = new PCMCommunicationWrapper();
            // A fresh wrapper per session; the previous one was released by EndSession.
            _communicationWrapper.BeginSession(nso, "127.0.0.1", "ParameterDispatcher", "xx");
            // Pauses one second after opening the wrapper session before the first job is sent.
            Thread.Sleep(1000);


            // Identification handlers: the ready handler signals for every status except NotOpen,
            // and the status handler signals only on NotOpen, so the wait ends either when the
            // read finishes or as soon as the session reports it is not open.
            _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(IdentificationJobReadyEvent);
            _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(IdentificationStatusEvent);
            // A single read job for the identification parameter; its returned Value is the device
            // model text.
            PCMParameterDescription[] pcmCustomParameterDescription = { new PCMParameterDescription("F") };
             

            // Cleared before the job starts so only this identification read can end the wait
            // below.
            _manualResetEvent.Reset();
            // Retries are raised to 20 with a delay of 1000 just for identification and dropped to
            // 1 and 1 right after, so later jobs fail fast.
            _communicationWrapper.RetryCount = 20;
            _communicationWrapper.RetryDelay = 1000;
            _communicationWrapper.StartParameterReadJob(pcmCustomParameterDescription, ParameterJobControl.ContinueOnError);
            // Blocks for up to 20000 ms; false means neither handler signalled in time.
            bool identified = _manualResetEvent.WaitOne(20000, false);
            _communicationWrapper.RetryCount = 1;
            _communicationWrapper.RetryDelay = 1;



            // The model chosen in the plant structure, compared with what the device reports.
            String modelInNSO = nso.Dso.GetPropertyValue("IEDType").ToString();
            if (identified)
            {
                switch (_jobStatus)
                {
                    case ParameterJobStatus.Ready:
                        // Example: a reported value of " REF542plus ... " is trimmed and
                        // upper-cased, then matches an NSO type "REF542Plus" because the
                        // upper-cased text contains "REF542PLUS".
                        String selectedModel = _jobDesc[0].Value.ToString().Trim();
                        // The session is kept when the reported model contains the NSO model or
                        // the second fixed model string, both compared case-insensitively;
                        // otherwise the session is closed before throwing.
                        if (!selectedModel.ToUpper().Contains(modelInNSO.ToUpper()) && (!selectedModel.ToUpper().Contains("SUE3000")))
                        {
                            _communicationWrapper.EndSession();
                            String beginsessionFailure = _resourceManager.GetString("beginsessionFailure");
                            // The localized text must contain exactly two '[' so that splitting
                            // yields three pieces; the reported and selected model names are then
                            // inserted in brackets after the first and second piece, and any other
                            // shape falls back to the fixed English message.
                            String[] errorMessage = beginsessionFailure.Split(new Char[] { '[' });
                            if (errorMessage.Length == 3)
                            {
                                beginsessionFailure = errorMessage[0] + "[" + selectedModel + "]" + errorMessage[1] + "[" + modelInNSO + "]" + errorMessage[2];
                                throw new PCMToolException(beginsessionFailure);
                            }
                            else
                                throw new PCMToolException("IED mismatch! \n\nTarget IED [" + selectedModel + "] does not match with the IED[" + modelInNSO + "] selected from the Plant Structure tree.");
                        }
                        break;
                    default:
                        // Reached for statuses other than Ready; CheckSessionStatus either returns
                        // true or throws a PCMToolException carrying the decoded device error
                        // text.
                        if (!CheckSessionStatus("V154"))
                        {
                            throw new PCMToolException("Session Error");
                        }
                        break;
                }


            }
            else
            {
                // A timed-out identification closes the wrapper session before throwing, so no
                // half-open session is left behind.
                _communicationWrapper.EndSession();
                string configurationError = _resourceManager.GetString("ConfigurationError");
                throw new PCMToolException(configurationError);
            }





            // Exact, case-sensitive comparison: only an IED type equal to this string skips the
            // password unlock.
            if (modelInNSO != "REF542Plus")
            {
                // First tries the password saved in the user's property table without prompting;
                // an empty result falls back to "001".
                String password = GetIEDPassword(_iedNavigatorStructureObject, false);
                if (password.Equals(""))
                {
                    password = "001";
                }

                // Password handlers: the ready handler records the status and signals for any
                // outcome, and progress events are ignored.
                _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(OpenPasswordJobReadyEvent);
                _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(OpenPasswordStatusEvent);
                pcmCustomParameterDescription = new PCMParameterDescription[1];
                bool isPasswordCorrect = true;
                // Loops until a password write completes with Ready; each failed attempt prompts
                // the user for a new password and tries again.
                while (isPasswordCorrect)
                {
                    // Depends on the IED type: "V160" for types starting with "REF", otherwise an
                    // error box is shown and an empty name is returned.
                    string passwordParameter = GetPasswordParameter();
                    pcmCustomParameterDescription[0] = new PCMParameterDescription(passwordParameter, password);
                    _manualResetEvent.Reset();
                    _communicationWrapper.StartParameterWriteJob(pcmCustomParameterDescription, ParameterJobControl.ContinueOnError);
                    // Each attempt waits up to 10000 ms; a timeout ends the session and throws the
                    // configuration error instead of prompting again.
                    identified = _manualResetEvent.WaitOne(10000, false);
                    if (identified)
                    {
                        switch (_jobStatus)
                        {
                            case ParameterJobStatus.Ready:
                                isPasswordCorrect = false;
                                break;
                            default:
                                // Asks the user, since the stored or default password was refused;
                                // Cancel comes back as an empty string.
                                password = GetIEDPassword(_iedNavigatorStructureObject, true);
                                if (password.Equals(""))
                                {
                                    _communicationWrapper.EndSession();
                                    // A distinct exception type, so SettingGroupVerb_Click can
                                    // return quietly when the user cancels instead of showing an
                                    // error.
                                    throw new BeginSessionCancelledException();
                                }
                                break;
                        }
                    }
                    else
                    {
                        _communicationWrapper.EndSession();
                        String configurationError = _resourceManager.GetString("ConfigurationError");
                        throw new PCMToolException(configurationError);
                    }
                }
            }
        }
        
        /// <summary>
        /// Method disconnects the connectivity and communication between PCM600 and REF 542 plus
        /// </summary>
        public void EndSession()
        {
            // Writes the fixed value "001" to "V151" before disconnecting, the same name
            // GetStoreParameter returns for REF types.
            PCMParameterDescription[] pcmCustomParameterDescription = { new PCMParameterDescription("V151", "001") };

            _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(ClosePasswordJobReadyEvent);
            _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(ClosePasswordStatusEvent);
            _manualResetEvent.Reset();
            _communicationWrapper.StartParameterWriteJob(pcmCustomParameterDescription, ParameterJobControl.ContinueOnError);
            // Waits at most 5000 ms and ignores the result; the session is closed even if the
            // write never completes.
            _manualResetEvent.WaitOne(5000, false);
            _communicationWrapper.EndSession();

            // After this a new BeginSession is required before any other job method can be called.
            _communicationWrapper = null;



        }

        /// <summary>
        /// Method to write the set of parameters 
        /// </summary>
        /// <param name="description">Parameter collection</param>
        /// <param name="jobControl">CountinueOnError or AbortOnError</param>
        public void StartParameterWriteJob(PCMParameterDescription[] description, ParameterJobControl jobControl)
        {
            string parameter = string.Empty;
            List<string> oneAndTwoCycleSettings = new List<string>();
            // Parameter prefixes listed here skip the IDMT operational-mode check below.
            oneAndTwoCycleSettings.Add("271"); oneAndTwoCycleSettings.Add("272"); oneAndTwoCycleSettings.Add("273"); oneAndTwoCycleSettings.Add("274"); oneAndTwoCycleSettings.Add("275"); oneAndTwoCycleSettings.Add("276"); oneAndTwoCycleSettings.Add("277"); oneAndTwoCycleSettings.Add("278"); oneAndTwoCycleSettings.Add("281"); oneAndTwoCycleSettings.Add("282"); oneAndTwoCycleSettings.Add("283"); oneAndTwoCycleSettings.Add("284"); oneAndTwoCycleSettings.Add("285"); oneAndTwoCycleSettings.Add("286"); oneAndTwoCycleSettings.Add("287"); oneAndTwoCycleSettings.Add("288");
            // Pumps pending window messages before the session check and mode change block this
            // thread.
            Application.DoEvents();
            // The session check, the IDMT mode read and the mode change are the dispatcher's own jobs.
            _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(StoreJobReadyEvent);
            _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(StoreStatusEvent);
            // Throws rather than returning false when the device reports anything other than code
            // "0", so the write is never started in that case.
            if (CheckSessionStatus("V156"))
            {
                _flag = true;
                
                // Set to true here; nothing shown in this class reads it.
                _sendFlag = true;
               
                for (int i = 0; i < description.Length; i++)
                {
                    // Example: "085S046".Split('S')[0] gives "085". A name without 'S' leaves
                    // parameter holding the prefix taken from an earlier element.
                    if (description[i].Name.Contains("S"))
                    {
                        parameter  = description[i].Name.Split('S')[0].ToString();
                    }
                    // Only names containing S045, S046 or S047 (case-insensitive) are checked, and
                    // only when their prefix is not in the list above.
                    if (description[i].Name.ToUpper().Contains("S045") || description[i].Name.ToUpper().Contains("S046") ||description[i].Name.ToUpper().Contains("S047"))
                    {
                        if (!oneAndTwoCycleSettings.Contains(parameter))
                        {
                            // Builds the mode parameter for the same prefix, e.g. "085S046" gives
                            // "085S042".
                            string settingSGValue = description[i].Name.Split('S')[0] + "S042";
                            PCMParameterDescription[] pcmCustomParameterDescription = { new PCMParameterDescription(settingSGValue) };
                            _communicationWrapper.StartParameterReadJob(pcmCustomParameterDescription, ParameterJobControl.ContinueOnError);
                            // No wait on the event here: the code pauses one second and then
                            // inspects Value on the same description object it passed in.
                            System.Threading.Thread.Sleep(1000);
                            // A null Value passes; any numeric value other than 8 aborts the whole
                            // write with the error below before anything is sent.
                            if (pcmCustomParameterDescription[0].Value != null && Convert.ToInt32(pcmCustomParameterDescription[0].Value) != 8)
                            {
                                string error = "Error:\n Operational mode is not 'IDMT IEEE Custom'. Hence IDMT parameter can not be written.";
                                throw new PCMToolException(error);
                            }
                        }
                    }
                }
                // Records the threshold values found in the batch and tags the live and dead
                // entries through StatusText; ExternalStatusEvent later finds the live entries by
                // these tags.
                for (int j = 0; j < description.Length; j++)
                {
                    switch (description[j].Name.ToUpper())
                    {

                        // Names are upper-cased before matching, so "085s007" also matches.
                        // float.Parse uses the current culture, so the decimal separator must suit
                        // it.
                        case "085S007":
                            _deadLineValue1 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "DeadLineSet1";
                            break;
                        case "085S008":
                            _liveLineValue1 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "LiveLineSet1";
                            break;
                        case "085S009":
                            _deadBusValue1 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "DeadBusSet1";
                            break;
                        case "085S010":
                            _liveBusValue1 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "LiveBusSet1";
                            break;
                        case "085S027":
                            _deadLineValue2 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "DeadLineSet2";
                            break;
                        case "085S028":
                            _liveLineValue2 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "LiveLineSet2";
                            break;
                        case "085S029":
                            _deadBusValue2 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "DeadBusSet2";
                            break;
                        case "085S030":
                            _liveBusValue2 = float.Parse(description[j].Value.ToString());
                            description[j].StatusText = "LiveBusSet2";
                            break;
                    }
                }
                // Runs under the Store handlers installed above and must report Ready within 20000
                // ms; otherwise the method returns without starting the caller's write and neither
                // public event is raised.
                if (WriteModeChangeParameter())
                {
                    // Switched to the external handlers only now, so the session check and mode
                    // change above did not reach the public events.
                    _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(ExternalJobReadyEvent);
                    _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(ExternalStatusEvent);

                    _manualResetEvent.Reset();
                    // Returns at once; completion and per-parameter progress reach the caller only
                    // through ParameterJobReadyEvent and ParameterJobStatusEvent.
                    _communicationWrapper.StartParameterWriteJob(description, jobControl);

                }

            }
        }

        /// <summary>
        /// rechecking the mode of the IED to write the setting
        /// </summary>
        /// <returns></returns>
        private bool GetModeToWriteControlSettings()
        {
            // Reads "V7" without waiting on the event and returns true only when Value's string
            // form is exactly "1"; any other value throws, and a null Value throws
            // NullReferenceException.
            _manualResetEvent.Reset();
            PCMParameterDescription[] pcmParameterDescription = { new PCMParameterDescription("V7", "000") };

            _communicationWrapper.StartParameterReadJob(pcmParameterDescription, ParameterJobControl.ContinueOnError);
            if (pcmParameterDescription[0].Value.ToString() == "1")
            {
                return true;
            }
            else
            {
                string error = "During operational mode ,Value can not be set.";
                throw new PCMToolException(error);
            }
        }

        /// <summary>
        /// Checks the session status(Config mode or not)
        /// </summary>
        /// <param name="id">Parameter that determines the session status</param>
        /// <returns>Boolean value depending on the session status</returns>
        private Boolean CheckSessionStatus(string id)
        {
            // Reads the given status parameter with whatever handlers are installed, so the result
            // is taken from the description object after a fixed pause rather than from a
            // callback.
            PCMParameterDescription[] pcmParameterDescription = { new PCMParameterDescription(id) };
            string errorValue2 = string.Empty;
            _communicationWrapper.StartParameterReadJob(pcmParameterDescription, ParameterJobControl.ContinueOnError);
            // Waits a fixed second before looking at the result.
            Thread.Sleep(1000);
            // An empty or null value counts as a communication failure and throws; no false return
            // exists on any path.
            if ((pcmParameterDescription[0].Value != null) && (pcmParameterDescription[0].Value.ToString() != ""))
            {
                string errorValue = GetErrorMessageFor(pcmParameterDescription[0].Value.ToString());
                // Only code "0" maps to this text, e.g. a value of " 0 " is trimmed to "0" and
                // returns true, while "31" throws with the SET-mode busy message.
                if (errorValue == "Session Command OK")
                {
                    return true;
                }
                else
                {
                    errorValue2 = "\n Error :\n " + errorValue + ".";
                    throw new PCMToolException(errorValue2);
                }
            }
            else
            {
                errorValue2 = "Unable to read the parameter. Please check the communication settings.";
                throw new PCMToolException(errorValue2);
            }
        }

        /// <summary>
        ///  get the error message
        /// </summary>
        /// <param name="errorValue">Error Value</param>
        /// <returns>Error String</returns>
        private string GetErrorMessageFor(string errorValue)
        {
            string errorString = string.Empty;
            // Whitespace is trimmed before matching, so " 30" maps to "Session not open".
            errorValue = errorValue.Trim();
            switch (errorValue)
            {
                case "0":
                    errorString = "Session Command OK";
                    break;
                case "1":
                    errorString = "Configuration Storing";
                    break;
                case "10":
                    errorString = "Device out of memory";
                    break;
                case "11":
                    errorString = "File read overflow";
                    break;
                case "12":
                    errorString = "File write overflow";
                    break;
                case "13":
                    errorString = "Invalid open mode (read/write)";
                    break;
                case "14":
                    errorString = "File not exist";
                    break;
                case "15":
                    errorString = "Invalid file name";
                    break;
                case "16":
                    errorString = "Invalid file";
                    break;
                case "17":
                    errorString = "File transfer timeout";
                    break;
                case "18":
                    errorString = "File transfer abort";
                    break;
                case "30":
                    errorString = "Session not open";
                    break;
                case "31":
                    errorString = "Session is busy. Device is in SET mode by PC.CONF.";
                    break;
                case "32":
                    errorString = "Session is busy. Device in Local mode from HMI";
                    break;
                case "33":
                    errorString = "Session is busy. Device is in SET mode by COM board client";
                    break;
                case "34":
                    errorString = "Session is busy. Device is in SET mode by WEB user";
                    break;
                case "35":
                    errorString = "Session is busy. Device is in SET mode by Modbus TCP client";
                    break;
                case "36":
                    errorString = "Session is busy. Device is in SET mode by FUPLA Parameter Set Selector";
                    break;
                case "37":
                    errorString = "Session is busy. Device is in SET mode by internal application";
                    break;
                case "38":
                    errorString = "Session is busy. Another client is uploading configuration";
                    break;
                case "50":
                    errorString = "Session disabled. Device is storing configuration";
                    break;
                case "51":
                    errorString = "Session disabled. Device is in alarm condition";
                    break;
                case "52":
                    errorString = "Session disabled. Autoreclose is engaged";
                    break;
                case "53":
                    errorString = "Wrong configuration";
                    break;
                case "54":
                    errorString = "Configuration store error";
                    break;
                // Code "100" and every unlisted code, such as "99", give the same "Unknown error"
                // text.
                case "100":
                    errorString = "Unknown error";
                    break;
                default:
                    errorString = "Unknown error";
                    break;
            }
            return errorString;
        }

        /// <summary>
        /// writes the mode to write the setting
        /// </summary>
        /// <returns></returns>
        private bool WriteModeChangeParameter()
        {
            // Needed because the session check and IDMT reads earlier in StartParameterWriteJob
            // complete through the same Store handler, which may already have signalled the event.
            _manualResetEvent.Reset();
            PCMParameterDescription[] pcmParameterDescription = { new PCMParameterDescription("S198", "000") };

            _communicationWrapper.StartParameterWriteJob(pcmParameterDescription, ParameterJobControl.ContinueOnError);
            // Waits up to 20000 ms for StoreJobReadyEvent to record the status.
            bool identified = _manualResetEvent.WaitOne(20000, false);
            if (identified)
            {
                // True only for a Ready status; a timeout or any other status returns false, which
                // makes the caller skip its write.
                if (_jobStatus == ParameterJobStatus.Ready)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }

        }



        /// <summary>
        /// Method to read the set of parameters 
        /// </summary>
        /// <param name="description">Parameter collection</param>
        /// <param name="jobControl">CountinueOnError or AbortOnError</param>
        public void StartParameterReadJob(PCMParameterDescription[] description, ParameterJobControl jobControl)
        {
            Application.DoEvents();

            // Clearing the flag makes ExternalStatusEvent forward every status of this read
            // unchanged, without skipping or threshold checks.
            _flag = false;
            _communicationWrapper.PCMParameterJobReadyEventHandler = new PCMParameterJobReadyEvent(ExternalJobReadyEvent);
            _communicationWrapper.PCMParameterJobStatusEventHandler = new PCMParameterJobStatusEvent(ExternalStatusEvent);
            // Does not wait; results arrive through ParameterJobReadyEvent.
            _communicationWrapper.StartParameterReadJob(description, jobControl);
        }

        /// <summary>
        /// Method to stop an ongoing write operation 
        /// </summary>
        public void StopParameterJob()
        {
            // Passed straight to the wrapper, so it needs an open session.
            _communicationWrapper.StopParameterJob();
        }



        /// <summary>
        ///Method to skip an error in an Ongoing write operation
        /// </summary>
        public void SkipParameterJob()
        {
            // Also used internally by ExternalStatusEvent to move past a rejected or failed
            // parameter.
            _communicationWrapper.SkipParameterJob();
        }

        /// <summary>
        /// Method to retry a write operation 
        /// </summary>
        public void RetryParameterJob()
        {
            _communicationWrapper.RetryParameterJob();
        }

        /// <summary>
        /// Method to gets the password parameter
        /// </summary>
        /// <returns>Password parameter</returns>
        private string GetPasswordParameter()
        {
            // Only IED types beginning with "REF" have a password parameter; any other type shows
            // the mismatch box and returns an empty name.
            string modeName = _iedNavigatorStructureObject.Dso.GetPropertyValue("IEDType").ToString();
            if (modeName.StartsWith("REF"))
            {
                return "V160";
            }

            string IEDMismatch = _resourceManager.GetString("IEDMismatch");
            MessageBox.Show(IEDMismatch, "Parameter Dispatcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return "";
        }

        /// <summary>
        /// Method to gets the store parameter
        /// </summary>
        /// <returns>Store parameter</returns>
        private string GetStoreParameter()
        {
            // Same type test as GetPasswordParameter, returning "V151" for types starting with
            // "REF".
            string modeName = _iedNavigatorStructureObject.Dso.GetPropertyValue("IEDType").ToString();
            if (modeName.StartsWith("REF"))
            {
                return "V151";
            }

            string IEDMismatch = _resourceManager.GetString("IEDMismatch");
            MessageBox.Show(IEDMismatch, "Parameter Dispatcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return "";
        }



        /// <summary>
        /// Internal Event Generate while Identifying the IED
        /// </summary>
        /// <param name="status">Parameter Job Status</param>
        /// <param name="description">Parameter collection</param>
        private void IdentificationJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Any status but NotOpen finishes the wait; NotOpen is only recorded here, because
            // IdentificationStatusEvent is the handler that signals for it.
            if (status != ParameterJobStatus.NotOpen)
            {
                _jobStatus = status;
                _jobDesc = description;
                _manualResetEvent.Set();
            }
            else
            {
                // Records NotOpen without signalling or touching _jobDesc.
                _jobStatus = status;
            }
        }

        /// <summary>
        /// Event Generate while Identifying the IED
        /// </summary>
        /// <param name="status">Parameter Job Status</param>
        /// <param name="description">Parameter collection</param>
        /// <param name="count">Parameter Count</param>
        /// <param name="totalCount">Total Parameter selected for reading</param>
        private void IdentificationStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
            // Signals only on NotOpen, so a session that never opens ends the identification wait
            // before the 20000 ms timeout.
            if (status == ParameterJobStatus.NotOpen)
            {
                _jobStatus = status;
                _jobDesc = description;
                _manualResetEvent.Set();
            }

            else
            {
                _jobStatus = status;
            }
        }

        private void OpenPasswordJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Signals for any outcome; BeginSession inspects _jobStatus to decide whether to
            // prompt for another password.
            _jobStatus = status;
            _jobDesc = description;
            _manualResetEvent.Set();
        }
        private void OpenPasswordStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
        }


        private void ClosePasswordJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Only ends EndSession's wait; the status of the lock write is not recorded.
            _manualResetEvent.Set();
        }
        private void ClosePasswordStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
        }



        /// <summary>
        /// Event to indicate the job completion to external subscribers
        /// </summary>
        /// <param name="status">Parameter Job Status</param>
        /// <param name="description">Parameter collection</param>
        void ExternalJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Invoked without a null check, so a subscriber must be attached to
            // ParameterJobReadyEvent before any caller job completes.
            ParameterJobReadyEvent(status, description);
        }

        /// <summary>
        /// Event to inform the progress of job to external subscribers
        /// </summary>
        /// <param name="status">Parameter Job Status</param>
        /// <param name="description">Parameter collection</param>
        /// <param name="count">Parameter Count</param>
        /// <param name="totalCount">Total Parameter selected for reading</param>
        void ExternalStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
            try
            {
                // During a dispatcher write, an Error status is never forwarded to subscribers:
                // the failing parameter is always skipped and the job goes on.
                if ((status == ParameterJobStatus.Error) && (_flag == true))
                {

                    // Names are compared case-insensitively; only these two parameters get a
                    // visible message before the skip.
                    if (description[count].Name.ToString().Equals("292S042", StringComparison.InvariantCultureIgnoreCase) || description[count].Name.ToString().Equals("293S042", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The box appears only when the written value is "2" and the Status text
                        // is "Failed"; all other combinations are skipped silently.
                        if ((description[count].Value.ToString().Equals("2", StringComparison.InvariantCultureIgnoreCase)) && (description[count].Status.ToString().Equals("Failed", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            MessageBox.Show("Failed to Write Parameter", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this._communicationWrapper.SkipParameterJob();

                        }
                        else
                        {
                            this._communicationWrapper.SkipParameterJob();
                        }

                    }
                    else
                    {
                        this._communicationWrapper.SkipParameterJob();
                    }



                }
                else if ((description[count].StatusText == "LiveLineSet1") && (_flag == true))
                {
                    // The live value must be strictly greater: dead 0.1 with live 0.5 is
                    // forwarded, while dead 0.3 with live 0.3 is refused and skipped.
                    if ((_liveLineValue1 > _deadLineValue1))
                    {
                        ParameterJobStatusEvent(status, description, count, totalCount);
                    }
                    else
                    {
                        // On refusal the parameter is marked Error, the job skips it, and
                        // subscribers get no status event for it.
                        MessageBox.Show("U Dead Line Set1 parameter value is greater than U Live Line Set1 parameter value.U Live Line Set1 parameter can not be possible to write.", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        description[count].Status = ParameterJobStatus.Error;
                        status = ParameterJobStatus.Error;
                        this._communicationWrapper.SkipParameterJob();
                    }
                   
                }
                else if ((description[count].StatusText == "LiveBusSet1") && (_flag == true))
                {
                    if ((_liveBusValue1 > _deadBusValue1))
                    {
                        ParameterJobStatusEvent(status, description, count, totalCount);
                    }
                    else
                    {
                        MessageBox.Show("U Dead Bus Set1 parameter value is greater than U Live Bus Set1 parameter value.U Live Bus Set1 parameter can not be possible to write.", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Same rule for set 1 bus values: a live value not above the dead value is
                        // marked Error and skipped.
                        description[count].Status = ParameterJobStatus.Error;
                        this._communicationWrapper.SkipParameterJob();
                    }
                }
                else if ((description[count].StatusText == "LiveLineSet2") && (_flag == true))
                {
                    if ((_liveLineValue2 > _deadLineValue2))
                    {
                        ParameterJobStatusEvent(status, description, count, totalCount);
                    }
                    else
                    {
                        MessageBox.Show("U Dead Line Set2 parameter value is greater than U Live Line Set2 parameter value.U Live Line Set2 parameter can not be possible to write.", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        description[count].Status = ParameterJobStatus.Error;
                        this._communicationWrapper.SkipParameterJob();
                    }
                }
                else if ((description[count].StatusText == "LiveBusSet2") && (_flag == true))
                {
                    if ((_liveBusValue2 > _deadBusValue2))
                    {
                        ParameterJobStatusEvent(status, description, count, totalCount);
                    }
                    else
                    {
                        MessageBox.Show("U Dead Bus Set2 parameter value is greater than U Live Bus Set2 parameter value.U Live Bus Set2 parameter can not be possible to write.", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // For set 2 bus values a refused parameter is marked Aborted rather than
                        // Error before being skipped.
                        description[count].Status = ParameterJobStatus.Aborted;
                        this._communicationWrapper.SkipParameterJob();
                    }
                }
                else
                {
                    // Statuses for untagged parameters, and every status during reads, are
                    // forwarded unchanged.
                    ParameterJobStatusEvent(status, description, count, totalCount);
                }
            }
            catch (Exception ex)
            {

                // Any exception from validation, skipping or a subscriber is shown in a message
                // box and not rethrown, so the wrapper's callback does not fail.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// gets the IED password
        /// </summary>
        /// <param name="nso">selected IED</param>
        /// <param name="askPasswordFromUser">if true, prompt a dialog to enter password, otherwise get it from PCM600 last value</param>
        /// <returns>Return the password</returns>
        private string GetIEDPassword(IPCMNavigatorStructureObject nso, bool askPasswordFromUser)
        {
            // Gets the user management tool from the kernel; the property table name depends on
            // the current user.
            IPCMUserManagement IEDNsoUserManagement = (IPCMUserManagement)nso.Kernel.GetToolDescriptorInstance("UMS");
            // Example: user "user1" gives table "PD - user1 - Common Settings", so each user keeps
            // a separate saved password.
            string tableName = "PD - " + IEDNsoUserManagement.GetUserName() + " - Common Settings";

            string password = "";
            //Try to get property from last value in PCM
            try
            {
                // Any exception while reading leaves the password empty, which BeginSession turns
                // into the default "001".
                password = nso.Dso.GetPropertyValue("IED Password", tableName).ToString();
            }
            catch
            {
                //do nothing
            }

            // When prompting, a confirmed password replaces the saved one and is stored for the
            // next session.
            if (askPasswordFromUser)
            {
                PasswordDialog passwordDialog = new PasswordDialog();
                DialogResult result = passwordDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    password = passwordDialog.GetPassword();

                    // Creates the table and the string property on first use so SetPropertyValue
                    // has a target.
                    if (!nso.Dso.HasPropertyTable(tableName))
                    {
                        nso.Dso.CreatePropertyTable(tableName);
                    }

                    if (!nso.Dso.HasProperty("IED Password", tableName))
                    {
                        nso.Dso.CreatePropertySpec(new PropertySpec("IED Password", "System.String"), tableName);
                    }

                    nso.Dso.SetPropertyValue("IED Password", tableName, password);
                }
                // Cancel yields an empty string, which BeginSession treats as the user abandoning
                // the session; any other dialog result keeps the saved value.
                if (result == DialogResult.Cancel)
                {
                    password = "";
                }
            }

            return password;
        }

  



        /// <summary>
        /// Method to get the verbs in the device navigator
        /// </summary>
        /// <param name="nso">Selected parent Navigator structure object</param>
        /// <returns>Collection of verbs</returns>
        public PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso)
        {
            // Stores the kernel and data server in fields for the verb click and popup handlers,
            // which run later.
            _kernel = nso.Kernel;
            IPCMTool tool = _kernel.GetServiceTool("ParameterDataServer");
            if (tool != null)
            {
                _iParameterDataServer = (IParameterDataServer)tool;
            }

            // A missing data server throws; once that check passes, tool is known to be non-null.
            if (tool == null)
            {
                string dataServerLoadfailure = _resourceManager.GetString("dataServerLoadfailure");
                throw new Exception(dataServerLoadfailure);
            }

            string selectionAttributeName = GetSGSelectionAttributeName(nso);
            // No setting-group parameter for this function means no verbs: null is returned
            // instead of an empty collection.
            if (selectionAttributeName.Equals(""))
            {
                return null;
            }

            PCMVerbCollection collection = new PCMVerbCollection();
            PCMVerb selectSettingGroupVerb;
            PCMVerb settingsGroupverb;



            //create root verb
            selectSettingGroupVerb = new PCMVerb("Select setting group");
            // One root verb; its children are the group choices of the selection parameter.
            collection.Add(selectSettingGroupVerb);


            // The parameter's ValueChoice list supplies both the child verb names and, on click,
            // the numeric value to write.
            IParameter selectSettingGroupParameter = _iParameterDataServer.GetParameter(nso, selectionAttributeName);

            //add setting groups as children of the root verb
            foreach (ListElement element in selectSettingGroupParameter.TypeData.ValueChoice)
            {
                // Child verbs carry only the choice name; SettingGroupVerb_Click maps that name
                // back to its value.
                settingsGroupverb = new PCMVerb(element.Name);
                settingsGroupverb.Click += new PCMVerbEventHandler(SettingGroupVerb_Click);
                selectSettingGroupVerb.PCMVerbs.Add(settingsGroupverb);
            }

            // The popup handler refreshes the check marks each time the menu opens.
            selectSettingGroupVerb.Popup += new PCMVerbEventHandler(RootVerb_Popup);
            return collection;
        }



        /// <summary>
        /// Method to get the setting group selection attribute name
        /// </summary>
        /// <param name="nso">Navigator structure object</param>
        /// <returns>Selection parameter</returns>
        private string GetSGSelectionAttributeName(IPCMNavigatorStructureObject nso)
        {
            String ifdentifyFunction = "";
            try
            {
                if (nso.Dso.HasProperty("FunctionID") && nso.Dso.HasProperty("FunctionRevision"))
                {
                    // Example: FunctionID "A" and FunctionRevision "3" give the key "A_3".
                    ifdentifyFunction = nso.Dso.GetPropertyValue("FunctionID").ToString() + "_" + nso.Dso.GetPropertyValue("FunctionRevision").ToString();
                }
                else
                {
                    // Missing either property returns an empty name, which makes GetVerbs return
                    // null.
                    return "";    
                }
            }
            catch { }
            // Points the parser at the connectivity package folder on every call before looking up
            // the key; an exception while reading the properties leaves the key empty and still
            // reaches this lookup.
            _xmlParser.SetXMLPath(_connectivityPackagePath);
            return _xmlParser.GetSettingGroupParameter(ifdentifyFunction);
        }

        /// <summary>
        /// Method to get the parent navigator
        /// </summary>
        /// <param name="selectedNso">Selected navigator structure object</param>
        /// <returns>Parent navigator structure object</returns>
        private IPCMNavigatorStructureObject GetParentIEDNso(IPCMNavigatorStructureObject selectedNso)
        {
            IPCMNavigatorStructureObject nso = selectedNso;
            try
            {
                // Walks up the tree until an IED or Relay node; a node that is already one is
                // returned as it is.
                while (((nso.Dso.DataStructureObjectType != DataStructureObjectType.IED) && (nso.Dso.DataStructureObjectType != DataStructureObjectType.Relay)))
                {
                    nso = nso.GetParent();
                    // Reaching a null parent or a Station node gives null; a null result makes
                    // BeginSession throw, which the click handler shows in a message box.
                    if (nso == null || nso.Dso.DataStructureObjectType == DataStructureObjectType.Station)
                    {
                        nso = null;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                nso = null;
            }
            return nso;
        }

        /// <summary>
        /// Method to get the current language of PCM
        /// </summary>
        /// <returns>Language</returns>
        private string GetCurrentLanguage()
        {
            // Two-letter code of the current thread culture, e.g. "en".
            return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Method to handle the verb click event
        /// </summary>
        /// <param name="selectedSg">Selected setting group</param>
        /// <param name="e">Verb event related information</param>
        private void SettingGroupVerb_Click(object selectedSg, PCMVerbEventArgs e)
        {
            //return if already selected
            if (((PCMVerb)selectedSg).Checked)
            {
                return;
            }

            // Resolved again from the clicked node rather than cached, because the click can come
            // from a different navigator node than GetVerbs saw.
            string selectionAttributeName = GetSGSelectionAttributeName(e.Nso);

            string changeSettingGroup = _resourceManager.GetString("changeSettingGroup");
            // Nothing is sent to the device unless the user confirms with Yes.
            DialogResult result = MessageBox.Show(changeSettingGroup, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                IParameter selectSettingGroupParameter = _iParameterDataServer.GetParameter(e.Nso, selectionAttributeName);

                Object selectedSgValue = null;
                // Finds the numeric value whose name equals the clicked verb's text; with no
                // match, selectedSgValue stays null and null is written.
                foreach (ListElement element in selectSettingGroupParameter.TypeData.ValueChoice)
                {
                    string name = element.Name;
                    if (name.Equals(((PCMVerb)selectedSg).Text))
                    {
                        int sgValue = Convert.ToInt16(element.Value);
                        selectedSgValue = sgValue;
                    }
                }

                // One-element write job that sets the selection parameter to the chosen group.
                PCMParameterDescription[] pcmCustomParameterDescription = { new PCMParameterDescription(selectionAttributeName, selectedSgValue) };

                try
                {
                    //begin session
                    this.BeginSession(GetParentIEDNso(e.Nso));
                }
                catch (BeginSessionCancelledException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this._caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // These handlers are attached to the public events, so the ready event raised by
                // ExternalJobReadyEvent for this write reaches SettingGroupJobReadyEvent and
                // signals.
                _internalJobReadyEvent = new ParameterJobReadyEventHandler(SettingGroupJobReadyEvent);
                _internalStatusEvent = new ParameterJobStatusEventHandler(SettingGroupStatusEvent);

                ParameterJobReadyEvent += _internalJobReadyEvent;
                ParameterJobStatusEvent += _internalStatusEvent;

                bool identified = false;
                try
                {
                    // StartParameterWriteJob resets the event again before its final write, so a
                    // true result comes from the setting-group write's ready event; if the mode
                    // change was refused, the event stays set from that job and the non-Ready
                    // status leads to the failure message.
                    _manualResetEvent.Reset();
                    this.StartParameterWriteJob(pcmCustomParameterDescription, ParameterJobControl.ContinueOnError);

                    // Up to 10000 ms; StartParameterWriteJob itself can block longer for the
                    // session check and mode change before this wait starts.
                    identified = _manualResetEvent.WaitOne(10000, false);
                }
                finally
                {
                    // Runs even when the write throws, so the handlers are always removed and the
                    // device session closed.
                    ParameterJobReadyEvent -= _internalJobReadyEvent;
                    ParameterJobStatusEvent -= _internalStatusEvent;

                    //end session
                    this.EndSession();
                }

                // A timeout and a non-Ready status both show the same failure message.
                if (identified)
                {
                    switch (_jobStatus)
                    {
                        case ParameterJobStatus.Ready:
                            string parentIedName = GetParentIEDNso(e.Nso).Caption;
                            string settingGroupChanged = _resourceManager.GetString("settingGroupChanged") + "[" + parentIedName + "].";
                            MessageBox.Show(settingGroupChanged, this._caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The local parameter value is updated only after the device reports
                            // Ready, so the popup check mark follows the device.
                            selectSettingGroupParameter.SetValue(selectedSgValue);
                            break;
                        default:
                            string SGSelectFailed = _resourceManager.GetString("SGSelectFailed");
                            MessageBox.Show(SGSelectFailed, this._caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else
                {
                    string SGSelectFailed = _resourceManager.GetString("SGSelectFailed");
                    MessageBox.Show(SGSelectFailed, this._caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Event handler to handle the root verb pop up
        /// </summary>
        /// <param name="sender">Verb object</param>
        /// <param name="e">Verb event argument</param>
        private void RootVerb_Popup(Object sender, PCMVerbEventArgs e)
        {
            // Reads the stored group value and checks the child verb whose choice value matches,
            // unchecking all others.
            string selectionAttributeName = GetSGSelectionAttributeName(e.Nso);
            IParameter selectSettingGroupParameter = _iParameterDataServer.GetParameter(e.Nso, selectionAttributeName);
            Object value = selectSettingGroupParameter.GetValue();
            string textValue = null;
            foreach (ListElement element in selectSettingGroupParameter.TypeData.ValueChoice)
            {
                // Example: stored value 2 with choices ("SG1",1) and ("SG2",2) sets textValue to
                // "SG2"; with no match textValue stays null and every verb ends unchecked.
                if (element.Value == int.Parse(value.ToString()))
                {
                    textValue = element.Name;
                }
            }
            foreach (PCMVerb verb in ((PCMVerb)sender).PCMVerbs)
            {
                if (verb.Text.Equals(textValue))
                {
                    verb.Checked = true;
                }
                else
                {
                    verb.Checked = false;
                }
            }
        }

        /// <summary>
        /// Event handler for job ready event
        /// </summary>
        /// <param name="status">Parameter read/write job status</param>
        /// <param name="description">Parameter collection</param>
        private void SettingGroupJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Records the setting-group write's result and ends the wait in
            // SettingGroupVerb_Click.
            _jobStatus = status;
            _jobDesc = description;
            _manualResetEvent.Set();
        }

        /// <summary>
        /// Event handler for status event
        /// </summary>
        /// <param name="status">Parameter read/write job status</param>
        /// <param name="description">Parameter collection</param>
        /// <param name="count">Current parameter being accessed</param>
        /// <param name="totalCount">Total parameters</param>
        private void SettingGroupStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
        }


        /// <summary>
        /// Method to process pending window messages on exit
        /// </summary>
        public void Exit()
        {
            // Processes pending window messages; no session is closed here.
            Application.DoEvents();
        }



        /// <summary>
        /// Event handler for store job ready event
        /// </summary>
        /// <param name="status">Parameter read/write job status</param>
        /// <param name="description">Parameter collection</param>
        private void StoreJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            // Completes the blocking wait in WriteModeChangeParameter; it also fires for the
            // session-check and IDMT reads in StartParameterWriteJob, which is why that method
            // resets the event before its write.
            _jobStatus = status;
            _jobDesc = description;
            _manualResetEvent.Set();
        }

        /// <summary>
        /// Event handler for store status event
        /// </summary>
        /// <param name="status">Parameter read/write job status</param>
        /// <param name="description">Parameter collection</param>
        /// <param name="count">Current parameter being accessed</param>
        /// <param name="totalCount">Total parameters</param>
        private void StoreStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
        }


    }
}
