/*
 * Drives the SCL tool's main window through its own buttons and menu items, and reads or sets its
 * private controls, fields and methods by reflection. Each test gets an emptied temp folder and a
 * freshly shown form. Every click runs inside a MessageBoxes block, whose timer answers the
 * message boxes and fills in the file dialogs. The tests generate a CID from imported RCA data and
 * station fields, save GUI data and import it into a second form, import and export a CID on the
 * SCL import tab, and export one IED of an SCD. Each result is checked by loading the written XML
 * and querying it with XPath in the SCL namespace.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.SCLGenerator;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 015 SCL tool window: Generate SCL from the imported RCA data, the GUI data and DDEF of the Files/Folders tab,
    /// and the SCL and SCD File Import tabs with their exports.
    /// </summary>
    public class SCLToolGenerateImportTests : IDisposable
    {
        /// <summary>
        /// These flags reach both private and public instance members, so the tests can use
        /// SCLMainForm fields and methods that the form does not expose.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Folder of the tests' files; it stays, as the file dialogs remember it as their last folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dravevio-scltool");
        /// <summary>
        /// This is the window under test for each test. The constructor shows it and Dispose
        /// disposes it.
        /// </summary>
        private readonly SCLMainForm _form;

        public SCLToolGenerateImportTests()
        {
            // The tool's static culture is set to en-US before the form is created, so each test
            // starts from the same culture whatever the previous test left behind.
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            Directory.CreateDirectory(_folder);
            // Only the files directly in the folder are deleted. A CID or GUI data file from an
            // earlier test or run would otherwise make File.Exists and the loaded XML pass or fail
            // for the wrong reason.
            foreach (string file in Directory.GetFiles(_folder))
            {
                File.Delete(file);
            }
            // This static setting is changed before the constructor runs, so the form is built
            // without its splash screen.
            SCLMainForm.DisplaySplashScreen = false;
            _form = new SCLMainForm();
            _form.Size = new System.Drawing.Size(1000, 700);
            // Showing the form and pumping the message queue lets its handles and load handling
            // exist before any control is clicked.
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// GetField returns null for a misspelt name, and the GetValue call then throws, so a wrong
        /// control name fails the test at once.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(SCLMainForm).GetField(name, Members).GetValue(_form);
        }

        /// <summary>
        /// Setting Text directly works the same for text boxes and combo boxes and sends no key
        /// events.
        /// </summary>
        private void Type(string textBox, string text)
        {
            Field<Control>(textBox).Text = text;
        }

        /// <summary>
        /// Imports the RCA file of the RCA import's tests (a circuit breaker, a 4-4 H-Bridge, general status signals,
        /// measurements, one report client) and names the switches in the grid.
        /// </summary>
        internal static void ImportRca(SCLMainForm form)
        {
            // ImportRCAFile is private and takes the path that RCAImportTests.WriteRca returns.
            // The method is static with the form as a parameter, so the GUI data test can also use
            // it on its second form.
            typeof(SCLMainForm).GetMethod("ImportRCAFile", Members).Invoke(form, new object[] { RCAImportTests.WriteRca("dravevio-rca-generate.xml", "ETHERNET", "0x0004", "") });
            int number = 0;
            // The switches are named Q0, Q1, … in row order, so the first switch becomes Q0, which
            // the generate test looks for as the CBR equipment of Bay1.
            foreach (DataRow row in ((DataSet)typeof(SCLMainForm).GetField("rcaData", Members).GetValue(form)).Tables["PrimarySwitch"].Rows)
            {
                row["Designation"] = "Q" + number++;
            }
        }

        /// <summary>
        /// Fills the substation relationship of IED AA1J1Q01A1: station S1, voltage level E1 of 20 kV, bay Bay1.
        /// </summary>
        private void TypeStation()
        {
            Type("txtSubstation", "S1");
            // The level letter and its index go into two separate combo boxes; "E" with "1"
            // together form the level E1 named in the summary.
            Type("cmbVoltagelvl", "E");
            Type("cmbVoltageIndex", "1");
            Type("txtBay", "Bay1");
            Type("txtVoltagevalue", "20");
            Type("txtIEDName", "AA1J1Q01A1");
        }

        /// <summary>
        /// Clicks the button (or menu item) with the boxes answered and each file dialog given the file.
        /// </summary>
        private static MessageBoxes Click(object button, string file)
        {
            // PerformClick does not return while a modal box or dialog is open. The timer ticks on
            // this same thread's message loop and answers the box, so the timer must exist before
            // the click. The object is returned after disposal, so only its timer stops and its
            // recorded Texts stay readable.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.Answer = DialogResult.Yes;
                boxes.FileName = file;
                // Buttons and menu items share no PerformClick base type. Anything that is not a
                // Button is cast to ToolStripItem, and any other type throws InvalidCastException.
                if (button is Button)
                {
                    ((Button)button).PerformClick();
                }
                else
                {
                    ((ToolStripItem)button).PerformClick();
                }
                return boxes;
            }
        }

        /// <summary>
        /// Only an exact runtime type matches, so a subclass of the asked type is not found. The
        /// first matching content is returned.
        /// </summary>
        private static Content Docked(DockManager dock, Type type)
        {
            foreach (Content content in dock.Contents)
            {
                if (content.GetType() == type)
                {
                    return content;
                }
            }
            throw new InvalidOperationException("no " + type.Name);
        }

        /// <summary>
        /// Only the direct children of parent are searched, and the text must match exactly; a
        /// button inside a nested panel is not found.
        /// </summary>
        private static Button Button(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Button && control.Text == text)
                {
                    return (Button)control;
                }
            }
            throw new InvalidOperationException("no button " + text);
        }

        /// <summary>
        /// The two refusals come first: no SCL folder, then no RCA import. After both, nothing has
        /// been written. Then a full generation follows, whose CID must validate against the
        /// schemas.
        /// </summary>
        [Fact]
        public void GenerateSCLSavesTheDevicesValidCidOnceFolderDeviceReferenceAndRcaAreGiven()
        {
            // The CID is named after the device reference and written to the folder in txtSCL; for
            // example, "Feeder1" gives Feeder1.CID in _folder.
            string cid = Path.Combine(_folder, "Feeder1.CID");
            string guiData = Path.Combine(_folder, "Feeder1.xml");
            Type("txtDevicereference", "Feeder1");
            // The generation runs with tabPage1 of tabSensorProtection selected, as in the GUI
            // data test.
            Field<TabControl>("tabSensorProtection").SelectedTab = Field<TabPage>("tabPage1");
            MessageBoxes boxes = Click(_form.BtnGenerateSCL, guiData);
            Assert.Equal(new string[] { "Choose the SCL file folder on the Files/Folders tab before the SCL file is generated." }, boxes.Texts.ToArray());
            Type("txtSCL", _folder);
            boxes = Click(_form.BtnGenerateSCL, guiData);
            Assert.Equal(new string[] { "Import the RCA file on the Files/Folders tab before the SCL file is generated." }, boxes.Texts.ToArray());
            // Both refused clicks must leave the created flag false and no CID on disk.
            Assert.False(_form.HasSCLCreated);
            Assert.False(File.Exists(cid));

            ImportRca(_form);
            TypeStation();
            // Return after the last designation leaves a blank row in the switches' table: it is not generated.
            Field<DataSet>("rcaData").Tables["PrimarySwitch"].Rows.Add();
            // guiData answers the file dialog that the generation opens; the test later expects
            // that file to exist.
            boxes = Click(_form.BtnGenerateSCL, guiData);

            Assert.Contains("The SCL file has been generated: " + cid, boxes.Texts);
            Assert.True(_form.HasSCLCreated);
            Assert.Equal(cid, _form.CreatedSCLFileName);
            // A full progress bar shows that the generation ran to its end.
            Assert.Equal(Field<ProgressBar>("progressBar2").Maximum, Field<ProgressBar>("progressBar2").Value);
            XmlDocument scl = new XmlDocument();
            scl.Load(cid);
            XmlNamespaceManager s = new XmlNamespaceManager(scl.NameTable);
            s.AddNamespace("s", CidTree.Ns);
            Assert.NotNull(scl.SelectSingleNode("/s:SCL/s:IED[@name='AA1J1Q01A1']/s:AccessPoint/s:Server/s:LDevice[@inst='LD1' and @desc='Feeder1']", s));
            Assert.Equal("127.0.0.1", scl.SelectSingleNode("//s:ConnectedAP[@iedName='AA1J1Q01A1']/s:Address/s:P[@type='IP']", s).InnerText);
            Assert.NotNull(scl.SelectSingleNode("//s:Bay[@name='Bay1']/s:ConductingEquipment[@name='Q0' and @type='CBR']", s));
            // Three conducting equipments are expected in Bay1; the blank row added above is not
            // among them.
            Assert.Equal(3, scl.SelectNodes("//s:Bay[@name='Bay1']/s:ConductingEquipment", s).Count);
            // The schema pool lives next to the running assembly. If validation fails, message
            // becomes the assertion's failure text.
            string pool = new CurrentAssembly().GetCurrentAssemblyPath() + "SCL schema file pool" + Path.DirectorySeparatorChar;
            string message;
            Assert.True(new ValidationHelper().Validate(cid, pool + "SCL.xsd", pool + "CommonSA.xsd", out message), message);
            Assert.True(File.Exists(guiData));
        }

        /// <summary>
        /// _form's settings are saved to gui.xml through the save handler, and the file is extended
        /// with a GraphicEntity diagram. A second form then refuses another settings version,
        /// imports the file and generates a CID. That CID is checked for the COMTRADE choice and
        /// the diagram's effect on Q0.
        /// </summary>
        [Fact]
        public void ImportGUIDataRestoresTheSavedSettingsAndEditsAndItsDiagramGoesIntoTheScl()
        {
            string guiData = Path.Combine(_folder, "gui.xml");
            string ddef = Path.Combine(_folder, "Feeder1.ddf");
            // The DDEF file is left empty; only its path is restored and compared.
            File.WriteAllText(ddef, "");
            ImportRca(_form);
            Type("txtSCL", _folder);
            Type("txtDevicereference", "Feeder1");
            TypeStation();
            Field<RadioButton>("comtradeValue2").Checked = true;
            Click(Field<Button>("btnImportDDEF"), ddef);
            Assert.Equal(ddef, Field<TextBox>("txtDDEF").Text);
            // Unselecting the first measurement gives the restore check a value that differs from
            // a fresh import.
            Field<DataSet>("rcaData").Tables["MeasurementData"].Rows[0]["Select"] = false;
            Field<SaveFileDialog>("saveFileDialog1").FileName = guiData;
            // The handler is called directly with null sender and event arguments, which skips the
            // dialog. FileName is set first, and the handler saves to that path.
            typeof(SCLMainForm).GetMethod("saveFileDialog1_FileOk", Members).Invoke(_form, new object[] { null, null });

            // The saved file with a diagram: a bus bar, a line and the circuit breaker's symbol.
            DataSet saved = new DataSet();
            // The saved DataSet is read back, a GraphicEntity table is added, and the file is
            // rewritten with its schema so the import reads the new table's columns.
            saved.ReadXml(guiData);
            DataTable diagram = saved.Tables.Add("GraphicEntity");
            foreach (string column in new string[] { "Type", "X1", "Y1", "X2", "Y2", "SPAChannel" })
            {
                diagram.Columns.Add(column);
            }
            diagram.Rows.Add("ThickLine", "20", "20", "200", "20", "");
            diagram.Rows.Add("ThinLine", "100", "20", "100", "200", "");
            diagram.Rows.Add("Symbol1", "92", "60", "", "", "1");
            saved.WriteXml(guiData, XmlWriteMode.WriteSchema);
            string otherVersion = Path.Combine(_folder, "gui-1.4.xml");
            // This copy differs only in its version element, so the import must refuse it on the
            // version alone.
            File.WriteAllText(otherVersion, File.ReadAllText(guiData).Replace("<version>1.5.1</version>", "<version>1.4</version>"));

            // A second form is used so that each restored control can be compared with the value
            // typed into _form. It is disposed before its CID is read.
            SCLMainForm form = new SCLMainForm();
            form.Show();
            Button import = (Button)typeof(SCLMainForm).GetField("btnGUDImport", Members).GetValue(form);
            // The GUI data import stays disabled until an RCA file has been imported into this
            // form.
            Assert.False(import.Enabled);
            typeof(SCLMainForm).GetMethod("ImportRCAFile", Members).Invoke(form, new object[] { RCAImportTests.WriteRca("dravevio-rca-gui.xml", "ETHERNET", "0x0004", "") });
            Assert.True(import.Enabled);
            Assert.Equal(new string[] { "The file holds no GUI data of this SCL tool (settings version 1.5.1)." }, Click(import, otherVersion).Texts.ToArray());
            Assert.Empty(Click(import, guiData).Texts);

            // Each listed control's text must come back from the GUI data exactly as typed in
            // _form.
            foreach (string control in new string[] { "txtSCL", "txtDevicereference", "txtDDEF", "txtSubstation", "cmbVoltagelvl", "cmbVoltageIndex", "txtBay", "txtIEDName" })
            {
                Assert.Equal(Field<Control>(control).Text, ((Control)typeof(SCLMainForm).GetField(control, Members).GetValue(form)).Text);
            }
            Assert.True(((RadioButton)typeof(SCLMainForm).GetField("comtradeValue2", Members).GetValue(form)).Checked);
            DataGridView switches = (DataGridView)typeof(SCLMainForm).GetField("_primarySwitchesDataGridView", Members).GetValue(form);
            Assert.Equal("Q0", switches.Rows[0].Cells["Designation"].Value);
            DataGridView measurements = (DataGridView)typeof(SCLMainForm).GetField("_MeasurementdataGridView", Members).GetValue(form);
            Assert.Equal(false, measurements.Rows[0].Cells["Select"].Value);

            form.TabControlMain.SelectedTab = form.tabSCLGeneration;
            TabControl tabs = (TabControl)typeof(SCLMainForm).GetField("tabSensorProtection", Members).GetValue(form);
            tabs.SelectedTab = (TabPage)typeof(SCLMainForm).GetField("tabPage1", Members).GetValue(form);
            // The generation writes Feeder1.CID into _folder again, from the restored folder and
            // device reference; gui-2.xml answers its save dialog.
            Click(form.BtnGenerateSCL, Path.Combine(_folder, "gui-2.xml"));
            form.Dispose();
            XmlDocument scl = new XmlDocument();
            scl.Load(Path.Combine(_folder, "Feeder1.CID"));
            XmlNamespaceManager s = new XmlNamespaceManager(scl.NameTable);
            s.AddNamespace("s", CidTree.Ns);
            // The dir attribute sits in this diagram namespace, not in the SCL namespace.
            s.AddNamespace("esld", "http://www.dravevio.com/61850/2006/SCL_SLD");
            Assert.Equal("1", scl.SelectSingleNode("//s:ConnectedAP[@iedName='AA1J1Q01A1']/s:Private[@type='ComtradeFormat']", s).InnerText);
            Assert.Equal("north", ((XmlElement)scl.SelectSingleNode("//s:ConductingEquipment[@name='Q0']", s)).GetAttribute("dir", "http://www.dravevio.com/61850/2006/SCL_SLD"));
        }

        /// <summary>
        /// The SCL import tab's menu docks an import window whose button loads the file into the
        /// Project Explorer tree. Expand and collapse act on that tree. An sAddr edited in the tree
        /// must appear in the CID written by the export's Write button.
        /// </summary>
        [Fact]
        public void ImportSCLFileLoadsTheCidIntoTheTreeAndExportWritesTheEditedCid()
        {
            string file = Path.Combine(_folder, "IED1.cid");
            string exported = Path.Combine(_folder, "IED1-edited.cid");
            File.WriteAllText(file, CidTree.Cid());
            _form.TabControlMain.SelectedTab = _form.tabSCLImport;

            // The import menu item opens no file dialog, so no file name is given.
            Click(Field<ToolStripMenuItem>("importToolStripMenuItem"), null);
            Click(Button(Docked(_form.DockManager, typeof(DRAVEVIO.SCLTool.DongleCIDImport.DongleCIDImport)), "Select SCL File"), file);
            // The test expects the Project Explorer to be the first docked content. Its root's
            // first child is the imported IED.
            TreeView tree = (TreeView)_form.DockManager.Contents[0].Controls[0];
            DRAVEVIO.SCLTool.TreeNodes.IEDTreeNode ied = (DRAVEVIO.SCLTool.TreeNodes.IEDTreeNode)tree.Nodes[0].Nodes[0];
            // Expand opens the IED's children, such as LD1 at Nodes[1]; Collapse closes the IED
            // node itself.
            Click(Field<ToolStripMenuItem>("expandToolStripMenuItem"), null);
            Assert.True(ied.Nodes[1].IsExpanded);
            Click(Field<ToolStripMenuItem>("collapseToolStripMenuItem"), null);
            Assert.False(ied.IsExpanded);
            // The edited sAddr differs from the file's SPS,12,I,5,0,1, so the assertion shows that
            // the export writes the tree's value and not the imported text.
            CidTree.Child<DRAVEVIO.SCLTool.TreeNodes.DOITreeNode>(CidTree.Child<DRAVEVIO.SCLTool.TreeNodes.LNTreeNode>(ied.Nodes[1], "GGIO1"), "Ind1").sAddr = "SPS,14,I,9,0,1";

            // The export window must receive the very IED node of the tree, not a copy.
            Click(_form.ExportToolStrip, null);
            Assert.Same(ied, _form.CidExport.ExportIEDTreeNode);
            // An empty list of texts means the write showed no message or error box.
            MessageBoxes boxes = Click(Button(_form.CidExport, "Write"), exported);

            Assert.Empty(boxes.Texts);
            Assert.True(_form.CidExport.HasExported);
            Assert.Equal(exported, _form.CreatedSCLFileName);
            XmlDocument cid = new XmlDocument();
            cid.Load(exported);
            XmlNamespaceManager s = new XmlNamespaceManager(cid.NameTable);
            s.AddNamespace("s", CidTree.Ns);
            Assert.Equal("SPS,14,I,9,0,1", cid.SelectSingleNode("//s:LN[@lnClass='GGIO']/s:DOI[@name='Ind1']/s:DAI/@sAddr", s).Value);
        }

        /// <summary>
        /// An SCD of two IEDs is loaded on its own dock. The second IED's context menu Export item
        /// must write a CID holding IED2 only.
        /// </summary>
        [Fact]
        public void ImportSCDFileShowsItsIEDsAndTheSecondIEDsExportItemWritesItsCid()
        {
            string exported = Path.Combine(_folder, "IED2.cid");
            // The SCD tab has its own dock manager, separate from the SCL import tab's
            // DockManager.
            DockManager dock = Field<DockManager>("scdDockManager");
            _form.TabControlMain.SelectedTab = Field<TabPage>("tabSCDImport");

            Click(Field<ToolStripMenuItem>("importSCDStripMenuItem"), null);
            Click(Button(Docked(dock, typeof(DRAVEVIO.SCLTool.DongleSCDImport.DongleSCDImport)), "Select SCD File"), SCDImportTests.WriteSCD("station.scd", ""));
            TreeNode root = ((TreeView)dock.Contents[0].Controls[0]).Nodes[0];
            // The IEDs appear under the root in the file's order.
            Assert.Equal(new string[] { "IED1", "IED2" }, new string[] { root.Nodes[0].Text, root.Nodes[1].Text });
            Click(Field<ToolStripMenuItem>("expandSCDStripMenuItem"), null);
            Assert.True(root.Nodes[1].IsExpanded);

            // The menu is shown and closed, as a user opening it would, before its Export item is
            // looked up.
            ContextMenuStrip menu = root.Nodes[1].ContextMenuStrip;
            menu.Show(new System.Drawing.Point(0, 0));
            menu.Close();
            Click(CidTree.Item(menu.Items, "Export"), exported);

            XmlDocument cid = new XmlDocument();
            cid.Load(exported);
            XmlNamespaceManager s = new XmlNamespaceManager(cid.NameTable);
            s.AddNamespace("s", CidTree.Ns);
            Assert.Equal("IED2", cid.SelectSingleNode("/s:SCL/s:IED[@type='REF542Plus']/@name", s).Value);
            // IED1 must not appear in the exported file; only the chosen IED is written.
            Assert.Null(cid.SelectSingleNode("//s:IED[@name='IED1']", s));
        }
    }
}
