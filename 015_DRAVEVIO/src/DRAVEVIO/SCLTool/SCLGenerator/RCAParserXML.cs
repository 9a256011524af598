/*
 * Converts an imported XML configuration file into a DataSet. parse first loads the file once only
 * to check that it is well-formed XML, and turns any load failure into an exception carrying a
 * resource-file message. It then calls a fixed chain of parsing methods, each given the file path,
 * that fill this class's many fields. It reads the category counts those methods leave behind,
 * adds a message to _errorMsg when no protection functions were found, and finally returns the
 * DataSet built by CreateDatasetView. GetRCBDataFromFilePool fills the report control block array
 * from a separate XML file in the application folder, pairing child elements with their blocks by
 * document order.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using DRAVEVIO.SCLTool.Utilities;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.Xml.XPath;
using System.Collections.Generic;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {
        /// <summary>
        /// Holds the caller's DataSet from the constructor until a successful parse replaces it
        /// with the result of CreateDatasetView.
        /// </summary>
        DataSet _returnData;
        /// <summary>
        /// Path of the imported file; parse loads it itself and passes the same path to every
        /// parsing step, so each step reads the file on its own.
        /// </summary>
        string _importedFile = string.Empty;
        int CBCount = 1; 
        int DSCount = 1; 
        int ESCount = 1; 

        /// <summary>
        /// Both SET flags are reset to false at the start of every parse call, so a parser object
        /// that is reused does not carry them over from an earlier run.
        /// </summary>
        bool _calcSET123;
        bool _calcSET456;
        int _swichingObjectLength;
        int _swichingObjectLength44;
        string _strTemp = string.Empty;

        /// <summary>
        /// _currentlen is one of seven counts that parse adds up after the protection parsers have
        /// run; a total of zero adds the protection-functions message to _errorMsg.
        /// </summary>
        int _currentlen;
        string[] _currentName;
        string[] _currentChannel;
        string[] _currentEvent;
        string[] _currenteventMask1;
        string[] _currenteventMask2;
        string[] _currentPhasesUsed;
        string[] _currentMode;

        int _overCurrentlen;
        string[] _overCurrentName;
        string[] _overCurrentChannel;
        string[] _overCurrentEvent;
        string[] _overCurrenteventMask1;
        string[] _overCurrenteventMask2;
        string[] _overCurrentPhasesUsed;
        string[] _overCurrentMode;
        string[] _overCurrentIsControllable;

        int _earthFaultlen;
        string[] _earthFaultName;
        string[] _earthFaultChannel;
        string[] _earthFaultEvent;
        string[] _earthFaulteventMask1;
        string[] _earthFaulteventMask2;
        string[] _earthFaultPhasesUsed;
        string[] _earthFaultMode;
        string[] _earthFaultIsControllable;

        int _otherlen;
        string[] _otherName;
        string[] _otherChannel;
        string[] _otherEvent;
        string[] _otherEventMask1;
        string[] _otherEventMask2;
        string[] _otherPhasesUsed;
        string[] _otherMode;
        string[] _otherIsControllable;

        int _voltagelen;
        string[] _voltageName;
        string[] _voltageChannel;
        string[] _voltageEvent;
        string[] _voltageEventMask1;
        string[] _voltageEventMask2;
        string[] _voltagePhasesUsed;
        string[] _voltageMode;

        int _overVoltagelen;
        string[] _overVoltageName;
        string[] _overVoltageChannel;
        string[] _overVoltageEvent;
        string[] _overVoltageEventMask1;
        string[] _overVoltageEventMask2;
        string[] _overVoltagePhasesUsed;
        string[] _overVoltageMode;
        string[] _overVoltageIsControllable;

        int _underVoltagelen;
        string[] _underVoltageName;
        string[] _underVoltageChannel;
        string[] _underVoltageEvent;
        string[] _underVoltageEventMask1;
        string[] _underVoltageEventMask2;
        string[] _underVoltagePhasesUsed;
        string[] _underVoltageMode;
        string[] _underVoltageIsControllable;

        int _otherVoltagelen;
        string[] _otherVoltageName;
        string[] _otherVoltageChannel;
        string[] _otherVoltageEvent;
        string[] _otherVoltageEventMask1;
        string[] _otherVoltageEventMask2;
        string[] _otherVoltagePhasesUsed;
        string[] _otherVoltageMode;
        string[] _otherVoltageIsControllable;

        int _diffrentiallen;
        string[] _diffrentialName;
        string[] _diffrentialChannel;
        string[] _diffrentialEvent;
        string[] _diffrentialEventMask1;
        string[] _diffrentialEventMask2;
        string[] _diffrentialPhasesUsed;
        string[] _diffrentialMode;
        string[] _diffrentialIsControllable;

        int _motorlen;
        string[] _motorName;
        string[] _motorChannel;
        string[] _motorEvent;
        string[] _motorEventMask1;
        string[] _motorEventMask2;
        string[] _motorPhasesUsed;
        string[] _motorMode;
        string[] _motorIsControllable;

        int _distancelen;
        string[] _distanceName;
        string[] _distanceChannel;
        string[] _distanceEvent;
        string[] _distanceEventMask1;
        string[] _distanceEventMask2;
        string[] _distancePhasesUsed;
        string[] _distanceMode;
        string[] _distanceIsControllable;

        string[] _reqColumnValue;


        int _autorecloselen;
        string[] _autorecloseName;
        string[] _autorecloseChannel;
        string[] _autorecloseEvent;
        string[] _autorecloseEventMask1;
        string[] _autorecloseEventMask2;
        string[] _autorecloseEventMask3;
        string[] _autorecloseEventMask4;
        string[] _autoreclosePhasesUsed;
        string[] _autorecloseMode;
        string[] _autorecloseIsControllable;

        SwitchingObject[] _switchingObjectdummy;
        SwitchingObject[] _switchingObjectdummy44;

        internal SwitchingObject[] _verswObjectdummy;
        internal SwitchingObject[] _versw0bjectdummy1;
        internal SwitchingObject[] _versw0bjectdummy2;
        internal SwitchingObject[] _verswObjectdummy3;
        internal SwitchingObject[] _verswObjectdummy4;
        internal SwitchingObject[] _verswObjectdummy5;
        internal SwitchingObject[] _measureObjectdummy;
          

        int _PTRCCurrent;
        string[] _PTRCCurrentName;
        string[] _PTRCCurrentChannel;
        string[] _PTRCCurrentEvent;
        string[] _PTRCCurrentEventMask1;
        string[] _PTRCCurrentEventMask2;
        string[] _PTRCCurrentMode;
        string[] _PTRCCurrentIsControllable;

        string[] _CurrentProtUsedNames;
        string[] _CurrentProtUsedChannelNos;

        int _PTRCEarthfault;
        string[] _PTRCEarthfaultName;
        string[] _PTRCEarthfaultChannel;
        string[] _PTRCEarthfaultEvent;
        string[] _PTRCEarthfaultEventMask1;
        string[] _PTRCEarthfaultEventMask2;
        string[] _PTRCEarthfaultMode;
        string[] _PTRCEarthfaultIsControllable;

        string[] _EarthFaultProtUsedNames;
        string[] _EarthFaultProtUsedChannelNos;

        int _PTRCUndervoltage;
        string[] _PTRCUndervoltageName;
        string[] _PTRCUndervoltageChannel;
        string[] _PTRCUndervoltageEvent;
        string[] _PTRCUndervoltageEventMask1;
        string[] _PTRCUndervoltageEventMask2;
        string[] _PTRCUndervoltageMode;
        string[] _PTRCUndervoltageIsControllable;

        string[] _UnderVolProtUsedNames;
        string[] _UnderVolProtUsedChannelNos;

        int _PTRCVoltagelen;
        string[] _PTRCVoltagelenName;
        string[] _PTRCVoltagelenChannel;
        string[] _PTRCVoltageEvent;
        string[] _PTRCVoltagEventMask1;
        string[] _PTRCVoltagEventMask2;
        string[] _PTRCVoltagMode;
        string[] _PTRCVoltagIsControllable;

        string[] _VoltProtUsedNames;
        string[] _VoltProtUsedChannelNos;

        int _PTRCGenerallen;
        string[] _PTRCGeneralName;
        string[] _PTRCGeneralChannel;
        string[] _PTRCGeneralEvent;
        string[] _PTRCGeneralEventMask1;
        string[] _PTRCGeneralEventMask2;
        string[] _PTRCGeneralMode;
        string[] _PTRCGeneralIsControllable;

        string[] _PTRCNoOfProtections;

        string[] _PTRCProtUsedChannelNos;
        string[] _PTRCProtUsedName;

        int _PTRClen;
        string[] _PTRCName;
        string[] _PTRCChannel;
        string[] _PTRCEvent;
        string[] _PTRCEventMask1;
        string[] _PTRCEventMask2; 
        string[] _PTRCMode;        
        string[] _PTRCIsControllable;

        Dictionary<string, List<string>> PTRCs;
        /// <summary>
        /// Shows the message of a NullReferenceException caught in parse before the dataset is
        /// cleared.
        /// </summary>
        private DRAVEVIO.SCLTool.Utilities.SCLToolException _sclToolMsgBox = new DRAVEVIO.SCLTool.Utilities.SCLToolException();
        /// <summary>
        /// Accumulates user messages, each followed by "\n \n"; parse never clears it, so calling
        /// parse again on the same object appends the same message a second time.
        /// </summary>
        string _errorMsg = string.Empty;

        int _rcbBlockClientLen;
        internal int _verticalcomcount;
        internal int _verticalcomcount1;
        internal int _verticalcomcount2;
        internal int _coilSupervisionCount;
        internal int _sensorCount;
        internal int _warningCount;
        internal int _measureCount; 
        int _totalcount;
        DRAVEVIO.SCLTool.Utilities.CurrentAssembly _currentAssembly = new DRAVEVIO.SCLTool.Utilities.CurrentAssembly();
        /// <summary>
        /// Number of ReportControl elements found in the file-pool XML; it sets the size of the
        /// array that GetRCBDataFromFilePool fills.
        /// </summary>
        int _reportcontrol;
        public RCBBlockvaraibles[] RCBblockvaraibles;
        /// <summary>
        /// Set only when the file pool holds at least one ReportControl element; otherwise it keeps
        /// its previous value, which is null on a new parser.
        /// </summary>
        SwitchingObject[] _reportControlBlock;
        internal bool _cbMonitoring;
        internal bool _faultRecorder;

        string _channel1U = string.Empty;
        string _channel2U = string.Empty;
        string _channel3U = string.Empty;
        string _channel4U = string.Empty;
        string _channel5U = string.Empty;
        string _channel6U = string.Empty;
        string _channel7U = string.Empty;
        string _channel8U = string.Empty;
        string _channel9U = string.Empty;

        string _channel1N = string.Empty;
        string _channel2N = string.Empty;
        string _channel3N = string.Empty;
        string _channel4N = string.Empty;
        string _channel5N = string.Empty;
        string _channel6N = string.Empty;
        string _channel7N = string.Empty;
        string _channel8N = string.Empty;
        string _channel9N = string.Empty;

        string _sensor1U = string.Empty;
        string _sensor2U = string.Empty;
        string _sensor3U = string.Empty;
        string _sensor4U = string.Empty;
        string _sensor5U = string.Empty;
        string _sensor6U = string.Empty;
        string _sensor7U = string.Empty;
        string _sensor8U = string.Empty;

        string _sensor1N = string.Empty;
        string _sensor2N = string.Empty;
        string _sensor3N = string.Empty;
        string _sensor4N = string.Empty;
        string _sensor5N = string.Empty;
        string _sensor6N = string.Empty;
        string _sensor7UN = string.Empty;
        string _sensor8N = string.Empty;

        string _frequencyNetInfo = string.Empty;
        string _frequencySensorInfo = string.Empty;
        string _netPowerFactor = string.Empty;
        string _netPower = string.Empty;
        string _duoDriver = string.Empty;
        string _topologyChannel = string.Empty;
        string _ip1 = string.Empty;
        string _subnet1 = string.Empty;
        string _gateway1 = string.Empty;
        string _subnet2 = string.Empty;
        string _gateway2 = string.Empty;
        string _ip2 = string.Empty;
        string _sntpclientEnable = string.Empty;

        internal System.Collections.ArrayList sensorunits = new System.Collections.ArrayList();
        /// <summary>
        /// Eight spaces.
        /// </summary>
        string _padding = "        ";
        string _proto = string.Empty;
        string _powerHandling = string.Empty;

        internal string _systemEvents = string.Empty;
        internal string _systemEvents1 = string.Empty;
        internal string _systemEvents2 = string.Empty;
        internal string _systemEvents16to31 = string.Empty;
        internal string _systemEvents48to63 = string.Empty;
        string _protocolType = string.Empty;

        internal string _cbMonitoringEventMask1 = string.Empty;
        internal string _cbMonitoringEventMask2 = string.Empty;
        DRAVEVIO.SCLTool.Utilities.SCLToolConstants toolcaption = new DRAVEVIO.SCLTool.Utilities.SCLToolConstants();

        /// <summary>
        /// Creates a parser for the given imported XML file.
        /// </summary>
        /// <param name="_RCAdata">Dataset to be filled with the information</param>
        /// <param name="Importedfile">Name of the file</param>
        public RCAParserXML(DataSet _RCAdata, string Importedfile)
        {
            // The constructor only stores the path and the dataset; the file is not touched until
            // parse is called.
            _importedFile = Importedfile;
            _returnData = _RCAdata;
        }
        /// <summary>
        /// The first try block exists only to check that the file loads as XML; on any failure the
        /// specific exception is replaced by a general Exception whose message comes from the
        /// resource file, and nothing else runs. In the second block only NullReferenceException is
        /// caught, so any other exception from the parsing steps reaches the caller.
        /// </summary>
        internal DataSet parse()
        {
         try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(_importedFile);
                // The loaded document is discarded; the file is loaded again further down for the
                // actual work.
                xmlDoc = null;
            }
            catch (Exception)
            {
                string s = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_256");
                throw new Exception(s);
            }

            try
            {
                // Cleared before CommunicationParsing, the first step in the chain, runs.
                _calcSET123 = false;
                _calcSET456 = false;
                CommunicationParsing(_importedFile);

                XmlDocument doc = new XmlDocument();

                string importedfile = _importedFile;

                string xpath = string.Empty;
                doc.Load(importedfile);

                int protectionFunctionsCount = 0;
                // The XPath starts with "//", so the Node named 'Protection functions' is found at
                // any depth under a REF542plusCommunicationAddresses element, not only directly
                // below the root.
                xpath = "//REF542plusCommunicationAddresses/Node[@Name='Protection functions']";
                XmlNode protectionFunctionsNode = doc.DocumentElement.SelectSingleNode(xpath);

                if (protectionFunctionsNode != null)
                {
                    // Counts every child node, text and comment nodes included, so a Node element
                    // that holds only whitespace or a comment still gives a count above zero.
                    protectionFunctionsCount = protectionFunctionsNode.ChildNodes.Count;
                }

                string toolcaption1 = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_IM_200"); 
                
                // When the node is missing or empty, none of the protection parsers run and the
                // message is added once; execution still continues with CB monitoring, switching
                // objects and the other steps after this if/else.
                if (protectionFunctionsNode == null || protectionFunctionsCount == 0)
                {
                    xpath = xpath.Replace("@", "");
                    _errorMsg = _errorMsg + toolcaption1 + "\n \n";
                }
                else
                {
                    PTRC_Parsing(_importedFile);
                    PTRCGeneral_Parsing(_importedFile);
                    PTRCCurrent_Parsing(_importedFile);
                    PTRCEarthfault_Parsing(_importedFile);
                    CurrentProtectionParsing(_importedFile);
                    PTRCVoltage_Parsing(_importedFile);
                    PTRCUndervoltage_Parsing(_importedFile);
                    OtherProtectionParsing(_importedFile);
                    VoltageProtectionParsing(_importedFile);
                    Diffrential_parsing(_importedFile);
                    MotorProtection_Parsing(_importedFile);
                    DistanceProtection_Parsing(_importedFile);
                    Autoreclose_Parsing(_importedFile);
                    MeasurementParsing(_importedFile);


                    // The sum is read only after all the protection parsers have run, because they
                    // are what set these counts. Example: if every one of the seven counts is 0,
                    // len is 0 and toolcaption1 is appended to _errorMsg, even though the
                    // protection-functions node had children.
                    int len = _currentlen + _otherlen + _voltagelen + _diffrentiallen + _motorlen + _distancelen + _autorecloselen;
                    if (len == 0)
                    {
                        _errorMsg = _errorMsg + toolcaption1 + "\n \n";
                    }

                }

                // These two calls and everything after them run whether or not protection
                // functions were found.
                CBMonitoring_Parsing(_importedFile);
                SwitchingObjectParsing(_importedFile);

                //GeneralStatus Data...
                GetGeneralStatusDataFromConfigXML(_importedFile);

                //RCBBLock Client Tags...
                RCBblockClientdataParsing();

                //Report Control Block settings from the file pool...
                GetRCBDataFromFilePool();

                //Code to return merged dataset...
                _returnData = CreateDatasetView();
                // At this point _returnData refers to the DataSet from CreateDatasetView and no
                // longer to the one passed to the constructor.
                return _returnData;
            }
            catch (NullReferenceException nullRefExcep)
            {
                _sclToolMsgBox.SCLToolErrorMessage(nullRefExcep.Message);
                // No assignment inside the try can throw before its right-hand side, so
                // _returnData is still the caller's DataSet here; clearing its tables empties the
                // dataset the caller passed in, and that emptied dataset is what is returned.
                _returnData.Tables.Clear();
                return _returnData;
            }
        }
        /// <summary>
        /// The file is located from the running assembly's folder plus a fixed relative path with
        /// backslash separators. If it does not exist, the XPathDocument constructor throws a file
        /// or directory exception that is not caught here, and parse does not catch it either.
        /// </summary>
        public void GetRCBDataFromFilePool()
        {
            string filepath = null;
            string tempxpath = string.Empty;

            string apppath = _currentAssembly.GetCurrentAssemblyPath();
            filepath = apppath + "\\ApplicationFolders\\61850 XML File Pool\\Report Control Block.xml";

            XPathDocument document = new XPathDocument(filepath);
            XPathNavigator navigator = document.CreateNavigator();

            tempxpath = "//SCL/ReportControl";
            XPathNodeIterator ienum = navigator.Select("//SCL/ReportControl");
            // The array is sized from this count before iterating. With three ReportControl
            // elements, indexes 0 to 2 are filled in document order.
            _reportcontrol = ienum.Count;

            SwitchingObject[] reportControlBlocks = new SwitchingObject[_reportcontrol];
            // When the file has no ReportControl elements the array is created empty, and nothing
            // below runs, including the assignment to _reportControlBlock.
            if (ienum.Count > 0)
            {
                int k = 0;
                while (ienum.MoveNext())
                {
                    // navigator is moved to each matched node; after the loop it sits on the last
                    // ReportControl element.
                    navigator = ienum.Current;

                    reportControlBlocks[k] = new SwitchingObject();
                    reportControlBlocks[k].buff = navigator.GetAttribute("buffered", "");
                    reportControlBlocks[k].bufftime = navigator.GetAttribute("bufTime", "");
                    reportControlBlocks[k].conf = navigator.GetAttribute("confRev", "");
                    reportControlBlocks[k].reportid = navigator.GetAttribute("name", "");

                    k++;
                }

                tempxpath = "//SCL/ReportControl/TrgOps";
                // The query is absolute because it starts with "//", so it is evaluated from the
                // document root even though navigator is positioned on a ReportControl node.
                ienum = navigator.Select("//SCL/ReportControl/TrgOps");
                if (ienum.Count > 0)
                {
                    int l = 0;
                    while (ienum.MoveNext())
                    {
                        navigator = ienum.Current;
                        // TrgOps elements are matched to blocks by position, not by parent. The
                        // l-th TrgOps anywhere in the file fills block l, so a ReportControl
                        // without a TrgOps shifts later values onto the wrong blocks. If there are
                        // more TrgOps than ReportControl elements, the index runs past the end of
                        // the array and throws.
                        reportControlBlocks[l].data = navigator.GetAttribute("dchg", "");
                        reportControlBlocks[l].quality = navigator.GetAttribute("qchg", "");
                        reportControlBlocks[l].dataUpdate = navigator.GetAttribute("dupd", "");
                        l++;
                    }
                }
                else
                {
                    // A missing TrgOps section is reported through NodeNotFoundErrorMsg, and
                    // processing continues with the next section; the affected fields keep
                    // whatever SwitchingObject's construction gave them.
                    NodeNotFoundErrorMsg(tempxpath, filepath);
                }

                tempxpath = "//SCL/ReportControl/RptEnabled";
                ienum = navigator.Select("//SCL/ReportControl/RptEnabled");
                if (ienum.Count > 0)
                {
                    int l = 0;
                    while (ienum.MoveNext())
                    {
                        navigator = ienum.Current;

                        // Only the max attribute of RptEnabled is read, and it is stored as client
                        // on the block at the same position, following the same positional pairing
                        // as TrgOps.
                        reportControlBlocks[l].client = navigator.GetAttribute("max", "");
                        l++;
                    }
                }
                else
                {
                    NodeNotFoundErrorMsg(tempxpath, filepath);
                }

                tempxpath = "//SCL/ReportControl/OptFields";
                ienum = navigator.Select("//SCL/ReportControl/OptFields");
                if (ienum.Count > 0)
                {
                    int l = 0;
                    while (ienum.MoveNext())
                    {
                        navigator = ienum.Current;

                        // OptFields values are taken as attribute strings and are not parsed; an
                        // attribute that is absent gives an empty string from GetAttribute, not
                        // null.
                        reportControlBlocks[l].seq = navigator.GetAttribute("seqNum", "");
                        reportControlBlocks[l].overflow = navigator.GetAttribute("bufOvfl", "");
                        reportControlBlocks[l].resoncode = navigator.GetAttribute("reasonCode", "");
                        reportControlBlocks[l].entryID = navigator.GetAttribute("entryID", "");
                        reportControlBlocks[l].timestamp = navigator.GetAttribute("timeStamp", "");
                        reportControlBlocks[l].dataset = navigator.GetAttribute("dataSet", "");
                        reportControlBlocks[l].dataref = navigator.GetAttribute("dataRef", "");
                        reportControlBlocks[l].configref = navigator.GetAttribute("configRef", "");
                        l++;
                    }
                }
                else
                {
                    NodeNotFoundErrorMsg(tempxpath, filepath);
                }

                // The array is published only after all three child sections have been handled, so
                // the field never points at a partly filled array from this call.
                _reportControlBlock = reportControlBlocks;

                
            }

        }


    }
} 
