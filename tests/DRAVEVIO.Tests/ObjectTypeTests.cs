/*
 * Exercises the object type the host loads, called as the host calls it, on nodes of a PCMKernel
 * that each test builds for itself. The static constructor copies the object type's data folders
 * and icon beside the assemblies xunit runs, because the object type reads them from beside its
 * own assembly. Ied registers a new object type in a new kernel and adds a root IED node to one
 * structure, which it makes active. Function and LogicalNode add child nodes that carry the
 * function ID and revision by which parameter descriptions are found. NewLog redirects the static
 * host log so a test can read what was logged, and DialogCloser closes the modal dialogs that
 * verbs open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.REF542Plus.CP.CommunicationWizard;
using DRAVEVIO.PCM.REF542Plus.CP.DR;
using DRAVEVIO.PCM.REF542Plus.CP.Object;
using DRAVEVIO.PCM.REF542Plus.CP.PST;
using DRAVEVIO.PCM.REF542Plus.CP.PSTool;
using DRAVEVIO.PCM.Utility.Logging;
using PCMHost;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 004 REF542Plus, the object type the host loads: called as the host calls it, on nodes of the
    /// host stand-in's kernel, with the object type's own files (Parameters, Communication,
    /// Documents) beside its assembly.
    /// </summary>
    public class ObjectTypeTests
    {
        /// <summary>
        /// Property table of the IED node that the setting-group test writes the IED password into.
        /// </summary>
        private const string PasswordTable = "PD - operator - Common Settings";

        /// <summary>
        /// The plug-in reads its files beside its assembly, where the build puts them; xunit runs a
        /// shadow copy of the assemblies, so the files are put beside those copies too.
        /// </summary>
        static ObjectTypeTests()
        {
            // Copies go beside both assemblies, the object type's and this test assembly's, since
            // under shadow copying either can lie in a folder other than BaseDirectory.
            foreach (Assembly assembly in new Assembly[] { typeof(REF542Plus).Assembly, typeof(ObjectTypeTests).Assembly })
            {
                string target = Path.GetDirectoryName(assembly.Location);
                // Searches every file under the build output recursively, so the nested
                // Parameters, Communication and Documents folders come along.
                foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*", SearchOption.AllDirectories))
                {
                    // Builds the path relative to the output folder: for example,
                    // base/Parameters/a.xml becomes Parameters/a.xml, which keeps its subfolders
                    // under the target.
                    string name = file.Substring(AppDomain.CurrentDomain.BaseDirectory.Length).TrimStart(Path.DirectorySeparatorChar);
                    if (name == "REF542Plus.ico" || name.StartsWith("Parameters") || name.StartsWith("Communication") || name.StartsWith("Documents"))
                    {
                        // File.Copy does not create folders, so the file's folder is made first;
                        // overwrite true lets a later run replace the files a previous run left.
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(target, name)));
                        File.Copy(file, Path.Combine(target, name), true);
                    }
                }
            }
        }

        /// <summary>
        /// A kernel of the product that has loaded a REF542Plus, and an IED node of that type in the
        /// structure (a root node).
        /// </summary>
        private static PCMNavigatorStructureObject Ied(string productID, DataStructureType structure, out REF542Plus objectType)
        {
            // Each call builds a new kernel, so nodes, tools and the active structure are not
            // shared between calls.
            PCMKernel kernel = new PCMKernel(productID, Path.GetTempPath());
            objectType = new REF542Plus();
            kernel.AddObjectType(objectType);
            // The IED's structure becomes the active one; the object type's tool list depends on
            // which structure is active, as the first test shows.
            kernel.Navigator.ActiveStructure = kernel.Navigator.GetStructure(structure);
            DataStructureObject dso = new DataStructureObject(DataStructureObjectType.IED);
            dso.CreatePropertySpec(new PropertySpec("IEDType", "System.String"));
            dso.SetPropertyValue("IEDType", objectType.IEDType);
            // A null parent makes the IED a root node; its name comes back later in the message
            // about the setting-group change.
            return kernel.Navigator.GetStructure(structure).AddObject(null, "REF542plus_1", objectType, dso);
        }

        /// <summary>
        /// A function node (Compound) of the IED with the function's ID and revision.
        /// </summary>
        private static PCMNavigatorStructureObject Function(PCMNavigatorStructureObject ied, string functionID, string functionRevision)
        {
            DataStructureObject dso = new DataStructureObject(DataStructureObjectType.Compound);
            dso.CreatePropertySpec(new PropertySpec("FunctionID", "System.String"));
            dso.CreatePropertySpec(new PropertySpec("FunctionRevision", "System.String"));
            dso.SetPropertyValue("FunctionID", functionID);
            dso.SetPropertyValue("FunctionRevision", functionRevision);
            // Added under the IED in the IED's own structure with a host object type named
            // Function, so the object type sees a Compound node whose FunctionID and
            // FunctionRevision sit in the default property table.
            return ied.Kernel.Navigator.GetStructure(ied.StructureType).AddObject(ied, functionID, new HostObjectType("Function", DataStructureObjectType.Compound), dso);
        }

        /// <summary>
        /// A logical node PTOC51 of function F1 revision 2 in logical device LD1 of the IED, of the
        /// given object type.
        /// </summary>
        private static PCMNavigatorStructureObject LogicalNode(PCMNavigatorStructureObject ied, string objectTypeName)
        {
            PCMNavigatorStructure structure = ied.Kernel.Navigator.GetStructure(ied.StructureType);
            // Each call adds a new LD1 under the IED and puts the logical node beneath it.
            PCMNavigatorStructureObject ld = structure.AddObject(ied, "LD1", new HostObjectType("LD", DataStructureObjectType.Compound), new DataStructureObject(DataStructureObjectType.Compound));
            DataStructureObject dso = new DataStructureObject(DataStructureObjectType.LogicalNode);
            dso.CreatePropertySpec(new PropertySpec("LNClass", "System.String"));
            dso.SetPropertyValue("LNClass", "PTOC");
            // Unlike Function, the ID and revision of a logical node are stored in this named
            // table rather than in the default one.
            dso.CreatePropertyTable("DRAVEVIOParameterDataPropertyTable");
            dso.CreatePropertySpec(new PropertySpec("FunctionID", "System.String"), "DRAVEVIOParameterDataPropertyTable");
            dso.CreatePropertySpec(new PropertySpec("FunctionRevision", "System.String"), "DRAVEVIOParameterDataPropertyTable");
            dso.SetPropertyValue("FunctionID", "DRAVEVIOParameterDataPropertyTable", "F1");
            dso.SetPropertyValue("FunctionRevision", "DRAVEVIOParameterDataPropertyTable", "2");
            // The object type name chosen here decides how the node is handled: Logical Node gives
            // the plain list and Modbus LAN Logical Node gives the Modbus mapping, as the logical
            // node test shows.
            return structure.AddObject(ld, "PTOC51", new HostObjectType(objectTypeName, DataStructureObjectType.LogicalNode), dso);
        }

        /// <summary>
        /// Points the host's log at a new file and returns its path.
        /// </summary>
        private static string NewLog()
        {
            // LogFile is static, so everything logged from here on goes to this file until another
            // test points it elsewhere.
            PCMToolMessage.LogFile = Path.Combine(Path.GetTempPath(), "dravevio-pcm-" + Guid.NewGuid().ToString("N") + ".log");
            // Created empty so the file can be read even when nothing was logged.
            File.WriteAllText(PCMToolMessage.LogFile, "");
            return PCMToolMessage.LogFile;
        }

        /// <summary>
        /// Returns the verb captions in collection order, so menus can be compared with a string
        /// array.
        /// </summary>
        private static string[] Texts(PCMVerbCollection verbs)
        {
            List<string> texts = new List<string>();
            foreach (PCMVerb verb in verbs)
            {
                texts.Add(verb.Text);
            }
            return texts.ToArray();
        }

        [Fact]
        public void ObjectTypeDescribesItselfItsParentsAndTools()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Communication, out objectType);

            Assert.Equal("REF542Plus", objectType.Name);
            Assert.Equal("REF542plus", objectType.Caption);
            Assert.Equal(DataStructureObjectType.IED, objectType.Type);
            Assert.Equal("Feeder IEDs", objectType.Group);
            Assert.Equal("REF542plus feeder protection and control IED", objectType.Description);
            Assert.Equal(new Size(16, 16), objectType.Icon.Size);
            Assert.Equal("IED", objectType.GetMemberObjectType(ied));
            Assert.True(objectType.Visible && objectType.ParentControlByTypeEnabled && objectType.ParentControlByNameEnabled);
            Assert.Equal(new DataStructureObjectType[] { DataStructureObjectType.DongleIEC61850, DataStructureObjectType.IEDGW, DataStructureObjectType.IED },
                objectType.GetAcceptedParentsByType(DataStructureType.Station));
            Assert.Equal(new DataStructureObjectType[] { DataStructureObjectType.SubnetworkIEC61850 }, objectType.GetAcceptedParentsByType(DataStructureType.Communication));
            // Null rather than an empty array: the type accepts no parent in the Connectivity
            // structure.
            Assert.Null(objectType.GetAcceptedParentsByType(DataStructureType.Connectivity));
            Assert.Contains("Modbus LAN Subnetwork", objectType.GetAcceptedParentsByName(DataStructureType.Station));
            // With the Communication structure active, two tools are offered; once Station is made
            // active, the same object type offers only the LN wizard.
            Assert.Equal(new string[] { "PST", "DRHToolPCM600" }, objectType.ObjectTools);
            ied.Kernel.Navigator.ActiveStructure = ied.Kernel.Navigator.GetStructure(DataStructureType.Station);
            Assert.Equal(new string[] { "LNWizard" }, objectType.ObjectTools);
            objectType.Dispose();
            // After Dispose the tool list is null.
            Assert.Null(objectType.ObjectTools);
        }

        [Fact]
        public void PropertyGridShowsLocalizedPropertiesAndKeepsTheDisplayLanguage()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Station, out objectType);

            // Taken before the change and read after it, so GetValue reflects the object type's
            // current state rather than a snapshot.
            PropertyDescriptorCollection properties = objectType.GetProperties(ied);
            // Reports an edit of DisplayLanguage from en to de on the node, as the property grid
            // would.
            objectType.PropertyChange("General", "DisplayLanguage", REF542Plus.DisplayLanguageEnum.en, REF542Plus.DisplayLanguageEnum.de, ied);

            // Four properties, whose display names and categories come from the localized texts
            // rather than from the property names.
            Assert.Equal(4, properties.Count);
            Assert.Equal("Display Language", properties["DisplayLanguage"].DisplayName);
            Assert.Equal("Software", properties["DisplayLanguage"].Category);
            Assert.Equal("IED Type", properties["IEDType"].DisplayName);
            Assert.Equal("REF542plus", properties["IEDType"].GetValue(objectType));
            Assert.Equal("Appearance", properties["Caption"].Category);
            Assert.Equal(REF542Plus.DisplayLanguageEnum.de, properties["DisplayLanguage"].GetValue(objectType));
        }

        /// <summary>
        /// (The wizards that the other verbs open are run through these verbs by the wizards' tests.)
        /// </summary>
        [Fact]
        public void VerbsFollowTheProductAndTreeAndImportECMOpensItsWizard()
        {
            REF542Plus objectType, stationType, com600Type;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Communication, out objectType);
            PCMNavigatorStructureObject stationIed = Ied("PCM600", DataStructureType.Station, out stationType);
            // Three IEDs: the first product in its Communication structure and in its Station
            // structure, and the other product in Station with the Modbus LAN IED member type
            // added.
            PCMNavigatorStructureObject modbusIed = Ied("COM600", DataStructureType.Station, out com600Type);
            modbusIed.MemberObjectTypes.Add("Modbus LAN IED");

            PCMVerbCollection verbs = objectType.GetVerbs(ied);

            Assert.Equal(new string[] { "Communication Wizard", "SCL Configuration Wizard", "Import ECM", "FTP Upload/Download" }, Texts(verbs));
            // The same product in the Station structure offers no verbs at all.
            Assert.Empty(stationType.GetVerbs(stationIed));
            Assert.Equal(new string[] { "MODBUS Configuration" }, Texts(com600Type.GetVerbs(modbusIed)));
            using (DialogCloser dialogs = new DialogCloser())
            {
                // Index 2 is Import ECM, by the order asserted above; DialogCloser closes its
                // wizard so that PerformClick returns, and records the form's type name.
                verbs[2].PerformClick(ied);
                Assert.Equal(new string[] { "ImportECMWizard" }, dialogs.Closed.ToArray());
            }
        }

        [Fact]
        public void BrokersHandOutTheDispatchersAndTheCommunicationWizard()
        {
            REF542Plus objectType = new REF542Plus();

            Assert.IsType<ParameterDispatcher>(objectType.GetParameterDispatcher());
            // Each call hands out a new parameter dispatcher.
            Assert.NotSame(objectType.GetParameterDispatcher(), objectType.GetParameterDispatcher());
            Assert.IsType<PCMDRDispatcher>(objectType.GetDRDispatcher());
            Assert.IsType<ObjectTypeWizardMain>(objectType.GetConfigurationWizard());
        }

        [Fact]
        public void ParameterListAndMenuTreeOfAFunctionNodeComeFromItsDescription()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject function = Function(Ied("PCM600", DataStructureType.Station, out objectType), "F1", "2");
            // The thread's culture is saved here and restored in finally, so a failed assertion
            // cannot leave de-DE in place for later tests.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            IParameterTypeData[] parameters;
            try
            {
                // A culture without its own texts reads the English ones and keeps the host's formats.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                parameters = objectType.GetParameters(function);
                // GetParameters leaves the caller's culture as it found it.
                Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            ParameterMenu menu = (ParameterMenu)objectType.GetMenu(function);

            // F1 revision 2 describes two parameters. 001S001 selects the group: its default is 1,
            // and its second choice, index 1, is Setting group 2 with value 2. 001S002 is a float
            // in In from 0.05 to 40.0 with default 1.2 and no choices.
            Assert.Equal(2, parameters.Length);
            ParameterData group = (ParameterData)parameters[0], current = (ParameterData)parameters[1];
            Assert.Equal("001S001", group.Name);
            Assert.Equal("Active setting group", group.Text);
            Assert.Equal(1, group.DefaultValue);
            Assert.Equal("Setting group 2", group.ValueChoice[1].Name);
            Assert.Equal(2, group.ValueChoice[1].Value);
            Assert.Equal(new object[] { "001S002", "Start current", "Float", "In", 0.05, 40.0, 1.2 },
                new object[] { current.Name, current.Text, current.Type, current.Unit, current.MinValue, current.MaxValue, current.DefaultValue });
            Assert.Empty(current.ValueChoice);
            // The menu takes the function ID as its caption; its first entry links straight to
            // 001S001, and its second is a submenu with no link of its own whose entry links to
            // 001S002.
            Assert.Equal("F1", menu.Caption);
            Assert.Equal(new object[] { "Group selection", "001S001" }, new object[] { menu.Menus[0].Caption, menu.Menus[0].Link });
            Assert.Equal(new object[] { "Settings", null, "Start current", "001S002" },
                new object[] { menu.Menus[1].Caption, menu.Menus[1].Link, menu.Menus[1].Menus[0].Caption, menu.Menus[1].Menus[0].Link });
            // The IED node, parent of the function, has no parameter list.
            Assert.Null(objectType.GetParameters(function.GetParent()));
        }

        [Fact]
        public void FunctionNodeWithoutDescriptionGivesTheInvalidPathMessageAndNoList()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject function = Function(Ied("PCM600", DataStructureType.Station, out objectType), "F9", "1");
            string log = NewLog();

            // F9 revision 1 has no description, so both calls return null.
            Assert.Null(objectType.GetParameters(function));
            Assert.Null(objectType.GetMenu(function));

            // Splitting on the message gives one more piece than it has occurrences, so 2 here
            // means each of the two calls logged it once.
            Assert.Equal(2, File.ReadAllText(log).Split(new string[] { "The parameter description of the function was not found." }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ParameterListAndMenuOfALogicalNodeWithTheModbusRenaming()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Station, out objectType);
            string directory;

            // The logical node list of F1 revision 2 holds 001S002 and 001S003, but not the group
            // selection 001S001 that the function node lists.
            IParameterTypeData[] parameters = objectType.GetLanguageMappedParametersForLNs(LogicalNode(ied, "Logical Node"), out directory);
            ParameterMenu menu = (ParameterMenu)objectType.GetMenusForLNs(LogicalNode(ied, "Logical Node"), out directory);

            Assert.Equal(new string[] { "001S002", "001S003" }, new string[] { ((ParameterData)parameters[0]).Name, ((ParameterData)parameters[1]).Name });
            Assert.Equal("Operate time", ((ParameterData)parameters[1]).Text);
            // The English IEC folder under Parameters/Language Support beside the object type's
            // assembly.
            Assert.Equal(Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(REF542Plus).Assembly.Location), "Parameters"), "Language Support"), Path.Combine("en", "IEC")), directory);
            // The node name PTOC51 is the caption here, whereas the function menu uses the
            // function ID.
            Assert.Equal(new object[] { "PTOC51", "Operate time", "001S003" }, new object[] { menu.Caption, menu.Menus[0].Menus[1].Caption, menu.Menus[0].Menus[1].Link });

            // A Modbus LAN IED: its mapping (stored by the MODBUS wizard on the IED) renames the
            // mapped parameters, the others are left out of the list. Before a mapping is stored,
            // no parameter is mapped.
            ied.Dso.CreatePropertySpec(new PropertySpec("_htDDEF", "System.String"));
            // The _htDDEF property exists but is still empty, so no parameter is mapped and the
            // list is empty.
            PCMNavigatorStructureObject modbusNode = LogicalNode(ied, "Modbus LAN Logical Node");
            Assert.Empty(objectType.GetParametersForLNs(modbusNode, out directory));
            // Stores a mapping of 001S002 to the name 40002.
            ied.Dso.SetPropertyValue("_htDDEF", ",001S002:40002");
            parameters = objectType.GetParametersForLNs(modbusNode, out directory);
            menu = (ParameterMenu)objectType.GetLanguageMappedMenusForLNs(modbusNode, out directory);

            // The list keeps only the mapped parameter, renamed 40002 with its text unchanged,
            // while the menu keeps both links, with 001S003 left as it was.
            Assert.Single(parameters);
            Assert.Equal(new object[] { "40002", "Start current" }, new object[] { ((ParameterData)parameters[0]).Name, ((ParameterData)parameters[0]).Text });
            Assert.Equal(new string[] { "40002", "001S003" }, new string[] { menu.Menus[0].Menus[0].Link, menu.Menus[0].Menus[1].Link });

            // The MODBUS wizard run again maps the parameter anew: the new mapping applies.
            Hashtable mapping = new Hashtable();
            mapping.Add("001S002", "40012");
            // Sets the object type's private _htDDEF field directly; the next list uses it and
            // names the parameter 40012, although the IED's property still holds 40002.
            typeof(REF542Plus).GetField("_htDDEF", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(objectType, mapping);
            Assert.Equal("40012", ((ParameterData)objectType.GetParametersForLNs(modbusNode, out directory)[0]).Name);
        }

        [Fact]
        public void ProtocolsManualsAndLanguageTables()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Communication, out objectType);
            string log = NewLog();

            PCMProtocolDefinition_v2 protocol = objectType.SupportedProtocols[0];
            PCMDocumentVerbCollection documents = objectType.GetDocumentVerbs(Function(ied, "F1", "2"));
            // German IEC event texts are not available, so the English ones come back and the
            // not-supported message is logged.
            Hashtable events = objectType.GetCommunicationEventDescriptions(CultureInfo.GetCultureInfo("de-DE"), "IEC");
            Hashtable descriptions = objectType.GetParameterDescriptions(CultureInfo.GetCultureInfo("en-US"), "IEC");

            Assert.Single(objectType.SupportedProtocols);
            Assert.Equal(new object[] { "IEC61850", 100, "V151", "Rear Port" }, new object[] { protocol.ProtocolName, protocol.Priority, protocol.ProtocolRevision, protocol.Ports[0].PortName });
            Assert.Equal(new string[] { "Protection Manual", "Operation Manual" }, new string[] { documents[0].Caption, documents[1].Caption });
            // Both manuals point at existing files, which relies on the static constructor having
            // copied the Documents folder beside the assembly.
            Assert.True(File.Exists(documents[0].FilePath) && File.Exists(documents[1].FilePath));
            // A Station node added with no object type gets no manuals.
            Assert.Empty(objectType.GetDocumentVerbs(ied.Kernel.Navigator.GetStructure(DataStructureType.Station).AddObject(null, "Station", null, new DataStructureObject(DataStructureObjectType.Station))));
            Assert.Equal("Communication with the IED lost", events["CommunicationLost"]);
            Assert.Contains("The language (de-DE) or standard (IEC) is not supported.", File.ReadAllText(log));
            Assert.Equal("Start current", descriptions["StartCurrent"]);
            // Null, not an empty list.
            Assert.Null(objectType.GetSupportedCultures());
        }

        /// <summary>
        /// The object type's own SCL handler (the IED's SCL reaches the host's SCL handler through
        /// the wizards instead, see the wizard tests).
        /// </summary>
        [Fact]
        public void SCLExportOfTheIEDIsRefusedAndItsImportHandsNothingToTheHost()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Communication, out objectType);
            // Registered as the kernel's SCLHandler tool, so any call from ImportSCL would show up
            // in its Requests.
            SCLImportTool sclHandler = new SCLImportTool();
            ((PCMKernel)ied.Kernel).AddTool("SCLHandler", sclHandler);
            string file = Path.Combine(Path.GetTempPath(), "dravevio-ied-export.cid");
            // Deleted first, so a file left by an earlier run cannot hide an export that wrote
            // something; File.Delete ignores a missing file.
            File.Delete(file);

            Exception refused = Assert.ThrowsAny<Exception>(delegate { objectType.ExportSCL(ied, file); });
            objectType.ImportSCL(ied, file);

            // The default message of NotImplementedException.
            Assert.Equal("The method or operation is not implemented.", refused.Message);
            Assert.False(File.Exists(file));
            Assert.Empty(sclHandler.Requests);
        }

        [Fact]
        public void SelectSettingGroupVerbTicksTheCurrentGroupAndWritesTheChosenOneToTheRelay()
        {
            REF542Plus objectType;
            PCMNavigatorStructureObject ied = Ied("PCM600", DataStructureType.Station, out objectType);
            PCMKernel kernel = (PCMKernel)ied.Kernel;
            // User management that reports the operator user; the password table created next on
            // the IED holds 123 as the IED password.
            kernel.AddTool("UMS", new PCMUserManagement("operator"));
            ied.Dso.CreatePropertyTable(PasswordTable);
            ied.Dso.CreatePropertySpec(new PropertySpec("IED Password", "System.String"), PasswordTable);
            ied.Dso.SetPropertyValue("IED Password", PasswordTable, "123");
            // The relay's parameter table for this IED, as the communication wrapper keeps it; the
            // entries set here are what the setting-group verbs read and write.
            Hashtable relay = PCMCommunicationWrapper.RelayParameters(ied.Dso);
            relay["F"] = "REF542plus";
            relay["V156"] = "0";
            relay["V160"] = "123";
            relay["V151"] = "";
            relay["S198"] = "";
            // A value of 1 makes group 1 the current one, so the first verb is ticked.
            relay["001S001"] = 1;
            // The host's parameter data server holds the function's parameters with their defaults.
            PCMNavigatorStructureObject function = Function(ied, "F1", "2");
            ParameterDataServer server = new ParameterDataServer();
            // Every parameter of F1 revision 2 is loaded with its default, so the server's 001S001
            // starts at 1.
            foreach (ParameterData parameter in objectType.GetParameters(function))
            {
                server.AddParameter(function, parameter.Name, parameter, parameter.DefaultValue);
            }
            kernel.AddTool("ParameterDataServer", server);

            PCMVerb root = objectType.GetParameterDispatcher().GetVerbs(function)[0];
            // PerformPopup builds the submenu and ticks the current group; the verbs are read only
            // after it.
            root.PerformPopup(function);
            Assert.Equal("Select setting group", root.Text);
            Assert.Equal(new string[] { "Setting group 1", "Setting group 2" }, Texts(root.PCMVerbs));
            Assert.True(root.PCMVerbs[0].Checked && !root.PCMVerbs[1].Checked);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Yes answers the confirmation, so the write goes ahead and a second message
                // confirms it.
                boxes.Answer = DialogResult.Yes;
                root.PCMVerbs[1].PerformClick(function);
                Assert.Equal("The active setting group of the IED will be changed. Do you want to continue?", boxes.Texts[0]);
                Assert.Equal("The active setting group has been changed in the IED [REF542plus_1].", boxes.Texts[1]);
            }

            // The switch reaches the relay (001S001 becomes 2 and V151 becomes 001) and the
            // parameter server, which now holds 2.
            Assert.Equal(2, relay["001S001"]);
            Assert.Equal("001", relay["V151"]);
            Assert.Equal(2, server.GetParameter(function, "001S001").GetValue());
        }

        /// <summary>
        /// Closes each dialog that a verb opens and records its type's name.
        /// </summary>
        private sealed class DialogCloser : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer, so Tick runs on the UI thread inside a dialog's modal loop
            /// while the verb's PerformClick is blocked.
            /// </summary>
            private readonly Timer _timer = new Timer();
            public readonly List<string> Closed = new List<string>();

            public DialogCloser()
            {
                _timer.Interval = 50;
                _timer.Tick += delegate
                {
                    // Only the first modal form found is closed per tick, and the handler returns
                    // at once because closing changes OpenForms while it is being enumerated; a
                    // second dialog is closed on a later tick, every 50 ms.
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Modal)
                        {
                            Closed.Add(form.GetType().Name);
                            form.Close();
                            return;
                        }
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                // Disposing the timer stops it, so later dialogs are no longer closed.
                _timer.Dispose();
            }
        }
    }
}
