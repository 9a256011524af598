using System;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// This class contains the names of the icons as a string[]
    /// </summary>
    internal class IconNameListSCD
    {
        public static string[] NameList ={   //Must be kept consistent with the enum of IconIndicesSCD
                        "ACD",   // essentially a Phase Short icons, used for LN's that refer to ACDs/ACTs        
                        "ACT",   // Phase Connection 
                        "APC",   // Controllable Analog Process Value
            			"ASG",	// ASG
                        "BCR",   // Binary Counter Reading
                        "BSC",   // Binary controlled step position information
                        "CMV",   // Control Measured Value
                        "CSD",   // Current Sequence Component Sets
                        "CURVE", // CURVE
                        "DEL",   // DEL
                        "DPC",   // Controllable Double Point
                        "DPL",   // Device Name Plate
                        "DPS",   // Double point status
                        "DS",    // DataSet
                        "GenIED", // Generic IED
                        "HDEL",  // Harmonic Delta info
                        "HMV",   // Harmonic Measured Value
                        "HWYE",  // Harmonic Neutral Current Information
                        "INC",   // Controllable Integer Status
                        "ING",   // Settings
                        "INS",   // Integer Status
                        "ISC",   // Integer Controlled Step position information
                        "LD",    // LD
                        "LN",    // Logical Node
                        "LPL",   // Logical Node Name Plates
                        "MV",    // Analogue Value
                        "RCB",   // Report Control Block(Received) 
                        "ReportClient",  // Indicates that the IEDAccess contains clients
                        "ReportEnabled", // Indicates that the clients have report control blocks
                        "SAV",   // Sequence Of AnalogValues
                        "SEC",   // Security attributes
                        "SEQ",   // array of SPSs making a sequence of events
                        "SPC",   // Controllable Single Point
                        "SPG",   // Setting group
                        "SPS",   // Single-point status
                        "WYE",   // Wye
                        "REF542plus"   // Main icon for REF542 plus.
                        };
    }
}
