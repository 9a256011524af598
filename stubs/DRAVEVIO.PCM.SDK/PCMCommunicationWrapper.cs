/*
 * Plain stand-in of the host's communication to the relay (DRAVEVIO.PCM.Communication
 * .PCMCommunicationWrapper), on the relay's side kept in memory, as a relay would: each IED (by
 * the data object of its node) has a table of parameter values, which whoever sets up the relay
 * (the example host, a test) fills through RelayParameters. A write job stores each description's
 * value, a read job fills each description's Value from the table; a name the relay does not
 * have gives Error. The open password "V160" is not stored but checked: a value other than the
 * one the relay holds gives Error. Jobs run at once: the status handler is called for each
 * parameter (with its index) after it is read, or before its value is stored, so that the handler
 * can skip it or mark it failed; then the ready handler with the job's status. Without an open
 * session (no table for the IED, or after EndSession) every parameter is NotOpen.
 */
using System;
using System.Collections;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;

namespace DRAVEVIO.PCM.Communication
{
    public delegate void PCMParameterJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description);
    public delegate void PCMParameterJobStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount);

    /// <summary>
    /// A parameter session with one relay.
    /// </summary>
    public class PCMCommunicationWrapper
    {
        #region Members

        private static Hashtable _relays = new Hashtable();
        private Hashtable _relay;
        private PCMParameterJobReadyEvent _readyHandler;
        private PCMParameterJobStatusEvent _statusHandler;
        private int _retryCount;
        private int _retryDelay;
        private bool _stop;
        private bool _skip;
        private bool _retry;

        #endregion

        /// <summary>
        /// The parameter values (name to value) of the relay of the IED whose data object this is;
        /// a new, empty table the first time.
        /// </summary>
        public static Hashtable RelayParameters(IDataStructureObject iedDso)
        {
            if (!_relays.ContainsKey(iedDso))
            {
                _relays[iedDso] = new Hashtable();
            }
            return (Hashtable)_relays[iedDso];
        }

        #region Session

        /// <summary>
        /// Opens the session with the relay of the node's IED.
        /// </summary>
        public void BeginSession(IPCMNavigatorStructureObject nso, string serverAddress, string clientName, string clientPassword)
        {
            _relay = (Hashtable)_relays[nso.Dso];
        }

        public void EndSession()
        {
            _relay = null;
        }

        public PCMParameterJobReadyEvent PCMParameterJobReadyEventHandler
        {
            get { return _readyHandler; }
            set { _readyHandler = value; }
        }

        public PCMParameterJobStatusEvent PCMParameterJobStatusEventHandler
        {
            get { return _statusHandler; }
            set { _statusHandler = value; }
        }

        public int RetryCount
        {
            get { return _retryCount; }
            set { _retryCount = value; }
        }

        public int RetryDelay
        {
            get { return _retryDelay; }
            set { _retryDelay = value; }
        }

        #endregion

        #region Jobs

        public void StartParameterReadJob(PCMParameterDescription[] description, ParameterJobControl jobControl)
        {
            RunJob(description, jobControl, false);
        }

        public void StartParameterWriteJob(PCMParameterDescription[] description, ParameterJobControl jobControl)
        {
            RunJob(description, jobControl, true);
        }

        /// <summary>
        /// Stops the running job after the current parameter (from a status handler).
        /// </summary>
        public void StopParameterJob()
        {
            _stop = true;
        }

        /// <summary>
        /// Goes on after the failed current parameter, also under AbortOnError; a value not yet
        /// stored is not written.
        /// </summary>
        public void SkipParameterJob()
        {
            _skip = true;
        }

        /// <summary>
        /// Tries the failed current parameter again.
        /// </summary>
        public void RetryParameterJob()
        {
            _retry = true;
        }

        private void RunJob(PCMParameterDescription[] description, ParameterJobControl jobControl, bool write)
        {
            ParameterJobStatus jobStatus = ParameterJobStatus.Ready;
            _stop = false;
            for (int i = 0; i < description.Length && !_stop; i++)
            {
                PCMParameterDescription parameter = description[i];
                if (_relay == null)
                {
                    parameter.Status = ParameterJobStatus.NotOpen;
                }
                else if (!_relay.ContainsKey(parameter.Name) || (write && parameter.Name == "V160" && !Equals(_relay["V160"], parameter.Value)))
                {
                    parameter.Status = ParameterJobStatus.Error;
                }
                else
                {
                    if (!write)
                    {
                        parameter.Value = _relay[parameter.Name];
                    }
                    parameter.Status = ParameterJobStatus.Ready;
                }
                _skip = false;
                _retry = false;
                if (_statusHandler != null)
                {
                    _statusHandler(parameter.Status, description, i, description.Length);
                }
                if (write && parameter.Status == ParameterJobStatus.Ready && !_skip)
                {
                    _relay[parameter.Name] = parameter.Value;
                }
                if (parameter.Status != ParameterJobStatus.Ready)
                {
                    if (_retry)
                    {
                        i--;
                        continue;
                    }
                    jobStatus = parameter.Status;
                    if (jobControl == ParameterJobControl.AbortOnError && !_skip)
                    {
                        _stop = true;
                    }
                }
            }
            if (_stop && jobStatus == ParameterJobStatus.Ready)
            {
                jobStatus = ParameterJobStatus.Aborted;
            }
            if (_readyHandler != null)
            {
                _readyHandler(jobStatus, description);
            }
        }

        #endregion
    }
}
