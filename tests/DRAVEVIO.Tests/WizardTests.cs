/*
 * Drives the REF542Plus object type's context-menu verbs against an in-memory kernel whose
 * structures hold one IED, then checks the forms they open and the requests the registered SCL
 * tool records. Ied builds that tree and hands back the tool and the port node. Verb, Click and
 * Button reach into the UI, while OpenForGeneration and Generate walk the SCL tool up to its
 * Generate button. Dialogs are answered by WinForms timers that poll Application.OpenForms, so a
 * timer must be started before the verb or click that shows the dialog and disposed afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards;
using DRAVEVIO.PCM.REF542Plus.CP.Object;
using DRAVEVIO.PCM.REF542Plus.CP.Wizards;
using DRAVEVIO.SCLTool.SCLGenerator;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 006 wizards, opened as 004's verbs open them, on an IED of the host stand-in's project.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// SCLMainForm's text boxes are private fields reached by reflection, so instance members
        /// of any visibility are searched.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Substation AA1 / voltage level J1 / bay Q01 / IED AA1J1Q01A1 (a REF542plus) in the
        /// Communication structure of PCM600, each with its SCLTechnicalKey; the IED's data object also
        /// in the Connectivity structure with a port node that has SPATCPDevice. The kernel holds the
        /// object type and the SCL handler.
        /// </summary>
        private static IPCMNavigatorStructureObject Ied(out SCLImportTool sclHandler, out IDataStructureObject port)
        {
            PCMKernel kernel = new PCMKernel("PCM600", Path.GetTempPath());
            REF542Plus ref542 = new REF542Plus();
            kernel.AddObjectType(ref542);
            sclHandler = new SCLImportTool();
            kernel.AddTool("SCLHandler", sclHandler);
            PCMNavigatorStructure communication = kernel.Navigator.GetStructure(DataStructureType.Communication);
            PCMNavigatorStructureObject parent = null;
            // The two arrays run in parallel: index 0 is the station, 1 and 2 the voltage level
            // and bay groups, 3 the IED.
            DataStructureObjectType[] types = { DataStructureObjectType.Station, DataStructureObjectType.IEDGroup, DataStructureObjectType.IEDGroup, DataStructureObjectType.IED };
            string[] keys = { "AA1", "J1", "Q01", "AA1J1Q01A1" };
            for (int i = 0; i < keys.Length; i++)
            {
                DataStructureObject dso = new DataStructureObject(types[i]);
                dso.CreatePropertySpec(new PropertySpec("SCLTechnicalKey", "System.String"));
                dso.SetPropertyValue("SCLTechnicalKey", keys[i]);
                // Each node is added under the previous one, so parent ends as the IED node; only
                // the last one (i == 3) carries the REF542Plus object type.
                parent = communication.AddObject(parent, keys[i], i == 3 ? ref542 : null, dso);
            }
            PCMNavigatorStructure connectivity = kernel.Navigator.GetStructure(DataStructureType.Connectivity);
            // The connectivity node is given the same Dso instance as the communication IED node,
            // with no parent of its own.
            PCMNavigatorStructureObject ied = connectivity.AddObject(null, "AA1J1Q01A1", ref542, parent.Dso);
            port = new DataStructureObject(DataStructureObjectType.Compound);
            port.CreatePropertySpec(new PropertySpec("SPATCPDevice", "System.Int32"));
            // The port node is a child of the connectivity IED; tests read SPATCPDevice from it to
            // see the port number the wizards write.
            connectivity.AddObject(ied, "Rear port", null, port);
            return parent;
        }

        /// <summary>
        /// While the returned timer runs, it clicks the button with this text on each open form of
        /// type T (a modal dialog that the code under test shows).
        /// </summary>
        private static Timer Click<T>(string text) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            // A WinForms timer ticks on the UI thread's message loop, so it still fires while a
            // modal dialog is pumping messages.
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T)
                    {
                        foreach (Control control in form.Controls)
                        {
                            if (control is Button && control.Text == text)
                            {
                                ((Button)control).PerformClick();
                                // Only one click happens per tick, but the timer keeps running
                                // until disposed, so a later form of the same type would be
                                // clicked too.
                                return;
                            }
                        }
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Chooses the verb of the IED's context menu that has this text.
        /// </summary>
        private static void Verb(IPCMNavigatorStructureObject ied, string text)
        {
            // Every verb with a matching text is performed, not only the first.
            foreach (PCMVerb verb in ied.PCMObjectType.GetVerbs(ied))
            {
                if (verb.Text == text)
                {
                    verb.PerformClick(ied);
                }
            }
        }

        private static SCLMainForm OpenSCLTool()
        {
            // Returns the first open SCLMainForm, or null when none is open.
            foreach (Form form in Application.OpenForms)
            {
                if (form is SCLMainForm)
                {
                    return (SCLMainForm)form;
                }
            }
            return null;
        }

        /// <summary>
        /// The SCL tool's window as the SCL configuration wizard opens it for the IED, with the RCA file
        /// imported and the SCL file folder (the temporary folder), the IED's device reference and the voltage given, on
        /// the Generate button's page ("Report Control Blocks").
        /// </summary>
        private static SCLMainForm OpenForGeneration(IPCMNavigatorStructureObject ied)
        {
            Verb(ied, "SCL Configuration Wizard");
            SCLMainForm sclTool = OpenSCLTool();
            // Reuses the RCA import step from SCLToolGenerateImportTests before the text fields
            // are filled.
            SCLToolGenerateImportTests.ImportRca(sclTool);
            ((Control)typeof(SCLMainForm).GetField("txtSCL", Members).GetValue(sclTool)).Text = Path.GetTempPath();
            ((Control)typeof(SCLMainForm).GetField("txtDevicereference", Members).GetValue(sclTool)).Text = "AA1J1Q01A1";
            ((Control)typeof(SCLMainForm).GetField("txtVoltagevalue", Members).GetValue(sclTool)).Text = "20";
            ((TabControl)sclTool.BtnGenerateSCL.Parent.Parent).SelectedTab = (TabPage)sclTool.BtnGenerateSCL.Parent;
            return sclTool;
        }

        /// <summary>
        /// Clicks Generate SCL: the SCL tool's message is answered and its GUI data saved (as a new file), then the wizard's
        /// option dialog is answered with the button of this text.
        /// </summary>
        private static void Generate(SCLMainForm sclTool, string option)
        {
            // Both helpers live only for the click, so the option dialog's timer stops once
            // Generate SCL returns.
            using (Click<OptionDialog>(option))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.FileName = Path.Combine(Path.GetTempPath(), "AA1J1Q01A1.xml");
                // The GUI data file is deleted first so the save writes it anew instead of meeting
                // a file from an earlier run.
                File.Delete(boxes.FileName);
                sclTool.BtnGenerateSCL.PerformClick();
            }
        }

        [Fact]
        public void CommunicationWizardShowsTheHostPagesWithPCM600ChosenAndPort99()
        {
            SCLImportTool sclHandler;
            IDataStructureObject port;
            IPCMNavigatorStructureObject ied = Ied(out sclHandler, out port);
            // The host's wizard as the Communication Wizard verb makes it (shown modeless to page through).
            DRAVEVIO.PCM.PCMConfigurationWizard.PCMConfigurationWizard wizard = new DRAVEVIO.PCM.PCMConfigurationWizard.PCMConfigurationWizard(ied);
            wizard.Show();
            // The wizard's first control is cast to the page control; the pages are then reached
            // by index.
            WizardControl pages = (WizardControl)wizard.Controls[0];
            Assert.Equal("AA1J1Q01A1 Communication", wizard.Text);

            ComboBox protocol = (ComboBox)pages.WizardPages[0].Controls[0];
            Assert.Equal("PCM 600", protocol.Text);
            Assert.False(protocol.Enabled);

            Button back = Button(pages, "< Back"), next = Button(pages, "Next >"), finish = Button(pages, "Finish");
            Assert.False(back.Visible);
            next.PerformClick();
            // Each control on the second page is a group whose first child is a port number box,
            // and every one must start at 99.
            foreach (Control group in pages.WizardPages[1].Controls)
            {
                Assert.Equal("99", ((NumericUpDown)group.Controls[0]).Text);
            }
            Assert.True(back.Visible);
            next.PerformClick();
            Assert.True(next.Visible);
            Assert.False(finish.Visible);
            next.PerformClick();
            // Three Next clicks from page 0 reach index 3, the last page, where Next is hidden.
            Assert.Equal(3, pages.SelectedIndex);
            Assert.False(next.Visible);
            back.PerformClick();
            Assert.True(next.Visible);
            Assert.False(finish.Visible);
            // Finish is clicked only after returning to the last page, since on page 2 it is
            // hidden.
            next.PerformClick();
            finish.PerformClick();
            // Finishing records the Communication structure type on the IED's data object.
            Assert.Contains(DataStructureType.Communication, ied.Dso.DataStructureTypeCollection);

            // Once the communication is set up, the wizard is refused.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Verb(ied, "Communication Wizard");
                // Exactly one message box is expected, carrying this text.
                Assert.Equal(new string[] { "Communication has been established" }, boxes.Texts.ToArray());
            }
        }

        /// <summary>
        /// Depth-first search of the control tree; returns the first matching button found, or
        /// null.
        /// </summary>
        private static Button Button(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Button && control.Text == text)
                {
                    return (Button)control;
                }
                // Recursing into every child finds buttons nested inside panels of the wizard
                // control.
                Button button = Button(control, text);
                if (button != null)
                {
                    return button;
                }
            }
            return null;
        }

        [Fact]
        public void SCLConfigurationWizardWritesTheSubstationOpensTheGenerationTabAndImportsTheGeneratedSCL()
        {
            // The GUIData folder under local application data is removed so the substation file
            // read below must come from this run.
            string guiData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus/3.0/GUIData");
            if (Directory.Exists(guiData))
            {
                Directory.Delete(guiData, true);
            }
            SCLImportTool sclHandler;
            IDataStructureObject port;
            IPCMNavigatorStructureObject ied = Ied(out sclHandler, out port);
            string generated = Path.Combine(Path.GetTempPath(), "AA1J1Q01A1.CID");
            // Opening through the verb writes PCMSubstationConfig.xml into GUIData before the
            // assertions read it.
            SCLMainForm sclTool = OpenForGeneration(ied);

            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(guiData, "PCMSubstationConfig.xml"));
            // The four names match the SCLTechnicalKey values set in Ied, one per level from IED
            // up to station.
            Assert.Equal("AA1J1Q01A1", config.SelectSingleNode("//IEDName").InnerText);
            Assert.Equal("Q01", config.SelectSingleNode("//BayDesignation").InnerText);
            Assert.Equal("J1", config.SelectSingleNode("//VoltageDesignation").InnerText);
            Assert.Equal("AA1", config.SelectSingleNode("//SubstationName").InnerText);
            Assert.Same(sclTool.tabSCLGeneration, sclTool.TabControlMain.SelectedTab);
            // The tab change is undone: the tool stays on the generation tab, and the FTP tab is
            // not visible.
            sclTool.TabControlMain.SelectedTab = sclTool.tabFTPDownload;
            Assert.Same(sclTool.tabSCLGeneration, sclTool.TabControlMain.SelectedTab);
            Assert.False(sclTool.tabFTPDownload.Visible);

            // Answering Import SCL leaves exactly one ImportSCL request for the generated CID
            // file, with a null last argument.
            Generate(sclTool, "Import SCL");
            object[] request = (object[])Assert.Single(sclHandler.Requests);
            Assert.Equal(new object[] { "ImportSCL", ied, generated, null }, request);
            // The port number 99 has been written to the port node, and the SCL tool has been
            // closed.
            Assert.Equal(99, port.GetPropertyValue("SPATCPDevice"));
            Assert.True(sclTool.IsDisposed);
        }

        [Fact]
        public void SCLEditLoadsTheSCLIntoTheImportTabAndImportsItOnceExportedAndCancelImportsNothing()
        {
            SCLImportTool sclHandler;
            IDataStructureObject port;
            IPCMNavigatorStructureObject ied = Ied(out sclHandler, out port);
            string generated = Path.Combine(Path.GetTempPath(), "AA1J1Q01A1.CID");
            SCLMainForm sclTool = OpenForGeneration(ied);
            // Cancel closes the tool and sends nothing to the SCL handler.
            Generate(sclTool, "Cancel");
            Assert.True(sclTool.IsDisposed);
            Assert.Empty(sclHandler.Requests);

            // A fresh tool is opened because the cancelled one was disposed.
            sclTool = OpenForGeneration(ied);
            Generate(sclTool, "Edit SCL");
            // After Edit SCL, compareCID.xml in the export folder must hold the same text as the
            // generated CID.
            string compare = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus/3.0/PCMCIDExport/compareCID.xml");
            Assert.Equal(File.ReadAllText(generated), File.ReadAllText(compare));
            Assert.Same(sclTool.tabSCLImport, sclTool.TabControlMain.SelectedTab);
            // The first docked content's first control is the explorer tree; the IED is the first
            // child of its first root.
            TreeView explorer = (TreeView)sclTool.DockManager.Contents[0].Controls[0];
            Assert.Equal("AA1J1Q01A1", explorer.Nodes[0].Nodes[0].Text);
            Assert.EndsWith("AA1J1Q01A1.CID", sclTool.Text);

            // The export window that 015's export item opens writes the edited file.
            sclTool.ExportToolStrip.PerformClick();
            // The export window is taken from the form once the export item has been clicked.
            DRAVEVIO.SCLTool.CIDExport.CIDExport export = sclTool.CidExport;
            string exported = Path.Combine(Path.GetTempPath(), "AA1J1Q01A1_edited.CID");
            export.ExportedSCLFilename = exported;
            export.HasExported = true;
            // Closing the window with HasExported set and a file name given is what leads to the
            // import checked below.
            export.Close();
            // Write, which the two lines above stand in for, clears the flag that Edit SCL set.
            DRAVEVIO.SCLTool.CIDExport.CIDExport.callFromPCM = false;
            // One ImportSCL request names the exported file, not the generated one.
            object[] request = (object[])Assert.Single(sclHandler.Requests);
            Assert.Equal(new object[] { "ImportSCL", ied, exported, null }, request);
            Assert.Equal(99, port.GetPropertyValue("SPATCPDevice"));
        }

        [Fact]
        public void FTPWizardOpensTheSCLToolLockedToTheFTPTab()
        {
            SCLImportTool sclHandler;
            IDataStructureObject port;
            // The verb opens the SCL tool on the FTP tab; the finally block closes it even when an
            // assertion fails.
            Verb(Ied(out sclHandler, out port), "FTP Upload/Download");
            SCLMainForm sclTool = OpenSCLTool();
            try
            {
                Assert.Same(sclTool.tabFTPDownload, sclTool.TabControlMain.SelectedTab);
                // Selecting another tab is refused, and the generation tab stays hidden.
                sclTool.TabControlMain.SelectedTab = sclTool.tabSCLGeneration;
                Assert.Same(sclTool.tabFTPDownload, sclTool.TabControlMain.SelectedTab);
                Assert.False(sclTool.tabSCLGeneration.Visible);
            }
            finally
            {
                sclTool.Close();
            }
        }

        [Fact]
        public void MODBUSConfigurationStoresTheMappingOnTheNodeAndImportsTheCID()
        {
            // A COM600 kernel with the IED placed directly in the Station structure, which is made
            // active, and the import tool registered as SCLImport.
            PCMKernel kernel = new PCMKernel("COM600", Path.GetTempPath());
            REF542Plus ref542 = new REF542Plus();
            kernel.AddObjectType(ref542);
            SCLImportTool sclImport = new SCLImportTool();
            kernel.AddTool("SCLImport", sclImport);
            kernel.Navigator.ActiveStructure = kernel.Navigator.GetStructure(DataStructureType.Station);
            PCMNavigatorStructureObject ied = kernel.Navigator.ActiveStructure.AddObject(null, "AA1J1Q01A1", ref542, new DataStructureObject(DataStructureObjectType.IED));
            ied.MemberObjectTypes.Add("Modbus LAN IED");
            string cid = Path.Combine(Path.GetTempPath(), "AA1J1Q01A1.cid");
            // The CID file is written to disk so the wizard has a file to name.
            File.WriteAllText(cid, CidTree.Cid());

            // The user maps one SPA parameter (a row without its Modbus identifier is left out),
            // names the CID file and clicks OK.
            Timer user = new Timer();
            user.Interval = 100;
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MODBUSConfigurationWizard)
                    {
                        // The timer is stopped on the first sighting so the form is filled in only
                        // once.
                        user.Stop();
                        // Controls are looked up by name, so the wizard must keep these control
                        // names.
                        DataGridView grid = (DataGridView)form.Controls["MappingGrid"];
                        grid.Rows.Add("085S007", "40007");
                        grid.Rows.Add("085S008", "");
                        form.Controls["CidFileText"].Text = cid;
                        ((Button)form.Controls["OKButton"]).PerformClick();
                        return;
                    }
                }
            };
            user.Start();
            // The timer is started before the verb so it can act on the wizard form while the verb
            // runs.
            Verb(ied, "MODBUS Configuration");
            user.Dispose();

            // Mappings are stored on the node as comma-prefixed SPA:Modbus pairs; the row with an
            // empty identifier is dropped, so only ",085S007:40007" remains.
            Assert.Equal(",085S007:40007", ied.Dso.GetPropertyValue("_htDDEF"));
            // One Import request is recorded with the IED, the CID path and a fixed last argument.
            Assert.Equal(new object[] { "Import", ied, cid, "aasB1saa" }, (object[])Assert.Single(sclImport.Requests));
        }
    }
}
