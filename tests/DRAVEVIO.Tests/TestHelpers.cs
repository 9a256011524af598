using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.DongleCIDImport;
using DRAVEVIO.SCLTool.TreeNodes;
using WeifenLuo.WinFormsUI;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// Answers the message boxes that the code under test shows: while it is in use, a timer on the
    /// test's thread closes each open message box (and ErrorInformation dialog) with OK and records its text.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        private readonly Timer _timer = new Timer();

        /// <summary>
        /// Texts of the boxes answered so far.
        /// </summary>
        public readonly List<string> Texts = new List<string>();

        /// <summary>
        /// The answer given to each box (OK unless a test sets, e.g., Yes).
        /// </summary>
        public DialogResult Answer = DialogResult.OK;

        /// <summary>
        /// The file picked in each open file dialog (none is answered while it is null).
        /// </summary>
        public string FileName;

        public MessageBoxes()
        {
            // Mono's file dialogs open on the desktop folder and, where it is missing, stop on a box of their own.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            _timer.Interval = 50;
            _timer.Tick += delegate { CloseOpenBoxes(); };
            _timer.Start();
        }

        private void CloseOpenBoxes()
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                if (form.GetType().Name == "DialogForm" && FileName != null)
                {
                    PickFile(form);
                    continue;
                }
                if (form is DRAVEVIO.SCLTool.Utilities.ErrorInformation)
                {
                    Texts.Add(form.Controls[1].Text + "\n" + form.Controls[0].Text);
                    form.Close();
                    continue;
                }
                if (form.GetType().Name != "MessageBoxForm")
                {
                    continue;
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Texts.Add(text == null ? form.Text : (string)text.GetValue(form));
                form.DialogResult = Answer;
                form.Close();
            }
        }

        /// <summary>
        /// Types the file name into the file dialog and presses Open (Save).
        /// </summary>
        private void PickFile(Form dialog)
        {
            foreach (Control control in dialog.Controls)
            {
                if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                {
                    control.Text = FileName;
                }
            }
            foreach (Control control in dialog.Controls)
            {
                if (control is Button && (control.Text == "Open" || control.Text == "Save"))
                {
                    ((Button)control).PerformClick();
                }
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// The tree of a CID, imported by 011 DongleCIDImport from a CID file that the test writes.
    /// </summary>
    public static class CidTree
    {
        public const string Ns = "http://www.iec.ch/61850/2003/SCL";

        /// <summary>
        /// A CID of the REF542plus SCL Tool: IED1 (LD0: LLN0 with DataSet StatUrg and its report control block
        /// with the clients OPC1 and Client2; LD1 "Bay 1": LLN0, GGIO1, MMXU1, CSWI1, with DOIs of the classes
        /// INC, SPS, DPC, MV and SPC), the client IEDs OPC1 and Client2, substation, communication and data type
        /// templates, and an SNTP clock IED. CSWI1's Loc has no short address.
        /// </summary>
        public static string Cid()
        {
            return "<?xml version='1.0' encoding='utf-8'?><SCL xmlns='" + Ns + "'>"
                + "<Header id='Sample' toolID='REF542plus SCL Tool 2.x' version='1' />"
                + "<Substation name='S1'><VoltageLevel name='V1'><Voltage unit='V' multiplier='k'>20</Voltage><Bay name='B1'>"
                + "<LNode iedName='IED1' ldInst='LD0' lnClass='LLN0' lnInst='' prefix='' /><LNode iedName='IED1' ldInst='LD1' lnClass='GGIO' lnInst='1' prefix='' />"
                + "<LNode iedName='IED1' ldInst='LD1' lnClass='MMXU' lnInst='1' prefix='' /><LNode iedName='IED1' ldInst='LD1' lnClass='CSWI' lnInst='1' prefix='' />"
                + "</Bay></VoltageLevel></Substation>"
                + "<Communication><SubNetwork name='UPLINK'>"
                + "<ConnectedAP iedName='IED1' apName='LD0'><Private type='TimeZoneCorrection'>60</Private><Private type='ComtradeFormat'>1</Private>"
                + "<Address><P type='IP'>192.168.2.10</P><P type='IP-SUBNET'>255.255.255.0</P></Address></ConnectedAP>"
                + "<ConnectedAP iedName='SNTPServerIP1' apName='S1'><Address><P type='IP'>192.168.2.1</P></Address></ConnectedAP>"
                + "</SubNetwork></Communication>"
                + "<IED name='IED1' type='REF542Plus' manufacturer='DRAVEVIO'>"
                + "<Private type='DRAVEVIO_PCMObjectTypeName'>REF542plus</Private><Private type='DRAVEVIO_CommonSA_FBDescription' />"
                + "<Private type='DRAVEVIO_CommonSA_FunctionListDescriptions' /><Private type='Scales_for_the_type_conversion' /><Private type='Scales' />"
                + "<Services><GetDirectory /></Services><AccessPoint name='LD0'><Server><Authentication none='true' />"
                + "<LDevice inst='LD0'><LN0 lnClass='LLN0' inst='' lnType='LLN0_1'>"
                + "<DataSet name='StatUrg'><FCDA ldInst='LD1' prefix='' lnClass='GGIO' lnInst='1' doName='Ind1' daName='stVal' fc='ST' />"
                + "<FCDA ldInst='LD1' prefix='' lnClass='GGIO' lnInst='1' doName='Pos' fc='ST' /></DataSet>"
                + "<ReportControl name='rcbStatUrg' datSet='StatUrg' rptID='IED1LD0/LLN0$BR$rcbStatUrg' confRev='1' buffered='true' bufTime='50'>"
                + "<TrgOps dchg='true' qchg='true' /><OptFields seqNum='true' timeStamp='true' dataSet='true' reasonCode='true' entryID='true' configRef='true' />"
                + "<RptEnabled max='2'><ClientLN iedName='OPC1' ldInst='LD0' lnClass='IHMI' lnInst='1' prefix='' />"
                + "<ClientLN iedName='Client2' ldInst='LD0' lnClass='IHMI' lnInst='1' prefix='' /></RptEnabled></ReportControl>"
                + "</LN0></LDevice>"
                + "<LDevice inst='LD1' desc='Bay 1'><LN0 lnClass='LLN0' inst='' lnType='LLN0_1'><DOI name='Mod'><DAI name='stVal' sAddr='INC,61,I,1,61,O,2' /></DOI></LN0>"
                + "<LN lnClass='GGIO' inst='1' prefix='' lnType='GGIO_1'><DOI name='Ind1'><DAI name='stVal' sAddr='SPS,12,I,5,0,1' /><DAI name='d'><Val>Ind 1</Val></DAI></DOI>"
                + "<DOI name='Pos'><DAI name='stVal' sAddr='DPC,IND_ONLY,30,I,1,False,3,2,1,0' /></DOI></LN>"
                + "<LN lnClass='MMXU' inst='1' prefix='' lnType='MMXU_1'><DOI name='TotW'><DAI name='mag' sAddr='MV,MV_SIMPLE,50,V,1,5,3,2,-100,100' /></DOI></LN>"
                + "<LN lnClass='CSWI' inst='1' prefix='' lnType='CSWI_1'><DOI name='Loc'><DAI name='stVal' /></DOI>"
                + "<DOI name='SPCSO1'><DAI name='stVal' sAddr='SPC,SPA_1P,40,I,1,1,0,40,O,2,0,1' /></DOI></LN>"
                + "</LDevice></Server></AccessPoint></IED>"
                + "<IED name='Clock1' type='SNPTClock'><AccessPoint name='S1' /></IED><IED name='OPC1' type='OPCServer'><AccessPoint name='S1' /></IED>"
                + "<IED name='Client2' type='General Client'><AccessPoint name='S1' /></IED>"
                + "<DataTypeTemplates><LNodeType id='LLN0_1' lnClass='LLN0'><DO name='Mod' type='INC_1' /></LNodeType>"
                + "<LNodeType id='GGIO_1' lnClass='GGIO'><DO name='Ind1' type='SPS_1' /><DO name='Pos' type='DPC_1' /></LNodeType>"
                + "<LNodeType id='MMXU_1' lnClass='MMXU'><DO name='TotW' type='MV_1' /></LNodeType>"
                + "<LNodeType id='CSWI_1' lnClass='CSWI'><DO name='Loc' type='SPS_1' /><DO name='SPCSO1' type='SPC_1' /></LNodeType>"
                + "<DOType id='INC_1' cdc='INC'>" + Da("stVal", "INT32", "ST") + "</DOType>"
                + "<DOType id='SPS_1' cdc='SPS'>" + Da("stVal", "BOOLEAN", "ST") + Da("q", "Quality", "ST") + Da("t", "Timestamp", "ST") + Da("d", "VisString255", "DC") + "</DOType>"
                + "<DOType id='DPC_1' cdc='DPC'>" + Da("stVal", "Dbpos", "ST") + Da("q", "Quality", "ST") + Da("t", "Timestamp", "ST") + Da("ctlVal", "BOOLEAN", "CO") + "</DOType>"
                + "<DOType id='SPC_1' cdc='SPC'>" + Da("stVal", "BOOLEAN", "ST") + Da("ctlVal", "BOOLEAN", "CO") + "</DOType>"
                + "<DOType id='MV_1' cdc='MV'><DA name='mag' bType='Struct' type='AnalogueValue_1' fc='MX' />" + Da("q", "Quality", "MX") + "</DOType>"
                + "<DAType id='AnalogueValue_1'><BDA name='f' bType='FLOAT32' /></DAType></DataTypeTemplates></SCL>";
        }

        public static string Da(string name, string bType, string fc)
        {
            return "<DA name='" + name + "' bType='" + bType + "' fc='" + fc + "' />";
        }

        /// <summary>
        /// The CID text without its first element of this name (e.g. "ReportControl").
        /// </summary>
        public static string Without(string cidXml, string element)
        {
            int start = cidXml.IndexOf("<" + element + " ");
            int end = cidXml.IndexOf("</" + element + ">", start) + element.Length + 3;
            return cidXml.Remove(start, end - start);
        }

        /// <summary>
        /// Writes the CID text to a *.cid file and loads it, as the import window loads the file it is given.
        /// </summary>
        public static XmlDocument Write(string cidXml)
        {
            string path = Path.Combine(Path.GetTempPath(), "Sample.cid");
            File.WriteAllText(path, cidXml);
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        /// <summary>
        /// Docks the "Project Explorer" content, whose tree holds the imported IEDs below its root node, as the
        /// SCL main window makes it.
        /// </summary>
        public static TreeView ProjectExplorer(DockManager dock)
        {
            Content explorer = new Content();
            explorer.Text = "Project Explorer";
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            tree.ImageList = new ImageList();
            tree.Nodes.Add("REF542plus");
            explorer.Controls.Add(tree);
            explorer.DockManager = dock;
            new ContentWindow(explorer, DockState.DockRight);
            return tree;
        }

        /// <summary>
        /// Imports the CID text through DongleCIDImport.ImportCID, as the SCL tool does. With a dock, the IED
        /// node joins the tree of its Project Explorer (made here when the dock has no content yet).
        /// </summary>
        public static IEDTreeNode Import(string cidXml, DockManager dock)
        {
            if (dock != null && dock.Contents.Count == 0)
            {
                ProjectExplorer(dock);
            }
            DongleCIDImport import = new DongleCIDImport();
            import.DockManager = dock;
            return import.ImportCID(Write(cidXml));
        }

        public static IEDTreeNode Import(string cidXml)
        {
            return Import(cidXml, null);
        }

        /// <summary>
        /// The child of the node with this text; a test fails when there is none.
        /// </summary>
        public static T Child<T>(TreeNode parent, string text) where T : TreeNode
        {
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Text == text)
                {
                    return (T)node;
                }
            }
            throw new InvalidOperationException("no node " + text);
        }

        /// <summary>
        /// The menu item with this text; a test fails when the menu lacks it.
        /// </summary>
        public static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Text == text)
                {
                    return (ToolStripMenuItem)item;
                }
            }
            throw new InvalidOperationException("no menu item " + text);
        }
    }
}
