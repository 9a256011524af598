/*
 * Reads a communication-address XML export into parser fields used elsewhere in RCAParserXML.
 * CommunicationParsing loads the file, reads event masks and checks that an ETHERNET communication
 * board is configured. It then reads driver, TCP/IP, time synchronization and protocol settings,
 * throwing when the board or protocol type is missing. SwitchingObjectParsing handles two kinds of
 * switching object, 2-2 and 4-4 H-Bridge, loading the file separately for each. For each kind it
 * counts matching nodes in one pass, sizes an array from that count, and fills one SwitchingObject
 * per match in a second pass with the same filter. Two helpers map numeric sensor channel codes to
 * DOI names.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

using DRAVEVIO.SCLTool.Core;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.CIDExport;
using DRAVEVIO.SCLTool.CIDExportForSCD;
using System.Threading;
namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {
        /// <summary>
        /// Maps a voltage channel code to a DOI name: 1 to 3 give the PhV entries for phases A to
        /// C, 4 to 6 the PPV phase pairs, and 7 the neutral. Any other value, including null,
        /// returns an empty string. Example: "5" gives "PPV.PhsBC".
        /// </summary>
        private string GetDOINameForVoltageSensor(string value)
        {
             string retValue = string.Empty;
             
                switch (value)
                { 
                    case "1":
                        retValue = "PhV.PhsA";
                        break;
                    case "2":
                        retValue = "PhV.PhsB";
                        break;
                    case "3":
                        retValue = "PhV.PhsC";
                        break;
                    case "4":
                        retValue = "PPV.PhsAB";
                        break;
                    case "5":
                        retValue = "PPV.PhsBC";
                        break;
                    case "6":
                        retValue = "PPV.PhsCA";
                        break;
                    case "7":
                        retValue = "PhV.neut";
                        break;
                }
                return retValue;
           
        }

        /// <summary>
        /// Maps a current channel code to a DOI name under A: 1 to 3 give phases A to C and 7 the
        /// neutral, matching the codes of the voltage helper. 4 to 6 and any other value return an
        /// empty string.
        /// </summary>
        private string GetDOINameForCurrentSensor(string value)
        {
            string retValue = string.Empty;
            
                switch (value)
                {
                    case "1":
                        retValue = "A.PhsA";
                        break;
                    case "2":
                        retValue = "A.PhsB";
                        break;
                    case "3":
                        retValue = "A.PhsC";
                        break;
                    case "7":
                        retValue = "A.neut";
                        break;
                }
                return retValue;
          
        }

        /// <summary>
        /// Fills the communication fields from the file at Importedfile. The order matters: the
        /// ETHERNET board search decides cm, and every settings read sits inside the test for the
        /// Communication related register node. A file without that node therefore skips all
        /// settings and ends in the board exception at the end. Any exception raised here is
        /// rethrown to the caller by the catch.
        /// </summary>
        private void CommunicationParsing(string Importedfile)
        {
            // Locate holds the XPath of the current read. It is also handed to GetAttrribute and
            // NodeNotFoundErrorMsg, so it must be set before each of those calls.
            string Locate = string.Empty;                
            try
            {
              
            
                XmlDocument _myXmlDocument = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the file.
                _myXmlDocument.XmlResolver = null;
                string filename = Importedfile;

                _myXmlDocument.Load(filename);

                // Only the presence of the Faultrecorder node matters; its content is not read.
                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Faultrecorder']";

                 XmlNode xmlNodeComunication = _myXmlDocument.SelectSingleNode(Locate);
                
                             
                
                if (xmlNodeComunication != null)
                {
                    _faultRecorder = true;
                }
                else
                {
                    _faultRecorder = false;
                }

                  Locate = "//REF542plusCommunicationAddresses/Node[@Name='REF global event handling']/Node[@Level='1']/Address[@Name='Enabled event 0 to 15']";
                 // Each event-mask range is read into its own field, so the order of these five
                 // reads has no effect on the result.
                 _systemEvents = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,false);

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='REF global event handling']/Node[@Level='1']/Address[@Name='Enabled event 32 to 47']";
                 _systemEvents1 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true, false);

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='REF global event handling']/Node[@Level='1']/Address[@Name='Enabled event 64 to 79']";
                 _systemEvents2 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true, false);

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='REF global event handling']/Node[@Level='1']/Address[@Name='Enabled event 16 to 31']";
                 _systemEvents16to31 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true, false);

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='REF global event handling']/Node[@Level='1']/Address[@Name='Enabled event 48 to 63']";
                 _systemEvents48to63 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true, false);

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']";
                XmlNode ss = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);
                 // cm stays true until a board named ETHERNET is found. If it is still true after
                 // the search, the file has no Ethernet board and the method throws.
                 bool cm = true;

                 if (ss != null)
                 {

                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node[@Name='Communication board configuration']";
                     XmlNode cmNode = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);
                     if (cmNode != null)
                     {
                         // Every child of the board configuration is checked and must carry a Name
                         // attribute, since it is read without a check. The loop does not stop at
                         // the first match.
                         int framecount = cmNode.ChildNodes.Count;
                         if (framecount > 0)
                         {
                             for (int index = 0; index < framecount; index++)
                             {
                                 string cmName = cmNode.ChildNodes[index].Attributes["Name"].Value;
                                 if (cmName == "ETHERNET")
                                 {
                                     // Set on each ETHERNET match; the value is fixed, not read
                                     // from the file.
                                     _proto = "0";
                                     cm = false;
                                 }
                             }
                         }
                     }
                     // Throws when the board configuration node is missing or lists no ETHERNET
                     // child; the settings below are then never read.
                     string errorMsg = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_260");
                     if (cm)
                     {
                         throw new Exception(errorMsg);
                     }

                 // The Ethernet groups are looked up under any child of the register that has an
                 // ETHERNET node, with one Node level between each step.
                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Driver settings']";
                 XmlNode xmlNodeCommLink = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);

                 if (xmlNodeCommLink == null)
                 {
                     // A missing group is passed to NodeNotFoundErrorMsg, and the fields it would
                     // fill are not assigned here.
                     NodeNotFoundErrorMsg(Locate, Importedfile);
                 }
                 else
                 {


                     // Check for DUO Driver nodes

                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Driver settings']/Address[@Name='Topology']";
                     // Topology and single channel number both come from the driver settings
                     // group.
                     _duoDriver = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);

                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Driver settings']/Address[@Name='Single Channel number']";
                     _topologyChannel = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                 }
                      

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']";
                 XmlNode xmlNodeCommLink1 = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);
                 if (xmlNodeCommLink1 == null)
                 {
                     NodeNotFoundErrorMsg(Locate, Importedfile);
                 }
                 else
                 {

                 
                     // Address names must match the file text exactly, including the double spaces
                     // in the subnet mask and default gateway names below.
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='IP address port 1']";
                     _ip1 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='IP address port 2']";
                     _ip2 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                     
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='Subnet mask  port 1']";
                     _subnet1 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='Subnet mask  port 2']";
                     _subnet2 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);

                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='Default gateway  port 1']";
                     _gateway1 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='TCP/IP settings']/Address[@Name='Default gateway  port 2']";
                     _gateway2 = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);  
                 }

                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Time Synchronization setting']";
                 XmlNode xmlNodeCommLink_TimeSync = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);
                 if (xmlNodeCommLink_TimeSync == null)
                 {
                     NodeNotFoundErrorMsg(Locate, Importedfile);
                 }
                 else
                 {
                     // Only the SNTP client flag is read from the time synchronization group.
                     Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Time Synchronization setting']/Address[@Name='SNTP client enabled']";
                     _sntpclientEnable = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true,true);
                 }
                
                 Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Status']";
                XmlNode xmlNodeCommunication_NetworkBindStatus = _myXmlDocument.DocumentElement.SelectSingleNode(Locate);
                if (xmlNodeCommunication_NetworkBindStatus == null)
                {
                    NodeNotFoundErrorMsg(Locate, Importedfile);
                }
                else
                {

                    Locate = "//REF542plusCommunicationAddresses/Node[@Name='Communication related register']/Node/Node[@Name='ETHERNET']/Node/Node[@Name='Status']/Address[@Name='Protocol type']";
                    _protocolType = GetAttrribute(_myXmlDocument, filename, Locate, "Value", true, true);
                    string _errormsgprotocoltype = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_277");
                    // An empty or 0x0000 protocol type raises an exception with a resource
                    // message, which stops parsing.
                    if (_protocolType == "" || _protocolType == "0x0000")
                        throw new Exception(_errormsgprotocoltype);
                }

                 }
                 // Covers the case where the Communication related register node is missing
                 // altogether, which leaves cm true.
                 string boardErrorMsg
              = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_260");
                 if (cm)
                 {
                     throw new Exception(boardErrorMsg);
                 }
            }
            
            catch (Exception ex)
            {
                // Passes every exception on to the caller; nothing is recovered here.
                throw ex;

            }           



        }

        /// <summary>
        /// Builds _switchingObjectdummy from the 2-2 switching objects and _switchingObjectdummy44
        /// from the 4-4 H-Bridge objects, and sets the two length fields. Each block runs two
        /// passes over the Level 2 nodes under Switch object related register. The first pass
        /// counts matches to size the array; the second fills it using the same filter, so the two
        /// tests must stay identical or the write index can run past the array end. The first block
        /// must set _swichingObjectLength before the second adds to it.
        /// </summary>
        private void SwitchingObjectParsing(string Importedfile)
        {
            string Locate = string.Empty;
            string filename = Importedfile;
            // These flags record whether the single-command group of the current object has V15
            // and V16 addresses; they are recomputed for each object.
            bool isConfIllegal = false;
            bool isDirIllegal = false;
            
            
            //Switching Object with disconnector - Double point commands and status through direct output write
            try
            {
                XPathDocument _myXpath;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are parsed, but with no resolver, external ones are not loaded.
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(filename, readerSettings))
                {
                    _myXpath = new XPathDocument(reader);
                }
                // Counting pass: a node counts when its Name starts with Switching object,
                // contains 2-2, and the node has an Additional Status Indication child.
                XPathNavigator _myNavigator = _myXpath.CreateNavigator();
                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Level='2']";
                XPathNodeIterator _myIterator = _myNavigator.Select(Locate);

                string _filterString = string.Empty;
                int length = 0;
                while (_myIterator.MoveNext())
                {
                    // Queries starting with // search the whole document from any navigator, so
                    // moving _myNavigator to the current node does not narrow them; each one names
                    // its object explicitly by filtercond.
                    _myNavigator = _myIterator.Current;
                    _filterString = GetAttrribute(_myNavigator,filename, Locate, "Name", true);
                    if (_filterString != null && _filterString.StartsWith("Switching object") && (_filterString.Contains("2-2")))
                    {
                        XPathNodeIterator _MyFin = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + _filterString + "']/Node[@Name='Additional Status Indication']");
                        if (_MyFin.Count > 0)
                        {
                            length++;
                        }                       
                    }                     
                }
                
                _swichingObjectLength = length;
                // A new iterator is needed because the counting pass has consumed the first one.
                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Level='2']";
                
                _myIterator = _myNavigator.Select(Locate);
                // Sized from the counting pass; length is reset and reused as the write index.
                SwitchingObject[] _switchingObject = new SwitchingObject[length];
                length = 0;
                string filtercond;
              
       
                while (_myIterator.MoveNext())
                {
                    _myNavigator = _myIterator.Current;
                    string items = string.Empty;
                    items = GetAttrribute(_myNavigator,filename, Locate, "Name", true);
                    filtercond = GetAttrribute(_myNavigator,filename, Locate, "Name", true);
                    // Same test as the counting pass, so at most length objects are written.
                    if (filtercond != null && filtercond.StartsWith("Switching object") && (filtercond.Contains("2-2")) && _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Additional Status Indication']").Count > 0)
                    {

                            _switchingObject[length] = new SwitchingObject();
                            Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Additional Status Indication']";
                            XPathNodeIterator addStatus = _myNavigator.Select(Locate);
                            // Always true here, because the outer condition already required this
                            // node.
                            if (addStatus.Count > 0)
                            {
                                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Interlocked (position independant)']";
                                XPathNodeIterator _MySubIterator = _myNavigator.Select(Locate);
                                if (_MySubIterator.Count > 0)
                                {
                                    // The H variant is detected by substring. Its name is set to
                                    // Switching object 2-2 H; every other object gets Switching
                                    // object 2-2.
                                    if (filtercond.Contains("Switching object 2-2 H"))
                                    {
                                        _switchingObject[length].swobjectname = "Switching object 2-2 H";
                                    }
                                    else
                                    {
                                        _switchingObject[length].swobjectname = "Switching object 2-2";
                                    }

                                    while (_MySubIterator.MoveNext())
                                    {
                                        _myNavigator = _MySubIterator.Current;
                                        // DataCategory loses its first character before it is
                                        // stored; an empty or missing value is stored as read.
                                        string open_dc = GetAttrribute(_myNavigator, filename, Locate, "DataCategory", true);
                                        if (open_dc != null && open_dc != "")
                                        {
                                            open_dc = GetAttrribute(_myNavigator, filename, Locate, "DataCategory", true).Substring(1);
                                        }

                                        // EventNumber has every E removed and is kept whole in
                                        // open_eventnumber, then split on spaces into off and on
                                        // parts. Example: "E12 E13" becomes "12 13", so off is
                                        // "12" and on is "13". A single number leaves both parts
                                        // empty. A value made only of E characters becomes empty
                                        // and also clears both parts.
                                        string open_ev = GetAttrribute(_myNavigator, filename, Locate, "EventNumber", true);
                                        if (open_ev != null && open_ev != "")
                                        {

                                            open_ev = open_ev.Replace("E", "");
                                            _switchingObject[length].open_eventnumber = open_ev;
                                            if (open_ev != null && open_ev != "")
                                            {
                                                string[] temp = open_ev.ToString().Split(" ".ToCharArray());
                                                if (temp != null && temp.Length > 1)
                                                {
                                                    _switchingObject[length].open_eventnumber_off = temp[0];
                                                    _switchingObject[length].open_eventnumber_on = temp[1];
                                                }
                                                else
                                                {
                                                    _switchingObject[length].open_eventnumber_off = string.Empty;
                                                    _switchingObject[length].open_eventnumber_on = string.Empty;
                                                }
                                            }
                                            else
                                            {
                                                _switchingObject[length].open_eventnumber_off = string.Empty;
                                                _switchingObject[length].open_eventnumber_on = string.Empty;
                                            }

                                        }
                                        
                                        // If several addresses match, each field keeps the value
                                        // from the last one.
                                        _switchingObject[length].dio_dc = open_dc;
                                    }
                                    Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Interlocked (position independant)']";
                                    _MySubIterator = _myNavigator.Select(Locate);
                                    if (_MySubIterator.Count > 0)
                                    {
                                        while (_MySubIterator.MoveNext())
                                        {
                                            _myNavigator = _MySubIterator.Current;

                                            // Channel number of the open interlocked address;
                                            // again the last match wins.
                                            _switchingObject[length].dio_chnannel = GetAttrribute(_myNavigator, filename, Locate, "ChannelNumber", true);
                                        }
                                    }
                                    else
                                    {
                                        NodeNotFoundErrorMsg(Locate, Importedfile);
                                    }

                                    // H variants get es_ set to "0" without reading the
                                    // configuration. Other objects take es_ from the Kind of
                                    // switching device value, if present.
                                    if (filtercond.Contains("Switching object 2-2 H"))
                                    {
                                        _switchingObject[length].es_ = "0";
                                    }
                                    else
                                    {
                                        Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Configuration']/Address[@Name='Kind of switching device']";
                                        _MySubIterator = _myNavigator.Select(Locate);
                                        if (_MySubIterator.Count > 0)
                                        {
                                            while (_MySubIterator.MoveNext())
                                            {
                                                _myNavigator = _MySubIterator.Current;
                                                _switchingObject[length].es_ = GetAttrribute(_myNavigator, filename, Locate, "Value", true);
                                            }
                                        }
                                        else
                                        {
                                            NodeNotFoundErrorMsg(Locate, Importedfile);
                                        }
                                    }
                                    // The close interlocked address fills dic and the close event
                                    // fields with the same DataCategory and EventNumber rules as
                                    // the open one. When it is missing, those fields stay unset.
                                    Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Additional Status Indication']/Address[@Name='Close Interlocked (position independant)']";
                                    _MySubIterator = _myNavigator.Select(Locate);
                                    if (_MySubIterator.Count > 0)
                                    {
                                        while (_MySubIterator.MoveNext())
                                        {
                                            _myNavigator = _MySubIterator.Current;
                                            // _strTemp is a class field used as scratch space, so
                                            // after this method it still holds the last close
                                            // DataCategory read.
                                            _strTemp = GetAttrribute(_myNavigator, filename, Locate, "DataCategory", true);
                                            if (_strTemp != null && _strTemp != "")
                                            {
                                                _strTemp = _strTemp.Substring(1);
                                            }

                                            _switchingObject[length].dic = _strTemp;
                                            string close_ev = GetAttrribute(_myNavigator, filename, Locate, "EventNumber", true);
                                            if (close_ev != null && close_ev != "")
                                            {

                                                close_ev = close_ev.Replace("E", "");
                                                _switchingObject[length].close_eventnumber = close_ev;
                                                if (close_ev != null && close_ev != "")
                                                {
                                                    string[] temp = close_ev.ToString().Split(" ".ToCharArray());
                                                    if (temp != null && temp.Length > 1)
                                                    {
                                                        _switchingObject[length].close_eventnumber_off = temp[0];
                                                        _switchingObject[length].close_eventnumber_on = temp[1];
                                                    }
                                                    else
                                                    {
                                                        _switchingObject[length].close_eventnumber_off = string.Empty;
                                                        _switchingObject[length].close_eventnumber_on = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    _switchingObject[length].close_eventnumber_off = string.Empty;
                                                    _switchingObject[length].close_eventnumber_on = string.Empty;
                                                }

                                            }
                                        }
                                      
                                    }
                                    else
                                    {
                                        NodeNotFoundErrorMsg(Locate, Importedfile);
                                    }
                                }
                                else
                                {
                                    // Reached when Additional Status Indication lacks the open
                                    // interlocked address. The object then gets only the mask and
                                    // SynchroCheck values below.
                                    NodeNotFoundErrorMsg(Locate, Importedfile);
                                }
                            }
                            // The mask node name contains a newline character in the query, which
                            // must match the attribute in the file exactly. Each of the four masks
                            // is optional; a missing one leaves its field unset.
                            XPathNodeIterator _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 1 to 16']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator = _MyMaskIterator.Current;
                                    _switchingObject[length].switchingMask1 = GetAttrribute(_myNavigator,filename, Locate, "Value", true);

                                }

                            }
                            _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 17 to 32']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator = _MyMaskIterator.Current;
                                    _switchingObject[length].switchingMask2 = GetAttrribute(_myNavigator,filename, Locate, "Value", true);
                                }
                            }
                            _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 33 to 48']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator = _MyMaskIterator.Current;
                                    _switchingObject[length].switchingMask3 = GetAttrribute(_myNavigator,filename, Locate, "Value", true);
                                }
                            }
                            _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 49 to 64']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator = _MyMaskIterator.Current;
                                    _switchingObject[length].switchingMask4 = GetAttrribute(_myNavigator,filename, Locate, "Value", true);

                                }
                            }
                            

                            // A V15 DataCategory address at level 4 of the direct output write
                            // commands sets isConfIllegal; the next query does the same for V16
                            // and isDirIllegal.
                            _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Single commands (Direct output write)']/Node[@Level='4']/Address[@DataCategory='V15']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                isConfIllegal = true;
                            }
                            else
                            {
                                isConfIllegal = false;
                            }


                            _MyMaskIterator = _myNavigator.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond + "']/Node[@Name='Single commands (Direct output write)']/Node[@Level='4']/Address[@DataCategory='V16']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                isDirIllegal = true;
                            }
                            else
                            {
                                isDirIllegal = false;
                            }

                            // SynchroCheck is true only when both the V15 and the V16 address were
                            // found for this object.
                            if (isConfIllegal && isDirIllegal != false)
                            {
                                _switchingObject[length].SynchroCheck = true;
                            }
                            else
                            {
                                _switchingObject[length].SynchroCheck = false;
                            }

                        // Advances the write index only for objects that passed the filter.
                        length++;
                    }
                }
               
                // The field is assigned only after the loop finishes, so an exception leaves its
                // earlier array in place.
                _switchingObjectdummy = _switchingObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //Switching Object with disconnector - Earth Switch double point commands and status through direct output write
            try
            {
                // The 4-4 H-Bridge block reloads the file independently of the first block, with
                // the same reader settings.
                XPathDocument _myXpath44;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(Importedfile, readerSettings))
                {
                    _myXpath44 = new XPathDocument(reader);
                }
                XPathNavigator _myNavigator44 = _myXpath44.CreateNavigator();
                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Level='2']";
                XPathNodeIterator _myIterator44 = _myNavigator44.Select(Locate);

                string _filterString44 = string.Empty;
                int length44 = 0;
                while (_myIterator44.MoveNext())
                {
                    _myNavigator44 = _myIterator44.Current;
                    _filterString44 = GetAttrribute(_myNavigator44, filename, Locate, "Name", true);
                    // Counts nodes whose Name starts with Switching object and contains 4-4
                    // H-Bridge, and that have the Open Disconnector Interlocked address. The fill
                    // pass repeats this exact test.
                    if (_filterString44 != null && _filterString44.StartsWith("Switching object") && (_filterString44.Contains("4-4 H-Bridge")))
                    {
                        XPathNodeIterator _MyFin = _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + _filterString44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Disconnector Interlocked (position independant)']");
                        if (_MyFin.Count > 0)
                        {
                            length44++;
                        }                       
                    }                     
                }                
                _swichingObjectLength44 = length44;
                // Each 4-4 object counts twice in the total, added to the 2-2 count. Example: 3
                // two-two objects and 2 four-four objects give 3 + 2 + 2 = 7.
                _swichingObjectLength = (_swichingObjectLength + length44) + length44;
                
                // Finding no switching objects of either kind appends a resource message to
                // _errorMsg instead of throwing, so parsing continues.
                if (_swichingObjectLength == 0)
                {
                    Locate = Locate.Replace("@", "");
                    string errorMsg = GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_IM_202");
                    _errorMsg += errorMsg + "\n\n";
                }

                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Level='2']";
                
                _myIterator44 = _myNavigator44.Select(Locate);
                // Sized from the 4-4 count; length44 is reset and reused as the write index.
                SwitchingObject[] _switchingObject44 = new SwitchingObject[length44];
                length44 = 0;
                string filtercond44;               


                while (_myIterator44.MoveNext())
                { 
                    _myNavigator44 = _myIterator44.Current;
                    
                  
                    string items = string.Empty;
                    items = GetAttrribute(_myNavigator44, filename, Locate, "Name", true);
                    filtercond44 = GetAttrribute(_myNavigator44, filename, Locate, "Name", true);
                   
                    

                    if (filtercond44 != null && filtercond44.StartsWith("Switching object") && filtercond44.Contains("4-4 H-Bridge") && _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Disconnector Interlocked (position independant)']").Count > 0)
                    {
                                Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']";
                                XPathNodeIterator addStatus44 = _myNavigator44.Select(Locate);
                                if (addStatus44.Count > 0)
                                {
                                    Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Disconnector Interlocked (position independant)']";
                                    XPathNodeIterator _MySubIterator = _myNavigator44.Select(Locate);
                                    if (_MySubIterator.Count > 0)
                                    {
                                        // Objects are created only here, once the Open
                                        // Disconnector address is confirmed. The outer filter
                                        // guarantees this branch, so every slot up to the write
                                        // index is filled.
                                        _switchingObject44[length44] = new SwitchingObject(); 
                                        // Names of 24 or more characters are cut to their first
                                        // 22. For a name beginning Switching object 4-4 H-Bridge
                                        // this gives Switching object 4-4 H. Shorter names leave
                                        // swobjectname unset.
                                        if (filtercond44 != null && filtercond44.Length > 23)
                                        {


                                            _switchingObject44[length44].swobjectname = filtercond44.Substring(0, 22);
                                        }
                                        while (_MySubIterator.MoveNext())
                                        {
                                            _myNavigator44 = _MySubIterator.Current;
                                            // The open disconnector address fills dio_dc and the
                                            // open event fields, using the same DataCategory and
                                            // EventNumber rules as the 2-2 objects.
                                            string open_dc = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true);
                                            if (open_dc != null && open_dc != "")
                                            {
                                                open_dc = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true).Substring(1);
                                            }

                                            string open_ev = GetAttrribute(_myNavigator44, filename, Locate, "EventNumber", true);
                                            if (open_ev != null && open_ev != "")
                                            {

                                                open_ev = open_ev.Replace("E", "");
                                                _switchingObject44[length44].open_eventnumber = open_ev;
                                                if (open_ev != null && open_ev != "")
                                                {
                                                    string[] temp = open_ev.ToString().Split(" ".ToCharArray());
                                                    if (temp != null && temp.Length > 1)
                                                    {
                                                        _switchingObject44[length44].open_eventnumber_off = temp[0];
                                                        _switchingObject44[length44].open_eventnumber_on = temp[1];
                                                    }
                                                    else
                                                    {
                                                        _switchingObject44[length44].open_eventnumber_off = string.Empty;
                                                        _switchingObject44[length44].open_eventnumber_on = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    _switchingObject44[length44].open_eventnumber_off = string.Empty;
                                                    _switchingObject44[length44].open_eventnumber_on = string.Empty;
                                                }

                                            }
                                            
                                            _switchingObject44[length44].dio_dc = open_dc;
                                        }
                                        Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Disconnector Interlocked (position independant)']";
                                        _MySubIterator = _myNavigator44.Select(Locate);
                                        if (_MySubIterator.Count > 0)
                                        {
                                            while (_MySubIterator.MoveNext())
                                            {
                                                _myNavigator44 = _MySubIterator.Current;

                                                _switchingObject44[length44].dio_chnannel = GetAttrribute(_myNavigator44, filename, Locate, "ChannelNumber", true);
                                            }
                                        }
                                        else
                                        {
                                            NodeNotFoundErrorMsg(Locate, Importedfile);
                                        }
                                        // es_ here, and es_2 below, are fixed values for the
                                        // disconnector and earth parts, not read from the file.
                                        _switchingObject44[length44].es_ = "40";

                                        // The close disconnector address fills dic and the close
                                        // event fields. A missing address leaves them unset and is
                                        // reported.
                                        Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Close Disconnector Interlocked (position independant)']";
                                        _MySubIterator = _myNavigator44.Select(Locate);
                                        if (_MySubIterator.Count > 0)
                                        {
                                            while (_MySubIterator.MoveNext())
                                            {
                                                _myNavigator44 = _MySubIterator.Current;
                                                _strTemp = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true);
                                                if (_strTemp != null && _strTemp != "")
                                                {
                                                    _strTemp = _strTemp.Substring(1);
                                                }
                                                
                                                _switchingObject44[length44].dic = _strTemp;
                                                string close_ev = GetAttrribute(_myNavigator44, filename, Locate, "EventNumber", true);
                                                if (close_ev != null && close_ev != "")
                                                {

                                                    close_ev = close_ev.Replace("E", "");
                                                    _switchingObject44[length44].close_eventnumber = close_ev;
                                                    if (close_ev != null && close_ev != "")
                                                    {
                                                        string[] temp = close_ev.ToString().Split(" ".ToCharArray());
                                                        if (temp != null && temp.Length > 1)
                                                        {
                                                            _switchingObject44[length44].close_eventnumber_off = temp[0];
                                                            _switchingObject44[length44].close_eventnumber_on = temp[1];
                                                        }
                                                        else
                                                        {
                                                            _switchingObject44[length44].close_eventnumber_off = string.Empty;
                                                            _switchingObject44[length44].close_eventnumber_on = string.Empty;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _switchingObject44[length44].close_eventnumber_off = string.Empty;
                                                        _switchingObject44[length44].close_eventnumber_on = string.Empty;
                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            NodeNotFoundErrorMsg(Locate, Importedfile);
                                        }
                                        // The earth-switch addresses fill the fields ending in 2
                                        // with the same parsing rules. The disconnector fields
                                        // above are not touched.
                                        Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Earth Interlocked (position independant)']";
                                        _MySubIterator = _myNavigator44.Select(Locate);
                                        if (_MySubIterator.Count > 0)
                                        {
                                            while (_MySubIterator.MoveNext())
                                            {
                                                _myNavigator44 = _MySubIterator.Current;
                                                string open_dc2 = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true);
                                                if (open_dc2 != null && open_dc2 != "")
                                                {
                                                    open_dc2 = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true).Substring(1);
                                                }

                                                string open_ev2 = GetAttrribute(_myNavigator44, filename, Locate, "EventNumber", true);
                                                if (open_ev2 != null && open_ev2 != "")
                                                {

                                                    open_ev2 = open_ev2.Replace("E", "");
                                                    _switchingObject44[length44].open_eventnumber2 = open_ev2;
                                                    if (open_ev2 != null && open_ev2 != "")
                                                    {
                                                        string[] temp = open_ev2.ToString().Split(" ".ToCharArray());
                                                        if (temp != null && temp.Length > 1)
                                                        {
                                                            _switchingObject44[length44].open_eventnumber_off2 = temp[0];
                                                            _switchingObject44[length44].open_eventnumber_on2 = temp[1];
                                                        }
                                                        else
                                                        {
                                                            _switchingObject44[length44].open_eventnumber_off2 = string.Empty;
                                                            _switchingObject44[length44].open_eventnumber_on2 = string.Empty;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _switchingObject44[length44].open_eventnumber_off2 = string.Empty;
                                                        _switchingObject44[length44].open_eventnumber_on2 = string.Empty;
                                                    }

                                                }
                                                
                                                _switchingObject44[length44].dio_dc2 = open_dc2;
                                            }
                                            Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Open Earth Interlocked (position independant)']";
                                            // No count check here, since the enclosing test has
                                            // already found this address.
                                            _MySubIterator = _myNavigator44.Select(Locate);
                                            while (_MySubIterator.MoveNext())
                                            {
                                                _myNavigator44 = _MySubIterator.Current;

                                                _switchingObject44[length44].dio_chnannel2 = GetAttrribute(_myNavigator44, filename, Locate, "ChannelNumber", true);
                                            }
                                            _switchingObject44[length44].es_2 = "42";
                                            Locate = "//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Additional Status Indication']/Address[@Name='Close Earth Interlocked (position independant)']";
                                            _MySubIterator = _myNavigator44.Select(Locate);
                                            if (_MySubIterator.Count > 0)
                                            {
                                                while (_MySubIterator.MoveNext())
                                                {
                                                    _myNavigator44 = _MySubIterator.Current;
                                                    _strTemp = GetAttrribute(_myNavigator44, filename, Locate, "DataCategory", true);
                                                    if (_strTemp != null && _strTemp != "")
                                                    {
                                                        // Unlike dic, dic2 is assigned only when
                                                        // DataCategory is non-empty, so an empty value
                                                        // leaves dic2 unset.
                                                        _switchingObject44[length44].dic2 = _strTemp.Substring(1);
                                                    }

                                                    string close_ev2 = GetAttrribute(_myNavigator44, filename, Locate, "EventNumber", true);
                                                    if (close_ev2 != null && close_ev2 != "")
                                                    {

                                                        close_ev2 = close_ev2.Replace("E", "");
                                                        _switchingObject44[length44].close_eventnumber2 = close_ev2;
                                                        if (close_ev2 != null && close_ev2 != "")
                                                        {
                                                            string[] temp = close_ev2.ToString().Split(" ".ToCharArray());
                                                            if (temp != null && temp.Length > 1)
                                                            {
                                                                _switchingObject44[length44].close_eventnumber_off2 = temp[0];
                                                                _switchingObject44[length44].close_eventnumber_on2 = temp[1];
                                                            }
                                                            else
                                                            {
                                                                _switchingObject44[length44].close_eventnumber_off2 = string.Empty;
                                                                _switchingObject44[length44].close_eventnumber_on2 = string.Empty;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            _switchingObject44[length44].close_eventnumber_off2 = string.Empty;
                                                            _switchingObject44[length44].close_eventnumber_on2 = string.Empty;
                                                        }

                                                    }
                                                }
                                            }
                                            else
                                            {
                                                NodeNotFoundErrorMsg(Locate, Importedfile);
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the Open Earth Interlocked address is
                                            // missing; all earth fields then stay unset.
                                            NodeNotFoundErrorMsg(Locate, Importedfile);
                                        }
                                    }
                                    else
                                    {
                                        NodeNotFoundErrorMsg(Locate, Importedfile);
                                    }
                                }
                            
                            // The four event masks are read for each 4-4 object as for the 2-2
                            // objects. No SynchroCheck value is set for these objects.
                            XPathNodeIterator _MyMaskIterator = _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 1 to 16']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator44 = _MyMaskIterator.Current;
                                    _switchingObject44[length44].switchingMask1 = GetAttrribute(_myNavigator44,filename, Locate, "Value", true);

                                }

                            }
                            _MyMaskIterator = _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 17 to 32']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator44 = _MyMaskIterator.Current;
                                    _switchingObject44[length44].switchingMask2 = GetAttrribute(_myNavigator44,filename, Locate, "Value", true);
                                }
                            }
                            _MyMaskIterator = _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 33 to 48']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator44 = _MyMaskIterator.Current;
                                    _switchingObject44[length44].switchingMask3 = GetAttrribute(_myNavigator44,filename, Locate, "Value", true);
                                }
                            }
                            _MyMaskIterator = _myNavigator44.Select("//REF542plusCommunicationAddresses/Node[@Name='Binary IO and switching objects']/Node[@Name='Switch object related register']/Node[@Name='" + filtercond44 + "']/Node[@Name='Event mask of object\n(Status of enabled/blocked events)']/Address[@Name='Enabled event 49 to 64']");
                            if (_MyMaskIterator.Count > 0)
                            {
                                while (_MyMaskIterator.MoveNext())
                                {
                                    _myNavigator44 = _MyMaskIterator.Current;
                                    _switchingObject44[length44].switchingMask4 = GetAttrribute(_myNavigator44, filename, Locate, "Value", true);

                                }
                            }
                            
                                // Advances the write index only after a matching object has been
                                // filled.
                                length44++;
                    }                    
                }
                // As in the first block, the field is assigned only after the loop completes
                // without an exception.
                _switchingObjectdummy44 = _switchingObject44;                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
