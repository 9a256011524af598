/*
 * Plain stand-in of the host's protocol declarations (DRAVEVIO.PCM.PCMInterfaces.Communication):
 * an object type lists the protocols and ports it supports; the classes hand back the names,
 * priority, revision and ports they are given.
 */
using System;

namespace DRAVEVIO.PCM.PCMInterfaces.Communication
{
    public enum FileTransferType
    {
        None
    }

    public enum ParameterAccessType
    {
        None
    }

    /// <summary>
    /// The protocols that an object type supports.
    /// </summary>
    public interface IPCMCommunicationMode_v2
    {
        PCMProtocolDefinition_v2[] SupportedProtocols { get; }
    }

    /// <summary>
    /// A communication port of an IED.
    /// </summary>
    public class PCMCommunicationPortDefinition_v2
    {
        private string _portName;

        public PCMCommunicationPortDefinition_v2(string portName)
        {
            _portName = portName;
        }

        public string PortName
        {
            get { return _portName; }
        }
    }

    /// <summary>
    /// An IEC 61850 port of an IED.
    /// </summary>
    public class PCMIEC61850CommunicationPortDefinition_v2 : PCMCommunicationPortDefinition_v2
    {
        private string _rearPortName;

        public PCMIEC61850CommunicationPortDefinition_v2(string portName, bool isScrapCommunicationBuffer, string defaultConnection,
            bool hasPortMessageBuffer, string rearPortName, bool isIEC61850, object portSettings)
            : base(portName)
        {
            _rearPortName = rearPortName;
        }

        public string RearPortName
        {
            get { return _rearPortName; }
        }
    }

    /// <summary>
    /// A protocol that an object type supports, with its ports.
    /// </summary>
    public class PCMProtocolDefinition_v2
    {
        private string _protocolName;
        private int _priority;
        private string _protocolRevision;
        private PCMCommunicationPortDefinition_v2[] _ports;

        public PCMProtocolDefinition_v2(string protocolName, int priority, string protocolRevision, FileTransferType fileTransferType,
            ParameterAccessType parameterAccessType, PCMCommunicationPortDefinition_v2[] ports, bool requiresDeviceName, int deviceNumber)
        {
            _protocolName = protocolName;
            _priority = priority;
            _protocolRevision = protocolRevision;
            _ports = ports;
        }

        public string ProtocolName
        {
            get { return _protocolName; }
        }

        public int Priority
        {
            get { return _priority; }
        }

        public string ProtocolRevision
        {
            get { return _protocolRevision; }
        }

        public PCMCommunicationPortDefinition_v2[] Ports
        {
            get { return _ports; }
        }
    }
}
