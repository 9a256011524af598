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
        private readonly LNTreeNode _ggio;
        private readonly DSTreeNode _ds;

        /// <summary>
        /// The sample CID, with the DOIs Ind2 (SPS_1, with the SDI origin) and Big (SPS_2, one DA more than a dataset holds) in
        /// GGIO1, imported into the Project Explorer of a dock: LD0 -> LLN0 -> DataSet StatUrg (Ind1.stVal and
        /// Pos's stVal, q, t); LD1 -> GGIO1 -> DOIs Ind1, Ind2, Big, Pos.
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
                big += CidTree.Da("x" + i, "BOOLEAN", "ST");
            }
            string cid = CidTree.Cid().Replace("<DO name='Pos' type='DPC_1' />", "<DO name='Ind2' type='SPS_1' /><DO name='Big' type='SPS_2' /><DO name='Pos' type='DPC_1' />")
                .Replace("<DAType ", "<DOType id='SPS_2' cdc='SPS'>" + big + "</DOType><DAType ")
                .Replace("<DOI name='Pos'>", "<DOI name='Ind2'><DAI name='stVal' sAddr='SPS,12,I,6,36,37' /><SDI name='origin'><DAI name='orIdent'><Val>Bay 1</Val></DAI></SDI></DOI><DOI name='Big'><DAI name='x0' sAddr='SPS,12,I,7,0,1' /></DOI><DOI name='Pos'>");
            _host.Size = new System.Drawing.Size(1000, 700);
            _dock.Dock = DockStyle.Fill;
            _host.Controls.Add(_dock);
            _host.Show();
            IEDTreeNode ied = CidTree.Import(cid, _dock);
            _ds = (DSTreeNode)ied.Nodes[0].Nodes[0].Nodes[0];
            _ggio = (LNTreeNode)ied.Nodes[1].Nodes[1];
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// The content that the dock shows with this title.
        /// </summary>
        private Content Docked(string title)
        {
            foreach (Content content in _dock.Contents)
            {
                if (content.Text == title)
                {
                    return content;
                }
            }
            throw new InvalidOperationException("no content " + title);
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

        /// <summary>
        /// Types the value into the Val cell of the row and moves on to the next row, as a user does.
        /// </summary>
        private static void EditVal(DataGridView grid, int row, string value)
        {
            grid.CurrentCell = grid.Rows[row].Cells[2];
            grid.BeginEdit(false);
            grid.EditingControl.Text = value;
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[row + 1].Cells[2];
            Application.DoEvents();
        }

        #region DOI editor
        [Fact]
        public void TheDOIEditorShowsTheDAIsWritesAChangedValBackAndFollowsTheShortAddress()
        {
            DOITreeNode ind1 = (DOITreeNode)_ggio.Nodes[0];
            CidTree.Item(ind1.ContextMenuStrip.Items, "DOIEditor").PerformClick();
            DOIEdit editor = (DOIEdit)Docked("GGIO1-Ind1 : DOI Editor");
            Assert.Same(ind1, editor.MyDOITreeNode);
            DataGridView grid = Grid(editor);
            Assert.Equal("stVal,d,q,t", Rows(grid, 0));
            Assert.Equal("SPS,12,I,5,0,1,,,", Rows(grid, 1));
            Assert.True(grid.Columns[0].ReadOnly && grid.Columns[1].ReadOnly && !grid.Columns[2].ReadOnly);

            EditVal(grid, 1, "Bay 7 Ind 1");
            Assert.Contains("<DAI name=\"d\"><Val>Bay 7 Ind 1</Val></DAI>", ind1.DOISCL);

            // The node holds new properties after the store: the grid's change of them still reaches the editor.
            ((SPSDOIProperties)ind1.NodeProperties).SPAChannelNumber = 13;
            Assert.Equal("SPS,13,I,5,0,1", grid.Rows[0].Cells[1].Value);
            Assert.Contains("sAddr=\"SPS,13,I,5,0,1\"", ind1.DOISCL);
            Assert.Contains("Bay 7 Ind 1", ind1.DOISCL);
        }

        [Fact]
        public void ReturnInTheDOIEditorsGridCommitsTheEditedVal()
        {
            DOITreeNode ind1 = (DOITreeNode)_ggio.Nodes[0];
            CidTree.Item(ind1.ContextMenuStrip.Items, "DOIEditor").PerformClick();
            DataGridView grid = Grid((DOIEdit)Docked("GGIO1-Ind1 : DOI Editor"));
            grid.CurrentCell = grid.Rows[1].Cells[2];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "Bay 8";
            typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { Keys.Enter });
            Application.DoEvents();
            Assert.Equal("Bay 8", grid.Rows[1].Cells[2].Value);
            Assert.Contains("<DAI name=\"d\"><Val>Bay 8</Val></DAI>", ind1.DOISCL);
        }

        [Fact]
        public void AValUnderAnSDIIsWrittenToItsDAIAndADOIWithoutSCLClosesTheEditor()
        {
            DOITreeNode ind2 = (DOITreeNode)_ggio.Nodes[1];
            CidTree.Item(ind2.ContextMenuStrip.Items, "DOIEditor").PerformClick();
            DataGridView grid = Grid((DOIEdit)Docked("GGIO1-Ind2 : DOI Editor"));
            Assert.Equal("origin", grid.Rows[1].Cells[0].Value);
            EditVal(grid, 1, "Bay 2");
            Assert.Contains("<SDI name=\"origin\"><DAI name=\"orIdent\"><Val>Bay 2</Val></DAI></SDI>", ind2.DOISCL);
            Assert.DoesNotContain("<DAI name=\"origin\"", ind2.DOISCL);

            DOITreeNode empty = new DOITreeNode();
            _ggio.Nodes.Add(empty);
            DOIEdit editor = new DOIEdit();
            editor.MyDOITreeNode = empty;
            editor.Exit();
            Assert.Equal("", empty.DOISCL);
        }
        #endregion

        #region Dataset editor
        [Fact]
        public void TheDatasetEditorTakesADroppedDOIRefusesOneTooBigDeletesRowsAndStoresTheDataSet()
        {
            CidTree.Item(_ds.ContextMenuStrip.Items, "DataSet Editor").PerformClick();
            DatasetEdit editor = (DatasetEdit)Docked("StatUrg : DataSet Editor");
            DataGridView grid = editor.dataGridView1;
            Assert.Equal("Ind1,Pos,Pos,Pos", Rows(grid, 4));

            Drop(grid, (DOITreeNode)_ggio.Nodes[1]);
            Assert.Equal("Ind1,Pos,Pos,Pos,Ind2,Ind2,Ind2", Rows(grid, 4));
            Assert.Equal("stVal,stVal,q,t,stVal,q,t", Rows(grid, 5));
            Assert.Equal(7, Fcdas().Count);

            // Right-click on the grid: Delete removes the selected rows (those of Ind2) and leaves four FCDAs.
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0));
            ContextMenuStrip menu = editor.dataGrid1.ContextMenuStrip;
            Assert.Equal(grid.PointToScreen(new System.Drawing.Point(20, 20)), menu.Location);
            CidTree.Item(menu.Items, "Delete").PerformClick();
            Assert.Equal("Ind1,Pos,Pos,Pos", Rows(grid, 4));
            XmlNodeList fcdas = Fcdas();
            Assert.Equal(4, fcdas.Count);
            Assert.Equal("Pos", ((XmlElement)fcdas[3]).GetAttribute("doName"));
            Assert.Contains("<DataSet xmlns=\"" + CidTree.Ns + "\" name=\"StatUrg\">", _ds.DataSetSCL);

            using (MessageBoxes boxes = new MessageBoxes())
            {
                Drop(grid, (DOITreeNode)_ggio.Nodes[2]);
                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Selected = true;
                }
                CidTree.Item(menu.Items, "Delete").PerformClick();
                Assert.Equal(new string[] { "A dataset can hold at most 31 data attributes. Data attributes after adding this DOI: 35",
                    "All the rows of the dataset cannot be deleted." }, boxes.Texts);
            }
            Assert.Equal("Ind1,Pos,Pos,Pos", Rows(grid, 4));
            Assert.Equal(4, Fcdas().Count);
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

        #region Each program alone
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
