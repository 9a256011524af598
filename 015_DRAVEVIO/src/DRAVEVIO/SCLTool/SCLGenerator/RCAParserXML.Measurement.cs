/*
 * Reads the measurement and sensor settings of one relay address file into fields of RCAParserXML,
 * all in one method that loads the XML once and queries it with fixed XPath paths. First it fills
 * eighteen channel fields from the DataCategory of the current and voltage addresses of both
 * networks. It then combines the Power calculation value with which channels are non-empty to pick
 * NET1 or NET2 for the power values. Next it counts every measurement address present, sizes a
 * SwitchingObject array to that count, walks the same addresses again in a fixed order to fill it,
 * and stores the array in _measureObjectdummy. Last it reads each of eight sensors' type,
 * connection and network. A missing measurements or sensors section appends a resource message to
 * _errorMsg and does not stop the method.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Resources;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {

        /// <summary>
        /// Fills the parser's fields from the file named by Importedfile and returns nothing, so
        /// callers read the results afterwards from the _channel fields, _powerHandling, _netPower,
        /// _netPowerFactor, _measureCount, _measureObjectdummy, the _sensor fields and _errorMsg.
        /// The measurements part and the sensors part run one after the other and neither depends
        /// on the other. A file without a measurements section still gets its sensors read, and a
        /// missing sensors section does not undo measurement results already stored.
        /// </summary>
        private void MeasurementParsing(string Importedfile)
        {
            // Every step below sits inside one try block whose catch passes the exception on to
            // the caller. Fields are assigned as the method goes, so an exception raised part way
            // through leaves the fields written before it updated and the later ones holding their
            // earlier values. One example is a measurement address that lacks an attribute read
            // directly from the node.
            try
            {
                //Load XML from RCA file
                System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();

                // The same path is handed to every GetAttrribute call below together with the
                // already loaded document, so this method and those calls refer to one file.
                String XmlFilePath = Importedfile;

                // Scratch strings reused by every measurement entry below. Each entry overwrites
                // both strings before it builds its address, so when both reads succeed no value
                // carries over from the previous entry.
                string strchannelNum = string.Empty;
                string strdatacategory = string.Empty;

                // XmlDocument.Load reads and parses the whole file at once. A missing file or
                // malformed XML throws here, before any field is touched, and the exception
                // reaches the caller through the catch block.
                XmlDoc.Load(XmlFilePath);
                string XmlPath = string.Empty;

                // All paths here start with // and select nodes by their Name attribute, which
                // must match exactly, including case and spacing. The ampersand in the node name
                // is compared after XML parsing, so the file stores it as an entity while the
                // XPath literal uses the plain character.
                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']";

                // SelectSingleNode returns the first matching node, or null when none matches.
                // Because the path begins with //, the search covers the whole document whichever
                // node it is called on, so the calls on DocumentElement here and on XmlDoc further
                // down find the same nodes.
                System.Xml.XmlNode Measurementnode = XmlDoc.DocumentElement.SelectSingleNode(XmlPath);
                // Casting a null node to XmlElement gives null rather than throwing, so running
                // this cast before the null test below raises nothing when the section is absent.
                System.Xml.XmlElement MeasurementEnode = (System.Xml.XmlElement)Measurementnode;

                // Without the measurements section, none of the channel fields, power selection
                // fields, _measureCount or the measurement array are touched. They keep whatever
                // values they held before this call, and only the error text grows.
                if (Measurementnode == null)
                {
                    // The message text comes from the resource file by key. The sensors check
                    // further down uses the same key, so a file missing both sections adds the
                    // same text twice.
                    string ErrorMsg = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_IM_199");
                    XmlPath = XmlPath.Replace("@", "");
                    // Messages are appended and never replaced, each followed by a blank line. The
                    // field therefore collects messages across both sections, and on top of
                    // whatever it already held when this method was called.
                    _errorMsg = _errorMsg + ErrorMsg + "\n\n";
                }
                else
                {
                    // The nine Network 1 engineering addresses fill _channel1U to _channel9U from
                    // their DataCategory attribute. Currents L1 to L3 go to channels 1 to 3, phase
                    // voltages U1_N to U3_N to channels 4 to 6, and line voltages U1_2, U2_3 and
                    // U3_1 to channels 7 to 9. The power selection further down tests exactly
                    // these positions, so moving an address to another field changes which network
                    // is chosen.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L1']";
                    // Whatever GetAttrribute returns is stored unchanged. The power selection
                    // later counts a channel as present only when its field is not the empty
                    // string.
                    _channel1U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                    // Current L2 fills channel 2. The value "9" rule needs it, and so do the first
                    // and third value "10" pairings.
                    _channel2U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                    // Current L3 fills channel 3. Under the value "10" rule, the first pairing is
                    // the only test that can succeed without it.
                    _channel3U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                    // Channels 4 to 6 hold the phase-to-neutral voltages. Only the value "9" rule
                    // uses them, and it needs all three together with the three currents.
                    _channel4U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                    _channel5U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                    _channel6U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                    // Channels 7 to 9 hold the line voltages. Only the value "10" rule uses them,
                    // always two at a time together with two currents.
                    _channel7U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                    // U2_3 fills channel 8, which the first and second value "10" pairings need.
                    _channel8U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                    // U3_1 fills channel 9, which the first and third value "10" pairings need.
                    _channel9U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);


                    // Network 2 fills the matching _channel1N to _channel9N fields from the same
                    // nine address names. Channel k therefore means the same thing on both
                    // networks, and the power rules can check the two networks side by side.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L1']";
                    // The Network 2 reads run even when Network 1 is complete, so all eighteen
                    // channel fields are refreshed on every call that finds the measurements
                    // section.
                    _channel1N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                    _channel2N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                    _channel3N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                    _channel4N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                    _channel5N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                    _channel6N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                    _channel7N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                    _channel8N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                    // This is the last channel read. From here on, the power selection only reads
                    // the channel fields and does not change them.
                    _channel9N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);

                    // Power selection happens only when the Calculated values node exists. When
                    // that node is absent, both network fields are cleared. Every power entry in
                    // the list further down requires _netPower to be NET1 or NET2, so none is
                    // added in that case.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']";
                    // Calculated values is tested here separately from its Power/Energy child
                    // further down. A file can therefore reach the selection below even if it has
                    // no Power calculation address, and the selection then works on whatever
                    // GetAttrribute returns for it.
                    System.Xml.XmlNode CalculatedvaluesNode = XmlDoc.DocumentElement.SelectSingleNode(XmlPath);

                    if (CalculatedvaluesNode == null)
                    {
                        _netPower = string.Empty;
                        _netPowerFactor = string.Empty;
                    }
                    else
                    {
                        // The Value attribute of the Power calculation address decides the rule.
                        // "0", empty or null turns the power values off. "9" and "10" each pick a
                        // network from the channel fields. Any other value leaves _netPower and
                        // _netPowerFactor as they were before this call.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Configuration']/Address[@Name='Power calculation']";
                        // The raw value is kept in _powerHandling, so it stays readable after the
                        // method together with the network it led to.
                        _powerHandling = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", false, false);

                        // The string comparisons come before the null test. This still works,
                        // because C# string equality accepts null on either side and simply
                        // returns false.
                        if (_powerHandling == "0" ||_powerHandling==string.Empty ||_powerHandling==null )
                        {
                            // Turning power off clears both fields. The NET1 and NET2 blocks
                            // further down then add no power entries, even when Power/Energy
                            // addresses exist in the file.
                            _netPower = string.Empty;
                            _netPowerFactor = string.Empty;
                        }

                        else if (_powerHandling == "9")
                        {
                            // Network 1 is chosen whenever its first six channels, the three
                            // currents and the three phase voltages, are all non-empty. Network 2
                            // is tried only after that test fails. For example, with _channel4U
                            // empty but Network 2 channels 1 to 6 all filled, the result is NET2.
                            // If neither network is complete, neither branch runs and both fields
                            // keep their earlier values.
                            if (_channel1U != "" && _channel2U != "" && _channel3U != "" && _channel4U != "" && _channel5U != "" && _channel6U != "")
                            {
                                // _netPower is copied from _netPowerFactor, so the two hold the
                                // same text after every match.
                                _netPowerFactor = "NET1";
                                _netPower = _netPowerFactor;

                            }
                            else if (_channel1N != "" && _channel2N != "" && _channel3N != "" && _channel4N != "" && _channel5N != "" && _channel6N != "")
                            {
                                // NET2 is chosen only when Network 1 is incomplete. When both
                                // networks are complete, NET1 wins.
                                _netPowerFactor = "NET2";
                                _netPower = _netPowerFactor;
                            }


                        }
                        else if (_powerHandling == "10")
                        {
                            // Under the value "10", any one of three pairings of two currents with
                            // two line voltages is enough. All Network 1 pairings are tried before
                            // any Network 2 pairing. This first pairing needs currents L1 and L2
                            // with line voltages U2_3 and U3_1, that is channels 1, 2, 8 and 9.
                            if (_channel1U != "" && _channel2U != "" && _channel8U != "" && _channel9U != "")
                            {
                                _netPowerFactor = "NET1";
                                _netPower = _netPowerFactor;

                            }

                            else if (_channel1U != "" && _channel3U != "" && _channel7U != "" && _channel8U != "")
                            {
                                // The second pairing needs currents L1 and L3 with line voltages
                                // U1_2 and U2_3, that is channels 1, 3, 7 and 8. For example, with
                                // _channel2U empty and channels 1, 3, 7 and 8 filled, the first
                                // test fails and this one selects NET1.
                                _netPowerFactor = "NET1";
                                _netPower = _netPowerFactor;


                            }
                            else if (_channel2U != "" && _channel3U != "" && _channel7U != "" && _channel9U != "")
                            {
                                // The third pairing needs currents L2 and L3 with line voltages
                                // U1_2 and U3_1, that is channels 2, 3, 7 and 9.
                                _netPowerFactor = "NET1";
                                _netPower = _netPowerFactor;
                            }
                            else if (_channel1N != "" && _channel2N != "" && _channel8N != "" && _channel9N != "")
                            {
                                // The Network 2 pairings repeat the three Network 1 tests on the N
                                // fields, in the same order. They are reached only when no Network
                                // 1 pairing matched.
                                _netPowerFactor = "NET2";
                                _netPower = _netPowerFactor;

                            }

                            else if (_channel1N != "" && _channel3N != "" && _channel7N != "" && _channel8N != "")
                            {
                                // This test uses the same channel set as the second Network 1
                                // pairing, channels 1, 3, 7 and 8, this time on Network 2.
                                _netPowerFactor = "NET2";
                                _netPower = _netPowerFactor;


                            }
                            else if (_channel2N != "" && _channel3N != "" && _channel7N != "" && _channel9N != "")
                            {
                                // This is the last chance for a match. When it also fails, the
                                // value "10" leaves both network fields as they were before the
                                // call.
                                _netPowerFactor = "NET2";
                                _netPower = _netPowerFactor;
                            }


                        }
                    }



                    // The list is built in two passes over the same addresses. This first pass
                    // only counts the addresses present so the array can be sized exactly, and the
                    // second pass fills it. Every entry the second pass can add must also be
                    // counted here. Otherwise the fill writes past the end of the array and throws
                    // IndexOutOfRangeException.
                    _measureCount = 0;

                    // The Power/Energy group is counted only when its parent node exists. Inside
                    // it, each child found adds one, whichever network _netPower names.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']";
                    System.Xml.XmlNode PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (PowerEcalNode != null)
                    {
                        // At most ten power entries can be counted: four matched by Name, starting
                        // with this one, and six matched by DataCategory further down.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Active power (P)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            // Each hit raises the count by exactly one. Two addresses with the
                            // same Name would still count once, because SelectSingleNode returns
                            // only the first.
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Reactive power (Q)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Apparent power (S)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Power factor cos(phi)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        // From here on, the power addresses are matched by their DataCategory
                        // attribute instead of their Name, one fixed category per query. The fill
                        // pass matches them with the same category strings, which keeps the two
                        // passes in step.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I87']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I88']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I175']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I176']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I177']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I178']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null)
                        {
                            _measureCount++;
                        }

                    }

                    // Network 1 can add up to 37 to the count: 14 addresses matched by Name, then
                    // 6 and then 17 matched by DataCategory. The fill pass writes the same 37.
                    // With the power group and both networks complete, the array has 10 + 37 + 37
                    // = 84 slots.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']";
                    System.Xml.XmlNode ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        // Frequency is counted first here, but its place in the filled array comes
                        // from the fill order further down, not from this order. Only the total
                        // matters in this pass.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Frequency']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            // This count step and its fill step further down are tied together.
                            // Adding or removing an address in one pass without the other breaks
                            // the sizing.
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        // The sensor and calculated earth currents are separate addresses and are
                        // counted separately, so a file containing both adds two.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        // The residual voltages repeat the earth-current pattern: one sensor
                        // address and one calculated address, each counted on its own.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        // Categories I1006 to I1011, counted from here on, are the ones the first
                        // fill loop further down builds from Counter values 6 to 11.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1006']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1007']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1008']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1009']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1010']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1011']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        // I1020 to I1036 are the seventeen categories the second fill loop builds
                        // from Counter values 20 to 36. The count here and that loop must cover
                        // the same range.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1020']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1021']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1022']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1023']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1024']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1025']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1026']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1027']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1028']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1029']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1030']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1031']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1032']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1033']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1034']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1035']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I1036']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                    }


                    // Network 2 is counted the same way under its own node. Its categories are
                    // I1106 to I1111 and I1120 to I1136, in place of the Network 1 ones.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']";
                    ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        // Network 2 frequency is counted even when Network 1 already has one,
                        // because every entry carries its own instance number.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Frequency']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;

                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }

                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        // The Network 2 data categories differ from the Network 1 ones only in the
                        // third digit, which the fill loops for Network 2 reproduce with their
                        // "I11" and "I110" prefixes.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1106']";

                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1107']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1108']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1109']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1110']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1111']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1120']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1121']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1122']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1123']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1124']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1125']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1126']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1127']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1128']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1129']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1130']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1131']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1132']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1133']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1134']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1135']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I1136']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            _measureCount++;
                        }
                    }
                    // The array length is the count from the first pass. For a measurements
                    // section with none of these addresses, the length is zero and every fill step
                    // below is skipped. The fill pass creates each entry itself before setting its
                    // fields.
                    SwitchingObject[] varMeasureObject = new SwitchingObject[_measureCount];
                   
                    // The counter is reset and reused as the next free index. After the fill pass
                    // it holds the number of entries written, and _measureCount keeps that number
                    // after the method ends.
                    _measureCount = 0;
                    // The fill order fixes the order of entries in the array. Network 1 power by
                    // name comes first, then the Network 1 named values, Network 1 power by
                    // category and the Network 1 category loops, followed by the same four groups
                    // for Network 2. In a complete file with NET1 chosen, TotW lands in slot 0 and
                    // the Network 1 frequency in slot 4.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']";
                    PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (PowerEcalNode != null)
                    {
                        // Power entries are written in this Network 1 group only when _netPower is
                        // "NET1". The matching block further down writes them for "NET2" with
                        // instance number 2, so each power address appears at most once in the
                        // array.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Active power (P)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null&& _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            // measureDOI is a fixed label that this code picks for each address
                            // name. It is not read from the file.
                            varMeasureObject[_measureCount].measureDOI = "TotW";
                            // ChannelNumber and DataCategory are read by path again through
                            // GetAttrribute, although PowerEcalNode already holds the same node.
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            // The address is the two attribute strings joined with no separator.
                            // For example, ChannelNumber "2" and DataCategory "I87" would give
                            // "2I87".
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            // Instance number "1" marks every entry written in the Network 1
                            // groups, including the NET1 power values. The Network 2 groups write
                            // "2".
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            // measureDesignation copies the address's Name attribute, which is the
                            // same text the XPath matched on.
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            // The index moves on only after the entry is complete, so
                            // _measureCount always equals the number of filled slots.
                            _measureCount++;
                        }
                        // These steps match the active power entry, with the label TotVAr. Across
                        // these four blocks, only the address name and the label change.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Reactive power (Q)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotVAr";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;

                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        // Apparent power gets the label TotVA. In a complete NET1 file it lands in
                        // slot 2.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Apparent power (S)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotVA";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        // Power factor gets the label TotPF and, when all four power addresses are
                        // present, slot 3. The Network 1 named values then start at slot 4.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Power factor cos(phi)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotPF";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                       
                    }

                    // Named Network 1 values are written whenever the address exists, with
                    // instance number 1. There is no network test here.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']";
                    ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        // Frequency is read through GetAttrribute, like the power entries. The
                        // other named values below read their attributes straight from the node.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Frequency']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDOI = "Hz";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        // Currents L1, L2 and L3 get the labels A.PhsA, A.PhsB and A.PhsC, in that
                        // order, and take slots 5 to 7 in a complete NET1 file.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsA";
                            // Attributes[...] returns null when the attribute is absent. An
                            // address without ChannelNumber or DataCategory therefore throws
                            // NullReferenceException here, and the method leaves through the catch
                            // block before the array is stored.
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            // The designation is still fetched by path through GetAttrribute,
                            // while the two address parts above come from the node directly.
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";

                            _measureCount++;
                        }
                        // The sensor earth current gets the label A.neut, and the calculated one
                        // gets A.neut calculated. The space inside the second label is part of the
                        // string as written.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.neut";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.neut calculated";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        // Phase voltages U1_N, U2_N and U3_N get the labels PhV.PhsA, PhV.PhsB and
                        // PhV.PhsC. These are the same addresses that filled channels 4 to 6
                        // earlier.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsA";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        // Line voltages map U1_2 to PPV.PhsAB, U2_3 to PPV.PhsBC and U3_1 to
                        // PPV.PhsCA. These addresses also filled channels 7 to 9.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsAB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsBC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsCA";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        // The residual voltages follow the earth-current pattern: PhV.neut for the
                        // sensor value and PhV.neut calculated for the computed one.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.neut";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            _measureCount++;
                        }
                        // This is the last named Network 1 value. In a complete NET1 file it takes
                        // slot 17, so the power categories begin at slot 18.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.neut calculated";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "1";

                            _measureCount++;
                        }

                    }
                    // Power entries matched by DataCategory come after the named Network 1 values,
                    // and again only when _netPower is "NET1". Each label is AnIn followed by the
                    // number in the category.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']";
                    PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (PowerEcalNode != null)
                    {

                        // Category I87 becomes the label AnIn87. Both strings are fixed in the
                        // code and not taken from the file, so the label always agrees with the
                        // category matched.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I87']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn87";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I88']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn88";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I175']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn175";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        // The power categories fill consecutive slots. In a complete NET1 file,
                        // AnIn87 through AnIn178 take slots 18 to 23.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I176']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn176";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I177']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn177";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        // This is the sixth and last power category. With every power address
                        // present and NET1 chosen, it fills slot 23.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I178']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);

                        if (PowerEcalNode != null && _netPower == "NET1")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn178";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "1";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                    }

                    // The Network 1 data categories are built in loops rather than written out one
                    // by one. The loops must produce exactly the categories counted in the first
                    // pass.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']";
                    ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        // Counter runs from 6 to 11 and gives the six categories I1006 to I1011.
                        for (int Counter = 6; Counter < 12; Counter++)
                        {
                            // The prefix changes so that the category number always has four
                            // digits. Counter 6 gives "I100" + 6 = "I1006", while Counter 10 gives
                            // "I10" + 10 = "I1010". Using "I100" for 10 would give "I10010", which
                            // matches nothing that was counted.
                            if (Counter == 10 || Counter == 11)
                                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I10" + Counter + "']";
                            else
                                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I100" + Counter + "']";
                            ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                            // A category absent from the file is skipped without using an index.
                            // The next category found then takes that slot, so the array stays
                            // packed.
                            if (ValofnetwkNode != null)
                            {
                                strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                                strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                                varMeasureObject[_measureCount] = new SwitchingObject();
                                varMeasureObject[_measureCount].measureInstNumber = "1";
                                // The label repeats the same prefix split, so category I1007 gives
                                // the label AnIn1007 and I1011 gives AnIn1011.
                                if (Counter == 10 || Counter == 11)
                                    varMeasureObject[_measureCount].measureDOI = "AnIn10" + Counter;
                                else
                                    varMeasureObject[_measureCount].measureDOI = "AnIn100" + Counter;
                                varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                                varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                                _measureCount++;
                            }


                        }
                        // Counter values 20 to 36 need only the "I10" prefix and give I1020
                        // through I1036. The bound 37 is excluded, which matches the last category
                        // counted.
                        for (int Counter = 20; Counter < 37; Counter++)
                        {
                            // For example, Counter 25 builds a path ending in
                            // DataCategory='I1025'. In a complete file, this loop fills slots 30
                            // to 46 when NET1 is chosen.
                            XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 1']/Node[@Name='Engineering values']/Address[@DataCategory='I10" + Counter + "']";
                            ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                            if (ValofnetwkNode != null)
                            {
                                strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                                strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                                varMeasureObject[_measureCount] = new SwitchingObject();
                                varMeasureObject[_measureCount].measureInstNumber = "1";
                                // The label follows the same concatenation, so Counter 25 yields
                                // AnIn1025.
                                varMeasureObject[_measureCount].measureDOI = "AnIn10" + Counter;
                                varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                                varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                                _measureCount++;
                            }
                        }

                    }



                    // The Network 2 power entries use the same addresses as the Network 1 power
                    // block, but they require _netPower to be "NET2" and write instance number 2.
                    // _netPower holds a single value, so at most one of the two blocks writes
                    // anything.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']";
                    PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (PowerEcalNode != null)
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Active power (P)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "TotW";
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            // Instance number "2" is what sets these entries apart from the NET1
                            // ones. Their labels and addresses are built in the same way.
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Reactive power (Q)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotVAr";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";

                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Apparent power (S)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();

                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotVA";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }

                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@Name='Power factor cos(phi)']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "TotPF";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";

                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }

                    }

                    // The named Network 2 values mirror the Network 1 block: the same address
                    // names under Values of Network 2, the same labels, and instance number 2.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']";
                    ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        // In a complete file with NET2 chosen, no Network 1 power entry is
                        // written. This frequency entry then follows the Network 1 groups and the
                        // four NET2 power entries, and lands in slot 41.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Frequency']";

                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDOI = "Hz";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L1']";

                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsA";
                            // These direct attribute reads throw on an absent attribute, in the
                            // same way as the Network 1 block.
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Current L3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.PhsC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.neut";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Earth Current L0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "A.neut calculated";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsA";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";

                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_N']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.PhsC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U1_2']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsAB";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U2_3']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsBC";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Voltage U3_1']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PPV.PhsCA";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Sensor)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.neut";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                        // This is the last named Network 2 value. It takes slot 54 in a complete
                        // NET2 file, just before the six NET2 power categories in slots 55 to 60.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@Name='Residual Voltage U0 (Calculated)']";
                        ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (ValofnetwkNode != null)
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            varMeasureObject[_measureCount].measureDOI = "PhV.neut calculated";
                            strchannelNum = ValofnetwkNode.Attributes["ChannelNumber"].Value;
                            strdatacategory = ValofnetwkNode.Attributes["DataCategory"].Value;
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            _measureCount++;
                        }
                    }
                    // These are the power category entries for NET2, written with instance number
                    // 2. The last of them, AnIn178, fills slot 60 in a complete NET2 file.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']";
                    PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (PowerEcalNode != null)
                    {

                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I87']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn87";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I88']"; 
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn88";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I175']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn175";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I176']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn176";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I177']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);
                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn177";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Calculated values']/Node[@Name='Power/Energy']/Address[@DataCategory='I178']";
                        PowerEcalNode = XmlDoc.SelectSingleNode(XmlPath);

                        if (PowerEcalNode != null && _netPower == "NET2")
                        {
                            varMeasureObject[_measureCount] = new SwitchingObject();
                            strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                            strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                            varMeasureObject[_measureCount].measureDOI = "AnIn178";
                            varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                            varMeasureObject[_measureCount].measureInstNumber = "2";
                            varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                            _measureCount++;
                        }
                    }

                    // The Network 2 category loops use prefixes that are one higher in the third
                    // digit: "I11" and "I110" in place of "I10" and "I100".
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']";
                    ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                    if (ValofnetwkNode != null)
                    {
                        for (int Counter = 6; Counter < 12; Counter++)
                        {
                            // Counter 6 gives "I110" + 6 = "I1106", and Counter 11 gives "I11" +
                            // 11 = "I1111". These are the categories counted for Network 2.
                            if (Counter == 10 || Counter == 11)
                                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I11" + Counter + "']";
                            else
                                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I110" + Counter + "']";
                            ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                            if (ValofnetwkNode != null)
                            {
                                strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                                strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                                varMeasureObject[_measureCount] = new SwitchingObject();
                                varMeasureObject[_measureCount].measureInstNumber = "2";
                                // The label follows the category, so I1108 yields AnIn1108.
                                if (Counter == 10 || Counter == 11)
                                    varMeasureObject[_measureCount].measureDOI = "AnIn11" + Counter;
                                else
                                    varMeasureObject[_measureCount].measureDOI = "AnIn110" + Counter;
                                varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                                varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                                _measureCount++;
                            }
                        }
                        // Counter values 20 to 36 give I1120 to I1136. In a complete file these
                        // fill the last seventeen slots, 67 to 83 of 84, whichever network is
                        // chosen.
                        for (int Counter = 20; Counter < 37; Counter++)
                        {
                            XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Measurements configuration']/Node[@Name='Values of Network 2']/Node[@Name='Engineering values']/Address[@DataCategory='I11" + Counter + "']";
                            ValofnetwkNode = XmlDoc.SelectSingleNode(XmlPath);
                            if (ValofnetwkNode != null)
                            {
                                strchannelNum = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "ChannelNumber", true, false);
                                strdatacategory = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "DataCategory", true, false);
                                varMeasureObject[_measureCount] = new SwitchingObject();
                                varMeasureObject[_measureCount].measureInstNumber = "2";
                                varMeasureObject[_measureCount].measureDOI = "AnIn11" + Counter;
                                varMeasureObject[_measureCount].measureSPA = strchannelNum + strdatacategory;
                                varMeasureObject[_measureCount].measureDesignation = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Name", true, false);
                                _measureCount++;
                            }
                        }


                    }

                    // The array replaces _measureObjectdummy only here, after both passes have
                    // finished. An exception earlier in the method leaves the previous array in
                    // place.
                    _measureObjectdummy = varMeasureObject;
                }



                // The sensors section is looked up whatever the measurements result was, and a
                // missing sensors section is handled the same way as a missing measurements
                // section.
                XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']";
                Measurementnode = XmlDoc.DocumentElement.SelectSingleNode(XmlPath);
                MeasurementEnode = (System.Xml.XmlElement)Measurementnode;

                if (Measurementnode == null)
                {
                    // This uses the same resource key as the measurements check, so the message
                    // text does not say which section was missing.
                    string ErrorMsg = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_IM_199");
                    XmlPath = XmlPath.Replace("@", "");
                    _errorMsg = _errorMsg + ErrorMsg + "\n\n";
                }
                else
                {
                    // Each of the eight sensors is read in the same way. The Type value is
                    // converted by GetTypeConvertedValue, and when that gives "I" or "U", the
                    // matching connection type is appended.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 1)']";
                    _sensor1U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    // The converted text replaces the raw Value in the same field. Only the exact
                    // results "I" and "U" lead to a connection lookup; any other result stays as
                    // the final value.
                    _sensor1U = GetTypeConvertedValue(_sensor1U);
                    if (_sensor1U == "I")
                    {
                        // Current sensors look under the Current node and convert the connection
                        // with GetCurrentPhaseConvertedValue.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 1)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        // The converted connection is appended directly to "I", with no separator.
                        // For example, a converted connection "X" would leave the field holding
                        // "IX".
                        _sensor1U = _sensor1U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor1U == "U")
                    {
                        // Voltage sensors look under the Voltage node instead and use
                        // GetVoltagePhaseConvertedValue. The same connection address name under a
                        // different parent therefore gives a voltage-specific result.
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 1)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor1U = _sensor1U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }
                    // Sensor 2 repeats the sensor 1 steps with its own address names. Only the
                    // sensor number inside each Name changes.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 2)']";
                    _sensor2U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor2U = GetTypeConvertedValue(_sensor2U);
                    if (_sensor2U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 2)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        // strSensor1con is a local declared in each branch, so reusing that name
                        // for every sensor shares no value between them.
                        _sensor2U = _sensor2U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor2U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 2)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor2U = _sensor2U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 3)']";
                    _sensor3U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor3U = GetTypeConvertedValue(_sensor3U);
                    if (_sensor3U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 3)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor3U = _sensor3U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor3U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 3)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor3U = _sensor3U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 4)']";
                    _sensor4U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor4U = GetTypeConvertedValue(_sensor4U);
                    if (_sensor4U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 4)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor4U = _sensor4U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor4U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 4)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor4U = _sensor4U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 5)']";
                    _sensor5U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor5U = GetTypeConvertedValue(_sensor5U);
                    if (_sensor5U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 5)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor5U = _sensor5U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor5U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 5)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor5U = _sensor5U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 6)']";
                    _sensor6U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor6U = GetTypeConvertedValue(_sensor6U);
                    if (_sensor6U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 6)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor6U = _sensor6U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor6U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 6)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor6U = _sensor6U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 7)']";
                    _sensor7U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor7U = GetTypeConvertedValue(_sensor7U);
                    if (_sensor7U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 7)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor7U = _sensor7U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor7U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 7)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor7U = _sensor7U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Type (Sensor 8)']";
                    _sensor8U = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor8U = GetTypeConvertedValue(_sensor8U);
                    if (_sensor8U == "I")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Current']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 8)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor8U = _sensor8U + GetCurrentPhaseConvertedValue(strSensor1con);
                    }
                    else if (_sensor8U == "U")
                    {
                        XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='Voltage']/Node[@Name='General']/Address[@Name='Connection Type (Sensor 8)']";
                        string strSensor1con = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                        _sensor8U = _sensor8U + GetVoltagePhaseConvertedValue(strSensor1con);
                    }


                    // The Network used values are read for all eight sensors, whatever their type,
                    // and GetNetworkConvertedValue converts each one before it is stored.
                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 1)']";
                    _sensor1N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor1N = GetNetworkConvertedValue(_sensor1N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 2)']";
                    _sensor2N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor2N = GetNetworkConvertedValue(_sensor2N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 3)']";
                    _sensor3N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor3N = GetNetworkConvertedValue(_sensor3N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 4)']";
                    _sensor4N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor4N = GetNetworkConvertedValue(_sensor4N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 5)']";
                    _sensor5N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor5N = GetNetworkConvertedValue(_sensor5N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 6)']";
                    _sensor6N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor6N = GetNetworkConvertedValue(_sensor6N);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 7)']";
                    // Sensor 7's network goes into _sensor7UN, unlike the _sensorN naming used for
                    // the others. Code that reads sensor 7's network must use this field.
                    _sensor7UN = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor7UN = GetNetworkConvertedValue(_sensor7UN);


                    XmlPath = "//REF542plusCommunicationAddresses/Node[@Name='Analog IO (Measurement & Counter)']/Node[@Name='Sensors configuration']/Node[@Name='General']/Address[@Name='Network used (Sensor 8)']";
                    _sensor8N = GetAttrribute(XmlDoc, XmlFilePath, XmlPath, "Value", true, false);
                    _sensor8N = GetNetworkConvertedValue(_sensor8N);
                }
            }
            catch (System.Exception ex)
            {
                // Whatever was caught is thrown on to the caller. Nothing is written to _errorMsg
                // for an exception, and nothing is logged or undone.
                throw ex;
            }
        }



    }
}
