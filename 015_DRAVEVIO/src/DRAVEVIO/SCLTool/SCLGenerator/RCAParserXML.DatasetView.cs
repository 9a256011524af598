/*
 * Reads an RCA XML export for circuit breaker monitoring, general status signals and Ethernet
 * report clients, stores what it finds in fields of the partial parser class, and then turns those
 * fields, and others filled elsewhere in the class, into a DataSet of named tables. Each parser
 * loads the file into its own XmlDocument. CreateDatasetView only reads fields, so the parsers and
 * the other code that fills the protection, switch, measurement and report fields must run before
 * it for the tables to hold data. AddTable builds tables with string columns only, after which the
 * view adds a first bool Select column or changes some columns to int.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {
        #region Constants

        /// <summary>
        /// Path of the switching objects and the vertical communication objects (FUPLA objects) of the RCA file.
        /// </summary>
        const string FUPLAOBJECTS = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node/Node[@Level='2']";

        /// <summary>
        /// Event masks node of an object.
        /// </summary>
        const string EVENTMASK = "Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event ";

        /// <summary>
        /// Primary switch types by the last digit of the kind of switching device.
        /// </summary>
        static readonly string[] SWITCHTYPES = new string[] { "Disconnector", "Circuit Breaker", "Earthing Switch" };

        #endregion

        #region Parsers

        /// <summary>
        /// Circuit breaker monitoring: whether the RCA file has it, and its event masks.
        /// </summary>
        private void CBMonitoring_Parsing(string Importedfile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Importedfile);
            string xpath = "//REF542plusCommunicationAddresses/Node[@Name='Circuit breaker monitoring']";
            // This only records whether the node exists; the two mask lookups below run either way
            // and use the same path as their base.
            _cbMonitoring = doc.SelectSingleNode(xpath) != null;
            // The first mask covers enabled events 1 to 16 and the second covers events 17 to 32,
            // both taken from the Value attribute.
            _cbMonitoringEventMask1 = GetAttrribute(doc, Importedfile, xpath + "/" + EVENTMASK + "1 to 16']", "Value", true, false);
            _cbMonitoringEventMask2 = GetAttrribute(doc, Importedfile, xpath + "/" + EVENTMASK + "17 to 32']", "Value", true, false);
        }

        /// <summary>
        /// General status and control I/Os: the signals (Address with ChannelNumber) of the vertical communication
        /// objects: Binary Read, Switching object 0-1, and Switching object 2-2 without additional status indication
        /// (those with it are primary switches).
        /// </summary>
        private void GetGeneralStatusDataFromConfigXML(string Importedfile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Importedfile);
            // There is one list per group, filled in document order; that order later becomes the
            // DOI numbering in AddGeneralStatusRows.
            List<SwitchingObject> binaryReads = new List<SwitchingObject>();
            List<SwitchingObject> singlePoints = new List<SwitchingObject>();
            List<SwitchingObject> doublePoints = new List<SwitchingObject>();
            foreach (XmlNode fuplaObject in doc.SelectNodes(FUPLAOBJECTS))
            {
                // Every FUPLA object must carry a Name attribute; without one, reading Value here
                // throws a NullReferenceException.
                string name = fuplaObject.Attributes["Name"].Value;
                // Switching object 2-2 entries that have an 'Additional Status Indication' child,
                // and all names with other prefixes, give null and are skipped.
                List<SwitchingObject> signals = name.StartsWith("Binary Read") ? binaryReads
                    : name.StartsWith("Switching object 0-1") ? singlePoints
                    : (name.StartsWith("Switching object 2-2") && fuplaObject.SelectSingleNode("Node[@Name='Additional Status Indication']") == null) ? doublePoints
                    : null;
                if (signals == null)
                {
                    continue;
                }
                // Only Address children that carry a ChannelNumber attribute become signals, one
                // signal each, all tagged with the object's name.
                foreach (XmlNode address in fuplaObject.SelectNodes("Address[@ChannelNumber]"))
                {
                    SwitchingObject signal = new SwitchingObject();
                    signal.swobjectname = name;
                    signal.dio_chnannel = address.Attributes["ChannelNumber"].Value;
                    // The signal designation is kept in measureDesignation, which
                    // AddGeneralStatusRows reads back as the Designation column.
                    signal.measureDesignation = address.Attributes["Name"].Value;
                    // EventNumber is optional, and every "E" is removed from it: "E12" becomes
                    // "12", and a missing attribute gives an empty string.
                    signal.open_eventnumber = (address.Attributes["EventNumber"] == null) ? string.Empty : address.Attributes["EventNumber"].Value.Replace("E", "");
                    signals.Add(signal);
                }
            }
            // The arrays and counts replace any earlier results. The total is the sum of the three
            // groups, e.g. 3 binary reads, 2 single points and 1 double point give 6.
            _verswObjectdummy = binaryReads.ToArray();
            _verticalcomcount = binaryReads.Count;
            _versw0bjectdummy1 = singlePoints.ToArray();
            _verticalcomcount1 = singlePoints.Count;
            _versw0bjectdummy2 = doublePoints.ToArray();
            _verticalcomcount2 = doublePoints.Count;
            _totalcount = _verticalcomcount + _verticalcomcount1 + _verticalcomcount2;
        }

        /// <summary>
        /// Report clients of the ETHERNET board (Report clients/Node: IED name, IP address, Subnet mask, Default gateway).
        /// </summary>
        private void RCBblockClientdataParsing()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(_importedFile);
            // Each Node under 'Report clients' of the ETHERNET board counts as one client.
            XmlNodeList clients = doc.SelectNodes("//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Report clients']/Node");
            _rcbBlockClientLen = clients.Count;
            // The array is sized to the node count, so a file without clients gives an empty
            // array, and CreateDatasetView then adds no RCBClient rows.
            RCBblockvaraibles = new RCBBlockvaraibles[_rcbBlockClientLen];
            for (int index = 0; index < _rcbBlockClientLen; index++)
            {
                RCBblockvaraibles[index] = new RCBBlockvaraibles();
                // Each field comes from the Value attribute of the Address child with the matching
                // Name.
                RCBblockvaraibles[index].clientname = GetChildValue(clients[index], "Address[@Name='IED name']", "Value");
                RCBblockvaraibles[index].clientip = GetChildValue(clients[index], "Address[@Name='IP address']", "Value");
                RCBblockvaraibles[index].clientsubnet = GetChildValue(clients[index], "Address[@Name='Subnet mask']", "Value");
                RCBblockvaraibles[index].clientgateway = GetChildValue(clients[index], "Address[@Name='Default gateway']", "Value");
            }
        }

        #endregion

        #region Dataset

        /// <summary>
        /// Fills the dataset handed to the parser with what the RCA file and the file pool hold: one table each for
        /// the Communication settings, the Measurement power network, the Sensors, the MeasurementData, the
        /// Protection functions, the PrimarySwitch, the GeneralStatus signals, the ReportControl blocks and the
        /// RCBClient. The Select columns (protection functions, measurements) start checked.
        /// </summary>
        /// <returns>The dataset</returns>
        private DataSet CreateDatasetView()
        {
            // Clearing first lets the view be rebuilt, because adding a second table under an
            // existing name would throw DuplicateNameException.
            _returnData.Tables.Clear();
            DataTable table = AddTable("Communication", "duodriver", "topologychannel", "channel1ip", "channel1subnet", "channel1gateway",
                "channel2ip", "channel2subnet", "channel2gateway", "sntpclientenabled", "protocoltype", "faultrecorder", "cbmonitoring");
            // Values are matched to columns by position. The two bool flags become "True" or
            // "False" because every column here is a string.
            table.Rows.Add(_duoDriver, _topologyChannel, _ip1, _subnet1, _gateway1, _ip2, _subnet2, _gateway2, _sntpclientEnable, _protocolType,
                _faultRecorder.ToString(), _cbMonitoring.ToString());

            table = AddTable("Measurement", "netPower", "netPowerFactor");
            table.Rows.Add(_netPower, _netPowerFactor);

            table = AddTable("Sensor", "Sensor", "Type", "Network");
            string[] types = new string[] { _sensor1U, _sensor2U, _sensor3U, _sensor4U, _sensor5U, _sensor6U, _sensor7U, _sensor8U };
            string[] networks = new string[] { _sensor1N, _sensor2N, _sensor3N, _sensor4N, _sensor5N, _sensor6N, _sensor7UN, _sensor8N };
            // There are always exactly eight sensor rows, numbered "1" to "8", with each type and
            // network taken from the same position of the two arrays.
            for (int sensor = 0; sensor < 8; sensor++)
            {
                table.Rows.Add((sensor + 1).ToString(), types[sensor], networks[sensor]);
            }

            table = AddTable("MeasurementData", "DOI Name", "Instance Number", "SPA Register", "Signal Designation");
            // Select is added after the text columns and then moved to position 0, so the leading
            // true in each Rows.Add lands in it and the row starts checked.
            table.Columns.Add("Select", typeof(bool)).SetOrdinal(0);
            // The loop runs to _measureCount rather than the array length, so _measureObjectdummy
            // must hold at least that many entries.
            for (int index = 0; index < _measureCount; index++)
            {
                SwitchingObject measure = _measureObjectdummy[index];
                table.Rows.Add(true, measure.measureDOI, measure.measureInstNumber, measure.measureSPA, measure.measureDesignation);
            }

            table = AddTable("Protection", "Protection Function", "Channel", "Event Number", "Phases Used", "Mode", "Controllable", "Trip Group",
                "Event Mask 1", "Event Mask 2", "Event Mask 3", "Event Mask 4");
            table.Columns.Add("Select", typeof(bool)).SetOrdinal(0);
            // Each group passes parallel arrays that share one index. Only autoreclose has masks 3
            // and 4; the other groups pass null and get empty strings in those columns.
            AddProtectionRows(table, _overCurrentlen, _overCurrentName, _overCurrentChannel, _overCurrentEvent, _overCurrentPhasesUsed, _overCurrentMode, _overCurrentIsControllable, _overCurrenteventMask1, _overCurrenteventMask2, null, null);
            AddProtectionRows(table, _earthFaultlen, _earthFaultName, _earthFaultChannel, _earthFaultEvent, _earthFaultPhasesUsed, _earthFaultMode, _earthFaultIsControllable, _earthFaulteventMask1, _earthFaulteventMask2, null, null);
            AddProtectionRows(table, _overVoltagelen, _overVoltageName, _overVoltageChannel, _overVoltageEvent, _overVoltagePhasesUsed, _overVoltageMode, _overVoltageIsControllable, _overVoltageEventMask1, _overVoltageEventMask2, null, null);
            AddProtectionRows(table, _underVoltagelen, _underVoltageName, _underVoltageChannel, _underVoltageEvent, _underVoltagePhasesUsed, _underVoltageMode, _underVoltageIsControllable, _underVoltageEventMask1, _underVoltageEventMask2, null, null);
            AddProtectionRows(table, _otherVoltagelen, _otherVoltageName, _otherVoltageChannel, _otherVoltageEvent, _otherVoltagePhasesUsed, _otherVoltageMode, _otherVoltageIsControllable, _otherVoltageEventMask1, _otherVoltageEventMask2, null, null);
            AddProtectionRows(table, _diffrentiallen, _diffrentialName, _diffrentialChannel, _diffrentialEvent, _diffrentialPhasesUsed, _diffrentialMode, _diffrentialIsControllable, _diffrentialEventMask1, _diffrentialEventMask2, null, null);
            AddProtectionRows(table, _motorlen, _motorName, _motorChannel, _motorEvent, _motorPhasesUsed, _motorMode, _motorIsControllable, _motorEventMask1, _motorEventMask2, null, null);
            AddProtectionRows(table, _distancelen, _distanceName, _distanceChannel, _distanceEvent, _distancePhasesUsed, _distanceMode, _distanceIsControllable, _distanceEventMask1, _distanceEventMask2, null, null);
            AddProtectionRows(table, _autorecloselen, _autorecloseName, _autorecloseChannel, _autorecloseEvent, _autoreclosePhasesUsed, _autorecloseMode, _autorecloseIsControllable, _autorecloseEventMask1, _autorecloseEventMask2, _autorecloseEventMask3, _autorecloseEventMask4);
            AddProtectionRows(table, _otherlen, _otherName, _otherChannel, _otherEvent, _otherPhasesUsed, _otherMode, _otherIsControllable, _otherEventMask1, _otherEventMask2, null, null);

            table = AddTable("PrimarySwitch", "FUPLA Object Type", "Switch Type", "SPA Channel", "Designation", "Controllable", "Synchrocheck Bypass",
                "Interlock Open", "Interlock Close", "Open Event Number", "Close Event Number");
            // Objects in _switchingObjectdummy give one row each. Designation is always empty and
            // Controllable is always "Yes".
            for (int index = 0; index < _switchingObjectdummy.Length; index++)
            {
                SwitchingObject sw = _switchingObjectdummy[index];
                table.Rows.Add(sw.swobjectname, GetSwitchType(sw.es_), sw.dio_chnannel, string.Empty, "Yes", sw.SynchroCheck.ToString(), sw.dio_dc, sw.dic, sw.open_eventnumber, sw.close_eventnumber);
            }
            // Each object in _switchingObjectdummy44 gives two rows: the first from its plain
            // fields, the second from the fields ending in 2 with the same name and synchrocheck
            // flag.
            for (int index = 0; index < _switchingObjectdummy44.Length; index++)
            {
                SwitchingObject sw = _switchingObjectdummy44[index];
                table.Rows.Add(sw.swobjectname, GetSwitchType(sw.es_), sw.dio_chnannel, string.Empty, "Yes", sw.SynchroCheck.ToString(), sw.dio_dc, sw.dic, sw.open_eventnumber, sw.close_eventnumber);
                table.Rows.Add(sw.swobjectname, GetSwitchType(sw.es_2), sw.dio_chnannel2, string.Empty, "Yes", sw.SynchroCheck.ToString(), sw.dio_dc2, sw.dic2, sw.open_eventnumber2, sw.close_eventnumber2);
            }

            table = AddTable("GeneralStatus", "FUPLA Object Reference", "FUPLA Object Type", "SPA Channel", "Designation", "DOI Name", "DOI Number",
                "Event Number", "LN Name", "Instance Number");
            // DataColumn.DataType can only change while the column holds no data, so these must
            // come before any rows. Channel strings such as "5" are then converted to int when the
            // rows are added.
            table.Columns["SPA Channel"].DataType = typeof(int);
            table.Columns["DOI Number"].DataType = typeof(int);
            // The three groups are added in this order, and DOI numbers start again at 1 for each
            // group.
            AddGeneralStatusRows(table, _verswObjectdummy, "Binary Read", "Ind");
            AddGeneralStatusRows(table, _versw0bjectdummy1, "Switching object 0-1", "SPCSO");
            AddGeneralStatusRows(table, _versw0bjectdummy2, "Switching object 2-2", "DPCSO");

            table = AddTable("ReportControl", "name", "buffered", "bufTime", "confRev", "dchg", "qchg", "dupd", "max",
                "seqNum", "bufOvfl", "reasonCode", "entryID", "timeStamp", "dataSet", "dataRef", "configRef");
            // _reportcontrol gives the row count, so _reportControlBlock must hold at least that
            // many blocks.
            for (int index = 0; index < _reportcontrol; index++)
            {
                SwitchingObject rcb = _reportControlBlock[index];
                table.Rows.Add(rcb.reportid, rcb.buff, rcb.bufftime, rcb.conf, rcb.data, rcb.quality, rcb.dataUpdate, rcb.client,
                    rcb.seq, rcb.overflow, rcb.resoncode, rcb.entryID, rcb.timestamp, rcb.dataset, rcb.dataref, rcb.configref);
            }

            table = AddTable("RCBClient", "Client", "IP Address", "Subnet Mask", "Default Gateway");
            for (int index = 0; index < _rcbBlockClientLen; index++)
            {
                RCBBlockvaraibles client = RCBblockvaraibles[index];
                table.Rows.Add(client.clientname, client.clientip, client.clientsubnet, client.clientgateway);
            }
            // The same dataset instance the class holds is returned, so later calls change the
            // tables a caller already has.
            return _returnData;
        }

        /// <summary>
        /// Adds a table of text columns to the dataset.
        /// </summary>
        /// <param name="name">Name of the table</param>
        /// <param name="columns">Names of the columns</param>
        /// <returns>The table</returns>
        private DataTable AddTable(string name, params string[] columns)
        {
            // Tables.Add creates the table and attaches it to _returnData in one step.
            DataTable table = _returnData.Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            return table;
        }

        /// <summary>
        /// Adds the protection functions of one group, checked, with the trip conditioning group of those that trip.
        /// </summary>
        private void AddProtectionRows(DataTable table, int length, string[] names, string[] channels, string[] events, string[] phasesUsed, string[] modes,
            string[] isControllable, string[] eventMask1, string[] eventMask2, string[] eventMask3, string[] eventMask4)
        {
            // length must not be larger than any of the arrays it indexes, including masks 3 and 4
            // when they are not null.
            for (int index = 0; index < length; index++)
            {
                string tripGroup = string.Empty;
                // Every PTRC group is checked without stopping early, so a function listed in
                // several groups gets the last match in enumeration order, and one listed in none
                // gets an empty trip group.
                foreach (KeyValuePair<string, List<string>> ptrc in PTRCs)
                {
                    if (ptrc.Value.Contains(names[index]))
                    {
                        tripGroup = ptrc.Key;
                    }
                }
                // The leading true fills the Select column, which CreateDatasetView moved to
                // position 0.
                table.Rows.Add(true, names[index], channels[index], events[index], phasesUsed[index], modes[index], isControllable[index], tripGroup,
                    eventMask1[index], eventMask2[index], (eventMask3 == null) ? string.Empty : eventMask3[index], (eventMask4 == null) ? string.Empty : eventMask4[index]);
            }
        }

        /// <summary>
        /// Adds the general status signals of one FUPLA object type, numbering their DOIs from 1.
        /// </summary>
        private void AddGeneralStatusRows(DataTable table, SwitchingObject[] signals, string fuplaObjectType, string doiName)
        {
            // The DOI number is position plus one, e.g. the third Binary Read gets Ind 3. LN Name
            // is always GGIO with instance "1".
            for (int index = 0; index < signals.Length; index++)
            {
                SwitchingObject signal = signals[index];
                table.Rows.Add(signal.swobjectname, fuplaObjectType, signal.dio_chnannel, signal.measureDesignation, doiName, index + 1,
                    signal.open_eventnumber, "GGIO", "1");
            }
        }

        /// <summary>
        /// Gets the primary switch type of a kind of switching device.
        /// </summary>
        /// <param name="kind">Kind of switching device; its last digit is 0, 1 or 2</param>
        /// <returns>Disconnector, Circuit Breaker, Earthing Switch, or an empty string</returns>
        private string GetSwitchType(string kind)
        {
            // Only the last character counts: a kind ending in "1" gives 1 and "Circuit Breaker",
            // one ending in "7" gives -1, and null or empty also gives -1 and so an empty string.
            int type = (kind == null || kind.Length == 0) ? -1 : "012".IndexOf(kind[kind.Length - 1]);
            return (type < 0) ? string.Empty : SWITCHTYPES[type];
        }

        #endregion
    }
}
