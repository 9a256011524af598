using System;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    /// <summary>
    /// Enum which represents the protocol which is used to communicate. 
    /// </summary>
    public enum ProtocolType
    {
        MODBUS = 10,
        SPATCP = 4,
        Priority = 4
    }
}
