/*
 * Drives the CID import window and the tree it builds inside a shown form holding a docking
 * manager; each test gets its own form, which is disposed afterwards. Tests take CID text from
 * CidTree and import it either directly or through the window's file button. MessageBoxes supplies
 * file names and answers dialogs along the way. The tests compare subtrees as nested text strings,
 * cast nodes to read their property objects and SCL fragments, and click context menu items and
 * wizard buttons. The last test also exports the edited IED and checks the written XML with
 * namespace-aware XPath.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.CIDExport;
using DRAVEVIO.SCLTool.DOWizard;
using DRAVEVIO.SCLTool.DongleCIDImport;
using DRAVEVIO.SCLTool.LNWizard;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 011 DongleCIDImport: a CID imported into the Project Explorer's tree, the "Add DataSet" of LLN0 in LD0,
    /// and the LN and DO wizards. (The DOI and dataset editors opened from the imported nodes: EditorTests.)
    /// </summary>
    public class DongleCIDImportTests : IDisposable
    {
        /// <summary>
        /// Instance fields, so each test gets a new host form and dock manager.
        /// </summary>
        private readonly Form _host = new Form();
        private readonly DockManager _dock = new DockManager();

        public DongleCIDImportTests()
        {
            // A fixed culture is set before any window is built.
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            _host.Size = new System.Drawing.Size(1000, 700);
            _dock.Dock = DockStyle.Fill;
            _host.Controls.Add(_dock);
            // Showing the form makes its controls visible, and PerformClick does nothing on a
            // button that cannot be selected.
            _host.Show();
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// The node's subtree as text: "name(child,child(...))".
        /// </summary>
        internal static string Tree(TreeNode node)
        {
            // Example: LLN0 with children Mod and GGIO1, and GGIO1 with child Ind1, gives
            // "LLN0(Mod,GGIO1(Ind1))"; a leaf yields its text alone.
            List<string> children = new List<string>();
            foreach (TreeNode child in node.Nodes)
            {
                children.Add(Tree(child));
            }
            return node.Text + (children.Count == 0 ? "" : "(" + string.Join(",", children.ToArray()) + ")");
        }

        private static T Control<T>(Control parent) where T : Control
        {
            // Searches only the direct children and returns the first of type T; nested controls
            // are not found, and finding none throws.
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                {
                    return (T)control;
                }
            }
            throw new InvalidOperationException("no " + typeof(T).Name);
        }

        /// <summary>
        /// Docks an import window and picks the file with its "Select SCL File" button, answering its boxes.
        /// </summary>
        private DongleCIDImport Select(string file, MessageBoxes boxes)
        {
            DongleCIDImport import = new DongleCIDImport();
            import.DockManager = _dock;
            // The window is docked as a document before its button is clicked.
            new ContentWindow(import, DockState.Document);
            // The file name is set before the click, so the dialog the button opens gets it.
            boxes.FileName = file;
            // The button is found by its caption; if no control has that text, nothing is clicked.
            foreach (Control control in import.Controls)
            {
                if (control.Text == "Select SCL File")
                {
                    ((Button)control).PerformClick();
                }
            }
            return import;
        }

        private static string Write(string name, string text)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        private Content Docked(string title)
        {
            // Finds a docked window by its title, such as "LD1 : LN Wizard", and throws if none
            // has it.
            foreach (Content content in _dock.Contents)
            {
                if (content.Text == title)
                {
                    return content;
                }
            }
            throw new InvalidOperationException("no content " + title);
        }

        #region Import
        [Fact]
        public void TheImportBuildsTheCIDsTreeInTheProjectExplorerAndListsTheDOsItCannotImport()
        {
            TreeView explorer = CidTree.ProjectExplorer(_dock);
            DongleCIDImport import = new DongleCIDImport();
            import.DockManager = _dock;
            // The returned IED node is expected as the first child of the explorer's first root
            // node.
            IEDTreeNode ied = import.ImportCID(CidTree.Write(CidTree.Cid()));

            Assert.Same(ied, explorer.Nodes[0].Nodes[0]);
            Assert.Equal("Bay 1(LD0(LLN0(StatUrg,rcbStatUrg(ReportEnabled(OPC1,Client2)))),"
                + "LD1(LLN0(Mod),GGIO1(Ind1,Pos),MMXU1(TotW),CSWI1(SPCSO1)))", Tree(ied));
            // Collects the property class of every DOI in LD1 in tree order, showing that each
            // kind of data object gets its own property type.
            List<string> properties = new List<string>();
            foreach (TreeNode ln in ied.Nodes[1].Nodes)
            {
                foreach (DOITreeNode doi in ln.Nodes)
                {
                    properties.Add(doi.NodeProperties.GetType().Name);
                }
            }
            Assert.Equal("INCDOIProperties,SPSDOIProperties,DPCIndicationDOIProperties,MVDOIProperties,SPCSinglePointDOIProperties",
                string.Join(",", properties.ToArray()));
            // GGIO1's first DOI, Ind1, keeps its short address as comma-separated text.
            Assert.Equal("SPS,12,I,5,0,1", ((DOIProperties)((DOITreeNode)ied.Nodes[1].Nodes[1].Nodes[0]).NodeProperties).ShortAddress);

            // The DO of the DataSet becomes one FCDA per data attribute of its FC.
            DSTreeNode ds = (DSTreeNode)ied.Nodes[0].Nodes[0].Nodes[0];
            // Ind1 contributes its stVal, and Pos contributes adjacent FCDAs for its ST attributes
            // stVal and q.
            Assert.Contains("doName=\"Ind1\" daName=\"stVal\"", ds.DataSetSCL);
            Assert.Contains("doName=\"Pos\" fc=\"ST\" daName=\"stVal\" /><FCDA ldInst=\"LD1\" prefix=\"\" lnClass=\"GGIO\" lnInst=\"1\" doName=\"Pos\" fc=\"ST\" daName=\"q\" />", ds.DataSetSCL);
            RCBTreeNode rcb = (RCBTreeNode)ied.Nodes[0].Nodes[0].Nodes[1];
            RCBProperties rcbProperties = (RCBProperties)rcb.NodeProperties;
            // Dataset name, buffer time and buffered flag are joined with "/" in one comparison.
            Assert.Equal("StatUrg/50/True", rcbProperties.DataSetName + "/" + rcbProperties.BufferTime + "/" + rcbProperties.Buffered);
            // Max comes from the CID's RptEnabled, which lists two clients.
            Assert.Equal(2, ((ReportEnabledProperties)((CommonTreeNode)rcb.Nodes[0]).NodeProperties).Max);

            IEDProperties iedProperties = (IEDProperties)ied.NodeProperties;
            Assert.Equal("IED1 192.168.2.10 192.168.2.1 60 1999 S1 B1 20 True", string.Join(" ", new string[] { iedProperties.IEDName, iedProperties.IPAddress,
                iedProperties.SNTPServer1, iedProperties.TimeZoneCorrection, iedProperties.COMTRADE_rev, iedProperties.Substation_Name,
                iedProperties.Bay_Designation, iedProperties.Voltage_Level_Value, iedProperties.IsCID.ToString() }));
            // The import also fills the converter's static list of client names.
            Assert.Equal(new string[] { "OPC1", "Client2" }, new string[] { ClientConverter.allvalues[0], ClientConverter.allvalues[1] });
            // The window's text box lists the data objects it cannot import, among them Loc of
            // CSWI1.
            Assert.Contains("CSWI1 Loc", Control<TextBox>(import).Text);

            // The IED's new name reaches the report ids.
            iedProperties.IEDName = "Bay7";
            // rptID is built from the current IED name, the LD and LN, "$BR$" and the block name,
            // so "Bay7" + "LD0/LLN0" + "$BR$" + "rcbStatUrg" follows the rename without a new
            // import.
            Assert.Equal("Bay7LD0/LLN0$BR$rcbStatUrg", rcb.rptID);
        }

        [Fact]
        public void ACIDWhoseConductingEquipmentHasNoDescImports()
        {
            // The added ConductingEquipment has no desc and leaves the tree unchanged; the
            // substation fragment holds it with double quotes.
            IEDTreeNode ied = CidTree.Import(CidTree.Cid().Replace("</Bay>", "<ConductingEquipment name='QA1' type='CBR' /></Bay>"));

            Assert.Equal("Bay 1(LD0(LLN0(StatUrg,rcbStatUrg(ReportEnabled(OPC1,Client2)))),"
                + "LD1(LLN0(Mod),GGIO1(Ind1,Pos),MMXU1(TotW),CSWI1(SPCSO1)))", Tree(ied));
            Assert.Contains("<ConductingEquipment name=\"QA1\" type=\"CBR\"", ied.SubstationSCL);
        }

        [Fact]
        public void ACIDWhoseIEDHoldsOnePrivateImports()
        {
            // Removes three of the IED's Private elements, leaving only the one that names the
            // object type.
            IEDTreeNode ied = CidTree.Import(CidTree.Cid().Replace("<Private type='DRAVEVIO_CommonSA_FBDescription' />", "")
                .Replace("<Private type='DRAVEVIO_CommonSA_FunctionListDescriptions' /><Private type='Scales_for_the_type_conversion' /><Private type='Scales' />", ""));

            // The namespace attribute is stripped first, because the kept fragment carries the SCL
            // namespace.
            Assert.Equal("<Private type=\"DRAVEVIO_PCMObjectTypeName\">REF542plus</Private>", ied.PrivateSCL.Replace(" xmlns=\"http://www.iec.ch/61850/2003/SCL\"", ""));
            Assert.Equal("Bay 1(LD0(LLN0(StatUrg,rcbStatUrg(ReportEnabled(OPC1,Client2)))),"
                + "LD1(LLN0(Mod),GGIO1(Ind1,Pos),MMXU1(TotW),CSWI1(SPCSO1)))", Tree(ied));
        }

        [Fact]
        public void TheWindowRefusesACIDOfAnotherToolAndACIDWithoutReportControlImports()
        {
            // With every ReportControl removed, LLN0 holds only its dataset.
            IEDTreeNode ied = CidTree.Import(CidTree.Without(CidTree.Cid(), "ReportControl"), _dock);
            Assert.Equal("LLN0(StatUrg)", Tree(ied.Nodes[0].Nodes[0]));

            // With a tree there, the window asks first, keeps itself open and shows why it refuses the file.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.Answer = DialogResult.Yes;
                // Yes accepts closing the existing tree; the file's tool identification is then
                // changed, so the window refuses it.
                DongleCIDImport import = Select(Write("Other.cid", CidTree.Cid().Replace("REF542plus SCL Tool 2.x", "Other Tool 1.0")), boxes);
                Assert.Equal(new string[] { "An SCL file is imported already. Importing another one closes it. Continue?",
                    "The file was not made by the REF542plus SCL Tool and cannot be imported." }, boxes.Texts);
                Assert.Contains(import, _dock.Contents);
            }
            // The earlier tree has left its view even though the new file was refused.
            Assert.Null(ied.TreeView);
        }
        #endregion

        #region Add DataSet
        [Fact]
        public void AddDataSetOnLLN0OfLD0AddsTheNextStatUrgDataSetWithItsReportControlBlock()
        {
            IEDTreeNode ied = CidTree.Import(CidTree.Cid(), _dock);
            LNTreeNode lln0 = (LNTreeNode)ied.Nodes[0].Nodes[0];
            ToolStripMenuItem addDataSet = CidTree.Item(lln0.ContextMenuStrip.Items, "Add DataSet");
            // The menu offers the next unused dataset names, StatUrgA first.
            CidTree.Item(addDataSet.DropDownItems, "StatUrgA").PerformClick();

            // The new block is named "brcb" plus the dataset name, unlike the imported "rcb"
            // block.
            Assert.Equal("LLN0(StatUrg,rcbStatUrg(ReportEnabled(OPC1,Client2)),StatUrgA,brcbStatUrgA(ReportEnabled(OPC1,Client2)))", Tree(lln0));
            Assert.Equal("<DataSet name=\"StatUrgA\" xmlns=\"" + CidTree.Ns + "\" />", ((DSTreeNode)lln0.Nodes[2]).DataSetSCL);
            RCBTreeNode rcb = (RCBTreeNode)lln0.Nodes[3];
            RCBProperties rcbProperties = (RCBProperties)rcb.NodeProperties;
            // The new block takes the settings of the existing StatUrg block and the CID's report clients.
            Assert.Equal("IED1LD0/LLN0$BR$brcbStatUrgA StatUrgA/50/True/True", rcb.rptID + " " + rcbProperties.DataSetName + "/"
                + rcbProperties.BufferTime + "/" + rcbProperties.Buffered + "/" + rcbProperties.SequenceNumber);
            Assert.Contains("<RptEnabled max=\"2\"><ClientLN iedName=\"OPC1\"", rcb.ReportControlBlockSCL);
            // Once StatUrgA exists, the menu offers StatUrgB first.
            Assert.Equal("StatUrgB", addDataSet.DropDownItems[0].Text);

            ((IEDProperties)ied.NodeProperties).IEDName = "Bay7";
            // The new block's report id also follows a rename of the IED.
            Assert.Equal("Bay7LD0/LLN0$BR$brcbStatUrgA", rcb.rptID);
        }
        #endregion

        #region LN and DO wizards
        [Fact]
        public void TheLNWizardAddsAnLNToLD1AndTheDOWizardADOToAGGIOAndTheExportWritesThem()
        {
            // Opens the explorer first, so the window's import has a tree to fill.
            TreeView explorer = CidTree.ProjectExplorer(_dock);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Select(Write("Sample.cid", CidTree.Cid()), boxes);
            }
            IEDTreeNode ied = (IEDTreeNode)explorer.Nodes[0].Nodes[0];
            LDTreeNode ld1 = (LDTreeNode)ied.Nodes[1];
            CidTree.Item(ld1.ContextMenuStrip.Items, "LNWizard").PerformClick();
            LNWizard lnWizard = (LNWizard)Docked("LD1 : LN Wizard");
            // Picks the LN type and instance 2, then presses the wizard's first button.
            Control<ComboBox>(lnWizard).SelectedItem = "ABBREF542plus_GGIO";
            Control<NumericUpDown>(lnWizard).Value = 2;
            Control<Button>(lnWizard).PerformClick();

            // GGIO2 is appended as the fifth LN, after LLN0, GGIO1, MMXU1 and CSWI1.
            LNTreeNode ggio2 = (LNTreeNode)ld1.Nodes[4];
            // The wizard adds every data object of the chosen LN type, twelve in all.
            Assert.Equal("GGIO2(Mod,Beh,Health,NamPlt,EEHealth,AnIn,SPCSO,DPCSO,ISCSO,IntIn,Alm,Ind)", Tree(ggio2));
            DOITreeNode ind = (DOITreeNode)ggio2.Nodes[11];
            Assert.Contains("name=\"Ind\"><DAI name=\"stVal\" sAddr=\"SPS,", ind.DOISCL);

            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Adding instance 2 a second time shows one box; the later indexes show that no
                // node was added.
                Control<NumericUpDown>(lnWizard).Value = 2;
                Control<Button>(lnWizard).PerformClick();
                Assert.Equal(new string[] { "The logical device LD1 already has a logical node GGIO2." }, boxes.Texts);
            }

            // The new GGIO offers the DO wizard; its new DOI opens the DOI editor.
            CidTree.Item(ggio2.ContextMenuStrip.Items, "DOWizard").PerformClick();
            DOWizard doWizard = (DOWizard)Docked("GGIO2 : DO Wizard");
            // Picks the SPC kind and names the new data object SPCSO1.
            Control<ComboBox>(doWizard).SelectedItem = "SPC";
            Control<TextBox>(doWizard).Text = "SPCSO1";
            Control<Button>(doWizard).PerformClick();

            // The new DOI is appended after GGIO2's twelve data objects, at index 12.
            DOITreeNode spcso1 = (DOITreeNode)ggio2.Nodes[12];
            Assert.Equal("SPCSO1", spcso1.Text);
            Assert.IsType<SCLTool.TreeNodes.TreeNodeProperties.SPCSinglePointDOIProperties>(spcso1.NodeProperties);
            Assert.Contains("<DAI name=\"stVal\" sAddr=\"SPC,", spcso1.DOISCL);
            CidTree.Item(spcso1.ContextMenuStrip.Items, "DOIEditor").PerformClick();
            // Opening the editor from the menu docks it under this title, and Docked throws
            // otherwise.
            Docked("GGIO2-SPCSO1 : DOI Editor");

            CIDExport export = new CIDExport();
            // The export window is given the edited IED and the dock before it is docked.
            export.ExportIEDTreeNode = ied;
            export.DockManager = _dock;
            new ContentWindow(export, DockState.Document);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Exported.cid");
                // Deleting first ensures that the file loaded below is the one this export wrote.
                System.IO.File.Delete(boxes.FileName);
                Control<Button>(export).PerformClick();
                // Exactly one box appears, a warning about event numbers, and the export still
                // writes its file.
                Assert.StartsWith("Event numbers of the exported data objects differ", Assert.Single(boxes.Texts));
            }
            // The export writes them, valid against the schema (types in its order and namespace): the LN with its
            // DOIs, its LNodeType and the LNode of the bay.
            XmlDocument exported = new XmlDocument();
            exported.Load(export.ExportedSCLFilename);
            XmlNamespaceManager scl = new XmlNamespaceManager(exported.NameTable);
            scl.AddNamespace("scl", CidTree.Ns);
            // The new DOI with its stVal under LN GGIO2 of LD1.
            Assert.NotNull(exported.SelectSingleNode("//scl:LDevice[@inst='LD1']/scl:LN[@lnClass='GGIO' and @inst='2']/scl:DOI[@name='SPCSO1']/scl:DAI[@name='stVal']", scl));
            // The LNodeType is named after the LN type, the LD and the LN, and holds the new DO.
            Assert.NotNull(exported.SelectSingleNode("//scl:LNodeType[@id='ABBREF542plus_GGIO_LD1_GGIO2']/scl:DO[@name='SPCSO1']", scl));
            // The bay holds an LNode for the new LN.
            Assert.NotNull(exported.SelectSingleNode("//scl:Bay/scl:LNode[@ldInst='LD1' and @lnClass='GGIO' and @lnInst='2']", scl));
        }
        #endregion
    }
}
