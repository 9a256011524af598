using System;
using System.Collections.Generic;
using System.Xml;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {
        #region Protection groups

        /// <summary>
        /// Words of the protection function names of each group (compared without case).
        /// </summary>
        static readonly string[] OVERCURRENT = new string[] { "overcurrent" };
        static readonly string[] EARTHFAULT = new string[] { "earth fault" };
        static readonly string[] OVERVOLTAGE = new string[] { "overvoltage" };
        static readonly string[] UNDERVOLTAGE = new string[] { "undervoltage" };
        static readonly string[] OTHERVOLTAGE = new string[] { "residual" };
        static readonly string[] DIFFERENTIAL = new string[] { "differential" };
        static readonly string[] MOTOR = new string[] { "motor", "thermal", "blocking rotor", "number of starts" };
        static readonly string[] DISTANCE = new string[] { "distance" };
        static readonly string[] AUTORECLOSE = new string[] { "autoreclose" };

        /// <summary>
        /// The groups above, in the order a name is matched against them; a name that none matches is an other protection.
        /// </summary>
        static readonly string[][] PROTECTIONGROUPS = new string[][] { OTHERVOLTAGE, OVERVOLTAGE, UNDERVOLTAGE, EARTHFAULT, OVERCURRENT, DIFFERENTIAL, MOTOR, DISTANCE, AUTORECLOSE };

        /// <summary>
        /// Groups of the general trip conditioning: those that no other trip conditioning group takes, and the other protections.
        /// </summary>
        static readonly string[][] GENERALGROUPS = new string[][] { DIFFERENTIAL, MOTOR, DISTANCE, AUTORECLOSE, null };

        /// <summary>
        /// Mode of a protection function that trips (Operation mode 1); any other value only signals.
        /// </summary>
        const string TRIPPING = "TRIPPING";

        /// <summary>
        /// Mode of a protection function that only signals.
        /// </summary>
        const string SIGNALING = "SIGNALING";

        #endregion

        #region Protection parsers

        /// <summary>
        /// Gets the first group of PROTECTIONGROUPS whose words the protection function's name holds.
        /// </summary>
        /// <param name="name">Name of the protection function</param>
        /// <returns>The group, or null for an other protection</returns>
        private string[] GetProtectionGroup(string name)
        {
            name = name.ToLowerInvariant();
            foreach (string[] group in PROTECTIONGROUPS)
            {
                foreach (string word in group)
                {
                    if (name.Contains(word))
                    {
                        return group;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the protection functions of the given groups (Node Level 1 below "Protection functions": an Address
        /// with ChannelNumber and EventNumber, Configuration/"Phases used" and "Operation mode", the event masks,
        /// and "Single commands (Direct output write)" if the function can be switched on and off).
        /// </summary>
        /// <param name="Importedfile">RCA file</param>
        /// <param name="groups">Groups of the functions; null for the other protections</param>
        /// <param name="trippingOnly">true to read only the functions that trip</param>
        /// <param name="names">Names</param>
        /// <param name="channels">SPA channels</param>
        /// <param name="events">Event numbers, without their letter</param>
        /// <param name="eventMasks">Enabled events 1-16, 17-32, 33-48 and 49-64 of each function</param>
        /// <param name="phasesUsed">Phases used</param>
        /// <param name="modes">TRIPPING or SIGNALING</param>
        /// <param name="isControllable">"Yes" or "No"</param>
        /// <returns>Number of functions read</returns>
        private int ProtectionParsing(string Importedfile, string[][] groups, bool trippingOnly, out string[] names, out string[] channels, out string[] events,
            out string[][] eventMasks, out string[] phasesUsed, out string[] modes, out string[] isControllable)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Importedfile);
            string xpath = "//REF542plusCommunicationAddresses/Node[@Name='Protection functions']/Node";
            List<XmlNode> functions = new List<XmlNode>();
            foreach (XmlNode function in doc.SelectNodes(xpath))
            {
                bool trips = GetChildValue(function, "Node[@Name='Configuration']/Address[@Name='Operation mode']", "Value") == "1";
                if (Array.IndexOf(groups, GetProtectionGroup(function.Attributes["Name"].Value)) >= 0 && (trips || !trippingOnly))
                {
                    functions.Add(function);
                }
            }

            names = new string[functions.Count];
            channels = new string[functions.Count];
            events = new string[functions.Count];
            eventMasks = new string[][] { new string[functions.Count], new string[functions.Count], new string[functions.Count], new string[functions.Count] };
            phasesUsed = new string[functions.Count];
            modes = new string[functions.Count];
            isControllable = new string[functions.Count];
            for (int index = 0; index < functions.Count; index++)
            {
                XmlNode function = functions[index];
                names[index] = function.Attributes["Name"].Value;
                channels[index] = GetChildValue(function, "Address[@ChannelNumber]", "ChannelNumber");
                events[index] = GetChildValue(function, "Address[@ChannelNumber]", "EventNumber").Replace("E", "");
                for (int mask = 0; mask < 4; mask++)
                {
                    eventMasks[mask][index] = GetChildValue(function, "Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event "
                        + (mask * 16 + 1) + " to " + (mask * 16 + 16) + "']", "Value");
                }
                phasesUsed[index] = GetChildValue(function, "Node[@Name='Configuration']/Address[@Name='Phases used']", "Value");
                modes[index] = GetChildValue(function, "Node[@Name='Configuration']/Address[@Name='Operation mode']", "Value") == "1" ? TRIPPING : SIGNALING;
                isControllable[index] = function.SelectSingleNode("Node[@Name='Single commands (Direct output write)']") == null ? "No" : "Yes";
            }
            return functions.Count;
        }

        /// <summary>
        /// Reads an attribute of a node below a protection function or a report client.
        /// </summary>
        /// <param name="function">Node of the protection function or the report client</param>
        /// <param name="xpath">XPath relative to that node</param>
        /// <param name="attribute">Name of the attribute</param>
        /// <returns>Value, or an empty string if the node or the attribute is missing</returns>
        private string GetChildValue(XmlNode function, string xpath, string attribute)
        {
            XmlNode node = function.SelectSingleNode(xpath);
            return (node == null || node.Attributes[attribute] == null) ? string.Empty : node.Attributes[attribute].Value;
        }

        /// <summary>
        /// Trip conditioning: every protection function that trips; PTRCs gets the names of the functions of each
        /// trip conditioning group (General, Current, Earthfault, Voltage, Undervoltage).
        /// </summary>
        private void PTRC_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            // Every group, and in the last (null) slot the other protections.
            string[][] groups = new string[PROTECTIONGROUPS.Length + 1][];
            PROTECTIONGROUPS.CopyTo(groups, 0);
            _PTRClen = ProtectionParsing(Importedfile, groups, true, out _PTRCName, out _PTRCChannel, out _PTRCEvent, out masks, out phases, out _PTRCMode, out _PTRCIsControllable);
            _PTRCEventMask1 = masks[0];
            _PTRCEventMask2 = masks[1];
            _PTRCProtUsedName = _PTRCName;
            _PTRCProtUsedChannelNos = _PTRCChannel;
            PTRCs = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// General trip conditioning: the differential, motor, distance, autoreclose and other functions that trip.
        /// </summary>
        private void PTRCGeneral_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            _PTRCGenerallen = ProtectionParsing(Importedfile, GENERALGROUPS, true, out _PTRCGeneralName, out _PTRCGeneralChannel, out _PTRCGeneralEvent, out masks, out phases, out _PTRCGeneralMode, out _PTRCGeneralIsControllable);
            _PTRCGeneralEventMask1 = masks[0];
            _PTRCGeneralEventMask2 = masks[1];
            PTRCs["General"] = new List<string>(_PTRCGeneralName);
        }

        /// <summary>
        /// Trip conditioning of the overcurrent functions that trip.
        /// </summary>
        private void PTRCCurrent_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            _PTRCCurrent = ProtectionParsing(Importedfile, new string[][] { OVERCURRENT }, true, out _PTRCCurrentName, out _PTRCCurrentChannel, out _PTRCCurrentEvent, out masks, out phases, out _PTRCCurrentMode, out _PTRCCurrentIsControllable);
            _PTRCCurrentEventMask1 = masks[0];
            _PTRCCurrentEventMask2 = masks[1];
            _CurrentProtUsedNames = _PTRCCurrentName;
            _CurrentProtUsedChannelNos = _PTRCCurrentChannel;
            PTRCs["Current"] = new List<string>(_PTRCCurrentName);
        }

        /// <summary>
        /// Trip conditioning of the earth fault functions that trip.
        /// </summary>
        private void PTRCEarthfault_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            _PTRCEarthfault = ProtectionParsing(Importedfile, new string[][] { EARTHFAULT }, true, out _PTRCEarthfaultName, out _PTRCEarthfaultChannel, out _PTRCEarthfaultEvent, out masks, out phases, out _PTRCEarthfaultMode, out _PTRCEarthfaultIsControllable);
            _PTRCEarthfaultEventMask1 = masks[0];
            _PTRCEarthfaultEventMask2 = masks[1];
            _EarthFaultProtUsedNames = _PTRCEarthfaultName;
            _EarthFaultProtUsedChannelNos = _PTRCEarthfaultChannel;
            PTRCs["Earthfault"] = new List<string>(_PTRCEarthfaultName);
        }

        /// <summary>
        /// Trip conditioning of the overvoltage and residual overvoltage functions that trip.
        /// </summary>
        private void PTRCVoltage_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            _PTRCVoltagelen = ProtectionParsing(Importedfile, new string[][] { OVERVOLTAGE, OTHERVOLTAGE }, true, out _PTRCVoltagelenName, out _PTRCVoltagelenChannel, out _PTRCVoltageEvent, out masks, out phases, out _PTRCVoltagMode, out _PTRCVoltagIsControllable);
            _PTRCVoltagEventMask1 = masks[0];
            _PTRCVoltagEventMask2 = masks[1];
            _VoltProtUsedNames = _PTRCVoltagelenName;
            _VoltProtUsedChannelNos = _PTRCVoltagelenChannel;
            PTRCs["Voltage"] = new List<string>(_PTRCVoltagelenName);
        }

        /// <summary>
        /// Trip conditioning of the undervoltage functions that trip.
        /// </summary>
        private void PTRCUndervoltage_Parsing(string Importedfile)
        {
            string[][] masks;
            string[] phases;
            _PTRCUndervoltage = ProtectionParsing(Importedfile, new string[][] { UNDERVOLTAGE }, true, out _PTRCUndervoltageName, out _PTRCUndervoltageChannel, out _PTRCUndervoltageEvent, out masks, out phases, out _PTRCUndervoltageMode, out _PTRCUndervoltageIsControllable);
            _PTRCUndervoltageEventMask1 = masks[0];
            _PTRCUndervoltageEventMask2 = masks[1];
            _UnderVolProtUsedNames = _PTRCUndervoltageName;
            _UnderVolProtUsedChannelNos = _PTRCUndervoltageChannel;
            PTRCs["Undervoltage"] = new List<string>(_PTRCUndervoltageName);
        }

        /// <summary>
        /// Current protection: the overcurrent and the earth fault functions, and both together.
        /// </summary>
        private void CurrentProtectionParsing(string Importedfile)
        {
            string[][] masks;
            string[] controllable;
            _overCurrentlen = ProtectionParsing(Importedfile, new string[][] { OVERCURRENT }, false, out _overCurrentName, out _overCurrentChannel, out _overCurrentEvent, out masks, out _overCurrentPhasesUsed, out _overCurrentMode, out _overCurrentIsControllable);
            _overCurrenteventMask1 = masks[0];
            _overCurrenteventMask2 = masks[1];
            _earthFaultlen = ProtectionParsing(Importedfile, new string[][] { EARTHFAULT }, false, out _earthFaultName, out _earthFaultChannel, out _earthFaultEvent, out masks, out _earthFaultPhasesUsed, out _earthFaultMode, out _earthFaultIsControllable);
            _earthFaulteventMask1 = masks[0];
            _earthFaulteventMask2 = masks[1];
            _currentlen = ProtectionParsing(Importedfile, new string[][] { OVERCURRENT, EARTHFAULT }, false, out _currentName, out _currentChannel, out _currentEvent, out masks, out _currentPhasesUsed, out _currentMode, out controllable);
            _currenteventMask1 = masks[0];
            _currenteventMask2 = masks[1];
        }

        /// <summary>
        /// Other protection: the functions that no group takes.
        /// </summary>
        private void OtherProtectionParsing(string Importedfile)
        {
            string[][] masks;
            _otherlen = ProtectionParsing(Importedfile, new string[][] { null }, false, out _otherName, out _otherChannel, out _otherEvent, out masks, out _otherPhasesUsed, out _otherMode, out _otherIsControllable);
            _otherEventMask1 = masks[0];
            _otherEventMask2 = masks[1];
        }

        /// <summary>
        /// Voltage protection: the overvoltage, the undervoltage and the residual overvoltage functions, and all together.
        /// </summary>
        private void VoltageProtectionParsing(string Importedfile)
        {
            string[][] masks;
            string[] controllable;
            _overVoltagelen = ProtectionParsing(Importedfile, new string[][] { OVERVOLTAGE }, false, out _overVoltageName, out _overVoltageChannel, out _overVoltageEvent, out masks, out _overVoltagePhasesUsed, out _overVoltageMode, out _overVoltageIsControllable);
            _overVoltageEventMask1 = masks[0];
            _overVoltageEventMask2 = masks[1];
            _underVoltagelen = ProtectionParsing(Importedfile, new string[][] { UNDERVOLTAGE }, false, out _underVoltageName, out _underVoltageChannel, out _underVoltageEvent, out masks, out _underVoltagePhasesUsed, out _underVoltageMode, out _underVoltageIsControllable);
            _underVoltageEventMask1 = masks[0];
            _underVoltageEventMask2 = masks[1];
            _otherVoltagelen = ProtectionParsing(Importedfile, new string[][] { OTHERVOLTAGE }, false, out _otherVoltageName, out _otherVoltageChannel, out _otherVoltageEvent, out masks, out _otherVoltagePhasesUsed, out _otherVoltageMode, out _otherVoltageIsControllable);
            _otherVoltageEventMask1 = masks[0];
            _otherVoltageEventMask2 = masks[1];
            _voltagelen = ProtectionParsing(Importedfile, new string[][] { OVERVOLTAGE, UNDERVOLTAGE, OTHERVOLTAGE }, false, out _voltageName, out _voltageChannel, out _voltageEvent, out masks, out _voltagePhasesUsed, out _voltageMode, out controllable);
            _voltageEventMask1 = masks[0];
            _voltageEventMask2 = masks[1];
        }

        /// <summary>
        /// Differential protection.
        /// </summary>
        private void Diffrential_parsing(string Importedfile)
        {
            string[][] masks;
            _diffrentiallen = ProtectionParsing(Importedfile, new string[][] { DIFFERENTIAL }, false, out _diffrentialName, out _diffrentialChannel, out _diffrentialEvent, out masks, out _diffrentialPhasesUsed, out _diffrentialMode, out _diffrentialIsControllable);
            _diffrentialEventMask1 = masks[0];
            _diffrentialEventMask2 = masks[1];
        }

        /// <summary>
        /// Motor protection: motor start, thermal overload, blocking rotor, number of starts.
        /// </summary>
        private void MotorProtection_Parsing(string Importedfile)
        {
            string[][] masks;
            _motorlen = ProtectionParsing(Importedfile, new string[][] { MOTOR }, false, out _motorName, out _motorChannel, out _motorEvent, out masks, out _motorPhasesUsed, out _motorMode, out _motorIsControllable);
            _motorEventMask1 = masks[0];
            _motorEventMask2 = masks[1];
        }

        /// <summary>
        /// Distance protection.
        /// </summary>
        private void DistanceProtection_Parsing(string Importedfile)
        {
            string[][] masks;
            _distancelen = ProtectionParsing(Importedfile, new string[][] { DISTANCE }, false, out _distanceName, out _distanceChannel, out _distanceEvent, out masks, out _distancePhasesUsed, out _distanceMode, out _distanceIsControllable);
            _distanceEventMask1 = masks[0];
            _distanceEventMask2 = masks[1];
        }

        /// <summary>
        /// Autoreclose, with all four event masks.
        /// </summary>
        private void Autoreclose_Parsing(string Importedfile)
        {
            string[][] masks;
            _autorecloselen = ProtectionParsing(Importedfile, new string[][] { AUTORECLOSE }, false, out _autorecloseName, out _autorecloseChannel, out _autorecloseEvent, out masks, out _autoreclosePhasesUsed, out _autorecloseMode, out _autorecloseIsControllable);
            _autorecloseEventMask1 = masks[0];
            _autorecloseEventMask2 = masks[1];
            _autorecloseEventMask3 = masks[2];
            _autorecloseEventMask4 = masks[3];
        }

        #endregion
    }
}
