using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.DatasetEdit;
using DRAVEVIO.SCLTool.DOIEdit;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 010 DOIEdit and 009 DatasetEdit: the DOI and dataset editors, docked as documents from the CID tree's
    /// menus as 011 DongleCIDImport docks them, and started alone.
    /// </summary>
    public class EditorTests : IDisposable
    {
        private readonly Form _host = new Form();
        private readonly DockManager _dock = new DockManager();
        private readonly TreeView _tree = new TreeView();
        private readonly IEDTreeNode _ied = new IEDTreeNode();
        private readonly LNTreeNode _ggio;
        private readonly DSTreeNode _ds = new DSTreeNode();

        /// <summary>
        /// IED1 -> LD1 -> LLN0 -> DataSet StatUrg (one FCDA); LD1 -> GGIO1 -> DOIs Ind1, Ind2 (SPS_1), Big (SPS_2).
        /// </summary>
        public EditorTests()
        {
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TEMP")))
            {
                Environment.SetEnvironmentVariable("TEMP", System.IO.Path.GetTempPath());
            }
            string big = string.Empty;
            for (int i = 0; i < SCLToolConstants.MaxAttribute; i++)
            {
                big += Da("x" + i, "BOOLEAN", "ST");
            }
            _ied.Text = _ied.Caption = "IED1";
            _ied.DataTypeTemplates = "<DataTypeTemplates xmlns='" + CidTree.Ns + "'><DOType id='SPS_1' cdc='SPS'>"
                + Da("stVal", "BOOLEAN", "ST") + Da("q", "Quality", "ST") + Da("t", "Timestamp", "ST") + Da("d", "VisString255", "DC")
                + "</DOType><DOType id='SPS_2' cdc='SPS'>" + big + "</DOType></DataTypeTemplates>";
            _tree.Nodes.Add(_ied);
            LDTreeNode ld = CidTree.AddLD(_ied, "LD1");
            LNTreeNode lln0 = CidTree.AddLN(ld, "LLN0", "", "", "LLN0_1");
            _ds.Text = _ds.Caption = "StatUrg";
            _ds.DataSetSCL = "<DataSet xmlns='" + CidTree.Ns + "' name='StatUrg'><FCDA ldInst='LD1' prefix='' lnClass='GGIO' lnInst='1' doName='Ind1' daName='stVal' fc='ST' /></DataSet>";
            lln0.Nodes.Add(_ds);
            _ggio = CidTree.AddLN(ld, "GGIO", "", "1", "GGIO_1");
            CidTree.AddDOI(_ggio, "Ind1", "SPS_1", "<DAI name='stVal' sAddr='SPS,12,I,5,0,1' /><DAI name='d'><Val>Ind 1</Val></DAI>");
            CidTree.AddDOI(_ggio, "Ind2", "SPS_1", "<DAI name='stVal' sAddr='SPS,12,I,6,36,37' />");
            CidTree.AddDOI(_ggio, "Big", "SPS_2", "<DAI name='x0' sAddr='SPS,12,I,7,0,1' />");

            _dock.Dock = DockStyle.Fill;
            _host.Controls.Add(_dock);
            _host.Show();
        }

        public void Dispose()
        {
            _host.Dispose();
            _tree.Dispose();
        }

        private static string Da(string name, string bType, string fc)
        {
            return "<DA name='" + name + "' bType='" + bType + "' fc='" + fc + "' />";
        }

        /// <summary>
        /// Docks the editor as a document, as 011's nsoDO_DOIEditorEvent / nsoDataSet_DataSetEditorEvent do.
        /// </summary>
        private void Dock(Content editor, string title)
        {
            editor.Text = title;
            editor.Visible = true;
            editor.DockManager = _dock;
            new ContentWindow(editor, DockState.Document);
        }

        private static void Raise(Control control, string onEvent, EventArgs args)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        private static DataGridView Grid(Control editor)
        {
            foreach (Control control in editor.Controls)
            {
                if (control is DataGridView)
                {
                    return (DataGridView)control;
                }
            }
            throw new InvalidOperationException("no grid");
        }

        private static string Rows(DataGridView grid, int column)
        {
            List<string> cells = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                cells.Add(Convert.ToString(row.Cells[column].Value));
            }
            return string.Join(",", cells.ToArray());
        }

        #region Job 1: DOI editor
        [Fact]
        public void TheDOIEditorShowsTheDAIsWritesAChangedValBackAndFollowsTheShortAddress()
        {
            DOITreeNode ind1 = (DOITreeNode)_ggio.Nodes[0];
            ind1.ContentDockManager = _dock;
            DOIEdit editor = null;
            ind1.DOIEditorEvent += delegate
            {
                editor = new DOIEdit();
                editor.MyDOITreeNode = ind1;
                Dock(editor, "GGIO1-Ind1 : DOI Editor");
            };
            CidTree.Item(ind1.ContextMenuStrip.Items, "DOIEditor").PerformClick();
            DataGridView grid = Grid(editor);
            Assert.Same(editor, _dock.Contents[0]);
            Assert.Equal("stVal,d,q,t", Rows(grid, 0));
            Assert.Equal("SPS,12,I,5,0,1,,,", Rows(grid, 1));
            Assert.True(grid.Columns[0].ReadOnly && grid.Columns[1].ReadOnly && !grid.Columns[2].ReadOnly);

            grid.CurrentCell = grid.Rows[1].Cells[2];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "Bay 7 Ind 1";
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[2].Cells[2];
            Assert.Contains("<DAI name=\"d\"><Val>Bay 7 Ind 1</Val></DAI>", ind1.DOISCL);

            // The node holds new properties after the store: the grid's change of them still reaches the editor.
            ((SPSDOIProperties)ind1.NodeProperties).SPAChannelNumber = 13;
            Assert.Equal("SPS,13,I,5,0,1", grid.Rows[0].Cells[1].Value);
            Assert.Contains("sAddr=\"SPS,13,I,5,0,1\"", ind1.DOISCL);
            Assert.Contains("Bay 7 Ind 1", ind1.DOISCL);
        }
        #endregion

        #region Job 2: dataset editor
        [Fact]
        public void TheDatasetEditorTakesADroppedDOIRefusesOneTooBigDeletesRowsAndStoresTheDataSet()
        {
            _ds.ContentDockManager = _dock;
            DatasetEdit editor = null;
            _ds.DataSetEditorEvent += delegate
            {
                editor = new DatasetEdit();
                editor.MyDSTreeNode = _ds;
                Dock(editor, "StatUrg : DataSet Editor");
            };
            CidTree.Item(_ds.ContextMenuStrip.Items, "DataSet Editor").PerformClick();
            DataGridView grid = editor.dataGridView1;
            Assert.Equal("Ind1", Rows(grid, 4));

            Drop(grid, (DOITreeNode)_ggio.Nodes[1]);
            Assert.Equal("Ind1,Ind2,Ind2,Ind2", Rows(grid, 4));
            Assert.Equal("stVal,stVal,q,t", Rows(grid, 5));
            Assert.Equal(4, Fcdas().Count);

            // Right-click on the grid: Delete removes the selected rows (those of Ind2) and leaves one FCDA.
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0));
            ContextMenuStrip menu = editor.dataGrid1.ContextMenuStrip;
            Assert.Equal(grid.PointToScreen(new System.Drawing.Point(20, 20)), menu.Location);
            CidTree.Item(menu.Items, "Delete").PerformClick();
            Assert.Equal("Ind1", Rows(grid, 4));
            XmlNodeList fcdas = Fcdas();
            Assert.Single(fcdas);
            Assert.Equal("Ind1", ((XmlElement)fcdas[0]).GetAttribute("doName"));
            Assert.Contains("<DataSet xmlns=\"" + CidTree.Ns + "\" name=\"StatUrg\">", _ds.DataSetSCL);

            using (MessageBoxes boxes = new MessageBoxes())
            {
                Drop(grid, (DOITreeNode)_ggio.Nodes[2]);
                grid.Rows[0].Selected = true;
                CidTree.Item(menu.Items, "Delete").PerformClick();
                Assert.Equal(new string[] { "A dataset can hold at most 31 data attributes. Data attributes after adding this DOI: 32",
                    "All the rows of the dataset cannot be deleted." }, boxes.Texts);
            }
            Assert.Equal("Ind1", Rows(grid, 4));
            Assert.Single(Fcdas());
        }

        private static void Drop(Control grid, DOITreeNode doi)
        {
            DataObject data = new DataObject(doi);
            Raise(grid, "OnDragOver", new DragEventArgs(data, 0, 20, 20, DragDropEffects.Link, DragDropEffects.None));
            Raise(grid, "OnDragDrop", new DragEventArgs(data, 0, 20, 20, DragDropEffects.Link, DragDropEffects.Link));
        }

        private XmlNodeList Fcdas()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(_ds.DataSetSCL);
            return doc.GetElementsByTagName("FCDA");
        }
        #endregion

        #region Job 3: each program alone
        [Theory]
        [InlineData(typeof(DOIEdit), "name,sAddr,Val")]
        [InlineData(typeof(DatasetEdit), "ldInst,prefix,lnClass,lnInst,doName,daName,fc")]
        public void EachEditorStartedAloneOpensItsEmptyWindow(Type editor, string columns)
        {
            string shown = null;
            Timer close = new Timer();
            close.Interval = 100;
            close.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType() == editor)
                    {
                        DataGridView grid = Grid(form);
                        List<string> names = new List<string>();
                        foreach (DataGridViewColumn column in grid.Columns)
                        {
                            names.Add(column.HeaderText);
                        }
                        shown = string.Join(",", names.ToArray()) + "/" + grid.Rows.Count;
                        close.Stop();
                        form.Close();
                        return;
                    }
                }
            };
            close.Start();
            editor.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            close.Dispose();
            Assert.Equal(columns + "/0", shown);
        }
        #endregion
    }
}
