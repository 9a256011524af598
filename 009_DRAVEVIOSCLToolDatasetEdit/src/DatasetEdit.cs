/*
 * Edits one SCL dataset as a table of FCDA rows in a Content window. Load reads dataset.xsd to
 * shape dataSet1, then fills it from the attached DSTreeNode's DataSetSCL, and both grids bind to
 * the resulting "FCDA" table. Dropping a DOI tree node onto the grid reads the IED's
 * DataTypeTemplates XML to resolve a functional constraint (ST or MX) and every leaf data
 * attribute name, then adds one FCDA row per new name. Adding and deleting rows writes the table
 * back into DataSetSCL through storeDatasetToProperty. CheckDataSetSize keeps additions within
 * SCLToolConstants.MaxAttribute. MyDSTreeNode must be set before Load, or only the empty schema is
 * loaded.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;
using System.IO;
using System.Resources;
namespace DRAVEVIO.SCLTool.DatasetEdit
{
	/// <summary>
	/// Summary description for DatasetEdit.
	/// </summary>

	public class DatasetEdit : Content
	{
        /// <summary>
        /// Point 4 pixels inside the top-left cell of dataGrid1, set in Load; TopRow hit-tests it
        /// to find the first visible row, and it is Point.Empty until Load runs.
        /// </summary>
        private Point _pointInCell00 = Point.Empty;
        /// <summary>
        /// Parsed copy of the node's DataSetSCL; XmlResolver is null so no external DTDs or
        /// entities are fetched.
        /// </summary>
        private XmlDocument _datasetElement;
        private DataSet dataSet1;
        /// <summary>
        /// The "FCDA" table created by the schema in Load; both grids bind to it and every add,
        /// delete and duplicate check goes through it.
        /// </summary>
        private DataTable dataTableFCDA;
        /// <summary>
        /// Source of the dataset XML on load and target of storeDatasetToProperty; when null, only
        /// the schema is read.
        /// </summary>
        private DSTreeNode _myDSTreeNode;
		public DataGrid dataGrid1;
        public DataGridView dataGridView1;
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        private CurrentAssembly _currentAssembly = new CurrentAssembly();

        private ContextMenuStrip contextMenuDataset;
        private ToolStripMenuItem menuDelete;
        /// <summary>
        /// Set false by DragOver while a DOI node is over a grid and true once a drop has been
        /// handled; DragDrop acts only while it is false, so each drop is processed once per drag.
        /// </summary>
        private bool _checkDragDrop;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// View over the first table, bound to dataGrid1 in loadDatasetFromProperty; Load later
        /// sets dataGrid1.DataSource to the table itself.
        /// </summary>
        public DataView Dv;

		/// <summary>
		/// Creates controls and grid styling only; no data is read until the Load event, so callers
		/// can still set MyDSTreeNode after construction.
		/// </summary>
		public DatasetEdit()
		{
			System.Diagnostics.Trace.WriteLine("DataSetEdit Constructor");
            _datasetElement = new XmlDocument();
            _datasetElement.XmlResolver = null;
            //
            // Required for Windows Form Designer support
            //

			InitializeComponent();
            // Runs before dataGridView1 is bound, so only control-level settings take effect here;
            // the per-column and per-row parts act on whatever columns and rows exist at call
            // time.
            SetCommonPropertiesOfDGV(dataGridView1);
		}

        /// <summary>
        /// Applies one fixed look to a grid: sunken cells, unsortable columns, auto-sized rows and
        /// columns, no user resizing or reordering, first column and row frozen when present, and
        /// header-free clipboard copies.
        /// </summary>
        private void SetCommonPropertiesOfDGV(DataGridView dataGridView)
        {
            // Set Property DataGridView: CellBorderStyle
            dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;

            // Set Property DataGridView : BorderStyle
            dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // Access each column in datagridviewcolumncollection
            // and set the datagridviewcolumn sortmode to NotSortable
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                // DataGridView: Sets the SortMode property of a column.
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Set Property DataGridView: RowHeadersWidthSizeMode
            dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // Set Property DataGridView: RowHeaderVisible
            dataGridView.RowHeadersVisible = true;

            // Set Property DataGridView :Alignment of columnheadertext 
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;

            // Set Property DataGridView :Column header style border
            dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            // Set The resizeMode property of rows as AllCells
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Set The resizeMode property of columns as AllCells
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Set Property DataGridView: Header height. No point resizing it as it is not shown the height by default
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Set Property DataGridView : Allow user to resize columns.
            dataGridView.AllowUserToResizeColumns = false;

            // Set Property DataGridView : Allow user to resize rows.
            dataGridView.AllowUserToResizeRows = false;

            // Set DataGridView Property : Allow user to Order Columns
            dataGridView.AllowUserToOrderColumns = false;

            // Freezing first column of the datagridview
            if (dataGridView.Columns.Count >= 1)
            {
                // Frozen first column stays in view while the rest scrolls horizontally.
                dataGridView.Columns[0].Frozen = true;
            }

            // Freezing first row of the datagridview
            if (dataGridView.Rows.Count >= 1)
            {
                // Guarded because an unbound grid has no rows and indexing row 0 would throw.
                dataGridView.Rows[0].Frozen = true;
            }

            // Set DataGridview Property : Clipboard copy mode.
            dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            dataGridView.Refresh();
        }

		/// <summary>
		/// Writes row indexes at x = 12, starting at the top visible row and stepping down by one
		/// row height until the next row would pass the grid's bottom edge or the bound list runs
		/// out. Example: top row 5 with cells 17 pixels high draws "5" at the row top + 2, then "6"
		/// 18 pixels lower, and so on.
		/// </summary>
		private void dataGrid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int iRow = TopRow();
			int iHeight, iRowY;
			CurrencyManager pcm;

			Rectangle r = dataGrid1.GetCellBounds(iRow, 0);
			// The extra pixel accounts for the grid line between rows, so every row is assumed to
			// be as high as the top one.
			iHeight = r.Height  + 1;  
			iRowY = dataGrid1.GetCellBounds(iRow,0).Top + 2;

			// The CurrencyManager for the grid's source gives the bound row count that stops
			// drawing after the last row.
			pcm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember]; 
 
			while (iRowY < (dataGrid1.Height - iHeight) && iRow < pcm.Count ) 
			{ 
				// The row number is used as the format string with no arguments, so the result is
				// just its digits.
				string s = String.Format(iRow.ToString(), new object[0]); 
				e.Graphics.DrawString(s, dataGrid1.Font, new SolidBrush(Color.Black), 12, iRowY); 
				iRowY += iHeight; 
				iRow ++; 
			} 
		}

		/// <summary>
		/// Hit-tests the point just inside the first displayed cell, so the returned row is the
		/// topmost visible one after scrolling; before Load the test is made at (0,0).
		/// </summary>
		public int TopRow() 
		{ 
			DataGrid.HitTestInfo hti = dataGrid1.HitTest(_pointInCell00); 
			return hti.Row; 
		} 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the grids and data set are disposed
			// through the control tree and the container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatasetEdit));
            this.dataSet1 = new System.Data.DataSet();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuDataset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuDataset.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Locale = new System.Globalization.CultureInfo("fi-FI");
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowDrop = true;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(31, 12);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 35);
            this.dataGrid1.TabIndex = 1;
            this.dataGrid1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragOver);
            this.dataGrid1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragDrop);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(292, 158);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragOver);
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragDrop);
            // 
            // contextMenuDataset
            // 
            this.contextMenuDataset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDelete});
            this.contextMenuDataset.Name = "contextMenuDataset";
            this.contextMenuDataset.Size = new System.Drawing.Size(106, 26);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(105, 22);
            this.menuDelete.Text = "Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // DatasetEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(292, 158);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataGrid1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Load += new System.EventHandler(this.DatasetEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuDataset.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Standalone start: no tree node is attached, so Load stops after reading the schema
            // and shows an empty FCDA table.
            Application.Run(new DatasetEdit());
        }

		/// <summary>
		/// Gets the isExclusive.
		/// </summary>
		public bool IsExclusive
		{
			// Fixed: the editor is never reported as exclusive.
			get{ return false;}
		}

		/// <summary>
		/// Gets the caption.
		/// </summary>
		public	string	Caption
		{
			// Fixed window caption.
			get{return "Dataset Editor";}
		}

		/// <summary>
		/// Gets the Name.
		/// </summary>
		public string Name
		{
			// Hides the inherited Control.Name; code holding this instance as a Control still gets
			// the designer name.
			get{return "DatasetEdit";}
		}

        /// <summary>
        /// Must be assigned before Load to show data; storeDatasetToProperty also reads its Caption
        /// for the dataset name.
        /// </summary>
        public DSTreeNode MyDSTreeNode
        {
            get { return _myDSTreeNode; }
            set { _myDSTreeNode = value; }
        }

        /// <summary>
        /// Reads the schema first so that ReadXml fills typed tables instead of inferring them,
        /// then loads the node's XML through a file in TEMP. Any exception is only traced, which
        /// can leave dataSet1 with the schema but no rows.
        /// </summary>
        private void loadDatasetFromProperty()
        {
            try
            {
                string CurrentPath = _currentAssembly.GetCurrentAssemblyPath();
                // Schema lives in a fixed subfolder next to the running assembly; a missing file
                // throws into the catch below.
                CurrentPath = CurrentPath + "\\SCL schema file pool\\dataset.xsd";
                dataSet1.ReadXmlSchema(CurrentPath);
                // Without a node there is nothing to import, and the schema alone still gives Load
                // its FCDA table.
                if (_myDSTreeNode == null)
                    return; // started alone: the empty FCDA table
                // Fixed file name in TEMP, overwritten on every load.
                String importFile = System.Environment.GetEnvironmentVariable("TEMP") + @"\import.xml";

                FileInfo fi = new FileInfo(importFile);
                // The XML is written with a trailing newline, and the writer is closed so ReadXml
                // can open the file.
                StreamWriter str = fi.CreateText();
                str.WriteLine(_myDSTreeNode.DataSetSCL);
                str.Close();

                // Malformed XML throws here, before ReadXml, so no partial rows are read.
                _datasetElement.LoadXml(_myDSTreeNode.DataSetSCL);
                // Rows are added to the tables already defined by the schema.
                dataSet1.ReadXml(importFile);

                // Tables[0] is the first table the schema defined; edits and additions are blocked
                // and only deletion is allowed through this view.
                Dv = new DataView(dataSet1.Tables[0]);
                Dv.AllowNew = false;
                Dv.AllowDelete = true;
                Dv.AllowEdit = false;
                dataGrid1.SetDataBinding(this.Dv, null);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        

        /// <summary>
        /// Sets the readonly format to dataGridView
        /// </summary>
        /// <param name="dv"></param>
        private void SetColor(DataGridView dv)
        {
            // Gives every column whose ReadOnly flag is set a Gainsboro background; it is called
            // after binding so the columns exist.
            if (dv != null && dv.Columns.Count > 0)
            {
                for (int i = 0; i < dv.Columns.Count; i++)
                {
                    if (dv.Columns[i].ReadOnly)
                    {
                        DataGridViewCellStyle readonlyCell = new DataGridViewCellStyle();
                        readonlyCell.BackColor = Color.Gainsboro;
                        dv.Columns[i].DefaultCellStyle = readonlyCell;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the node's DataSet element from the current table: serializes dataSet1,
        /// collects its FCDA elements and copies them under a fresh DataSet element in the SCL
        /// namespace named after the node's caption. Any failure, including a null node in
        /// standalone mode, is swallowed and leaves DataSetSCL unchanged.
        /// </summary>
        private void storeDatasetToProperty()
        {
            try
            {
                XmlDocument ds = new XmlDocument();
                ds.LoadXml(dataSet1.GetXml());

                // Only FCDA elements are kept; any other elements GetXml produces are dropped.
                XmlNodeList attributes = ds.DocumentElement.GetElementsByTagName("FCDA");

                XmlDocument datasetElement = new XmlDocument();
                datasetElement.LoadXml("<DataSet xmlns=\"http://www.iec.ch/61850/2003/SCL\" ></DataSet>");
                // The name comes from the tree node, so renaming the node renames the stored
                // dataset on the next save.
                datasetElement.DocumentElement.SetAttribute("name", _myDSTreeNode.Caption);

                foreach (XmlElement fcda in attributes)
                {
                    // FCDA elements carrying no attributes are left out of the stored XML.
                    if (fcda.Attributes.Count != 0)
                    {
                        // ImportNode makes a deep copy owned by datasetElement; appending a node
                        // from the other document directly would throw.
                        datasetElement.DocumentElement.AppendChild(datasetElement.ImportNode(fcda, true));
                    }
                }
                // Replaces the whole stored string; nothing else from the previous DataSetSCL is
                // kept.
                _myDSTreeNode.DataSetSCL = datasetElement.OuterXml;
            }
            catch
            { }
        }

        /// <summary>
        /// Counts the attributes a dataset element covers: an FCDA with a daName counts 1, one
        /// without counts the DA elements of its fc in the DOType of the DO named by doName.
        /// Example: FCDAs (doName Pos, daName stVal) and (doName Pos, fc ST, no daName) where Pos's
        /// type has 3 ST DAs give 1 + 3 = 4.
        /// </summary>
        private int getDataSetSize(XmlDocument xdoc)
        {
            int count = 0;
            XmlDocument DTT = new XmlDocument();

            foreach (XmlElement fcda in xdoc.DocumentElement.GetElementsByTagName("FCDA"))
            {
                string doName = fcda.GetAttribute("doName");
                string fc = fcda.GetAttribute("fc");
                string dotId = "";
                string daName = "";
                // A missing daName stays "", which selects the DO-level counting branch.
                if (fcda.Attributes.GetNamedItem("daName") != null)
                    daName = fcda.Attributes.GetNamedItem("daName").Value;
                System.Diagnostics.Trace.WriteLine("FCDA: " + doName);
                if (daName == "")
                {
                    XmlNodeList list1 = DTT.DocumentElement.GetElementsByTagName("DOType");
                    XmlNodeList list2 = DTT.DocumentElement.GetElementsByTagName("DO");
                    // The DO's type attribute gives the DOType id to look up; it stays "" if no DO
                    // matches by name.
                    foreach (XmlElement DO in list2)
                    {
                        System.Diagnostics.Trace.WriteLine("DO: " + DO.GetAttribute("name"));
                        if (doName == DO.GetAttribute("name"))
                        {
                            dotId = DO.GetAttribute("type");
                            break;
                        }
                    }

                    foreach (XmlElement dotype in list1)
                    {
                        System.Diagnostics.Trace.WriteLine("DOType : " + dotype.GetAttribute("id") + "? " + dotId);
                        if (dotype.GetAttribute("id") == dotId)
                        {
                            foreach (XmlElement DA in dotype.GetElementsByTagName("DA"))
                            {
                                System.Diagnostics.Trace.WriteLine("DA : " + DA.GetAttribute("fc"));
                                if (DA.GetAttribute("fc") == fc)
                                    count++;
                            }
                        }
                    }
                }
                else
                    count++;
            }
            // Duplicate FCDAs are counted each time they appear.
            return count;
        }

        /// <summary>
        /// Exit from the dataset editor.
        /// </summary>
        public void Exit()
        {
            // Saves before the size check, so an oversized table is still written back;
            // CheckDataSetSize(0) only warns about the current row count and does not stop the
            // exit.
            storeDatasetToProperty();
            CheckDataSetSize(0);
            base.Dispose();
        }

        /// <summary>
        /// Order matters: load data, then lock columns, bind both grids, take the cell position and
        /// colour read-only columns.
        /// </summary>
        private void DatasetEdit_Load(object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("DatasetEdit.Load");
            // Replaces the designer-created DataSet, so its name and fi-FI locale are not used.
            dataSet1 = new DataSet("data");
            loadDatasetFromProperty();

            // Requires the schema to define an "FCDA" table; if loading failed this is null and
            // the next line throws.
            dataTableFCDA = dataSet1.Tables["FCDA"];
            // Each deletion is committed at once, see RowDeleted.
            dataTableFCDA.RowDeleted += new DataRowChangeEventHandler(RowDeleted);

            //set all the columns of the datatable readonly type.
            foreach (DataColumn datatableColumn in dataTableFCDA.Columns)
            {
                // Read-only columns can still be set on a detached row from NewRow before
                // Rows.Add, which is how every row is built here.
                datatableColumn.ReadOnly = true;
            }

            dataGrid1.DataSource = dataTableFCDA;
            dataGridView1.DataSource = dataTableFCDA;
            // Offset 4 pixels into cell (0,0) so the hit test lands inside the cell rather than on
            // its border.
            _pointInCell00 = new Point(dataGrid1.GetCellBounds(0, 0).X + 4, dataGrid1.GetCellBounds(0, 0).Y + 4);
            SetColor(dataGridView1);
        }

        /// <summary>
        /// Shared by both grids: accepts only drag data holding a DOITreeNode whose TreeNodeType is
        /// DOI, showing a link cursor, and re-arms DragDrop by clearing _checkDragDrop.
        /// </summary>
        private void dataGrid1_DragOver(object sender, DragEventArgs e)
        {
            CommonTreeNode dragObj = null;
            // GetData returns null when the dragged data holds no DOITreeNode, which takes the
            // None branch.
            dragObj = (CommonTreeNode)e.Data.GetData(typeof(DOITreeNode));

            if (dragObj == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            else if (dragObj.TreeNodeType == TreeNodeTypes.DOI)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Reached only for an accepted DOI; rejected drags return before clearing the flag.
            _checkDragDrop = false;
        }

        /// <summary>
        /// Same acceptance test as DragOver but leaves _checkDragDrop alone.
        /// </summary>
        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            CommonTreeNode dragObj = null;
            dragObj = (CommonTreeNode)e.Data.GetData(typeof(DOITreeNode));

            if (dragObj == null)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (dragObj.TreeNodeType == TreeNodeTypes.DOI)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Shared by both grids; does nothing while _checkDragDrop is true, so a second DragDrop
        /// without an intervening DragOver is ignored.
        /// </summary>
        private void dataGrid1_DragDrop(object sender, DragEventArgs e)
        {
            if (_checkDragDrop == false)
            {
                CommonTreeNode dragObj = null;
                dragObj = (CommonTreeNode)e.Data.GetData(typeof(DOITreeNode));
                if (dragObj == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                else if (dragObj.TreeNodeType == TreeNodeTypes.DOI)
                {
                    // Lets pending paint messages run before the wait cursor and the potentially
                    // long template lookup.
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    DoPostDragDropAction((DOITreeNode)e.Data.GetData(typeof(DOITreeNode)));
                    // Blocks re-entry until the next accepted DragOver.
                    _checkDragDrop = true;
                    e.Effect = DragDropEffects.None;
                    this.Cursor = Cursors.Default;
                    this.Refresh();
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    this.Cursor = Cursors.Default;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Expects the DOI's parent to be an LNTreeNode and grandparent an LDTreeNode, whose own
        /// parent GetFC casts to IEDTreeNode; other shapes throw on the casts. Flow: resolve fc,
        /// expand DA names, check size, add new rows, then commit, save and select.
        /// </summary>
        private void DoPostDragDropAction(DOITreeNode doi)
        {
            DOITreeNode doDso = doi;
            if (doDso != null && doDso.TreeNodeType == TreeNodeTypes.DOI)
            {
                LNTreeNode lnDso = (LNTreeNode)doi.Parent;
                LDTreeNode ldNode = (LDTreeNode)doi.Parent.Parent;

                //Get FC value
                string sFC = GetFC(lnDso, ldNode, doDso);

                // An empty fc means no DOType yielded ST or MX, so nothing is added.
                if (sFC != "")
                {
                    //Get DA Names
                    ArrayList alDaNames = GetDaNamesForDo(ldNode, doDso, sFC);

                    bool isAdded = false;
                    // Checked with the full name count, including names that later turn out to be
                    // duplicates; on failure a warning is shown and no row is added.
                    if (CheckDataSetSize(alDaNames.Count))
                    {

                        foreach (string sDaName in (string[])alDaNames.ToArray(typeof(string)))
                        {
                            //Add rows to datatableFCDA accordingly

                            DataRow newRow = dataTableFCDA.NewRow();

                            switch (lnDso.LNClass)
                            {
                                // LLN0 rows carry no prefix and no lnInst.
                                case "LLN0": // LN0 only logical device without prefix,lninstance
                                    newRow["ldInst"] = ((CommonTreeNode)ldNode).Caption;
                                    newRow["prefix"] = null;
                                    newRow["lnClass"] = lnDso.LNClass;
                                    newRow["lnInst"] = null;
                                    newRow["doName"] = doi.Text;
                                    newRow["daName"] = sDaName;
                                    newRow["fc"] = sFC;
                                    break;

                                default:
                                    newRow["ldInst"] = ((CommonTreeNode)ldNode).Caption;
                                    newRow["prefix"] = lnDso.Prefix;
                                    newRow["lnClass"] = lnDso.LNClass;
                                    newRow["lnInst"] = lnDso.Inst;
                                    newRow["doName"] = doi.Text;
                                    newRow["daName"] = sDaName;
                                    newRow["fc"] = sFC;
                                    break;
                            }

                            //Adding only new rows.                            
                            bool isRowAlradyExist = false;
                            // Uses the table's DefaultView, which dataGridView1 also shows, so the
                            // filter must be cleared again right after counting.
                            DataView dvNewRowEnrty = dataTableFCDA.DefaultView;
                            StringBuilder sbRowFilter = new StringBuilder();
                            // Values are quoted and single quotes doubled for the filter syntax,
                            // e.g. O'X becomes 'O''X'; a DBNull value's ToString is "", giving ''.
                            sbRowFilter.Append("ldInst = '" + newRow["ldInst"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("prefix = '" + newRow["prefix"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("lnClass = '" + newRow["lnClass"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("lnInst = '" + newRow["lnInst"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("doName = '" + newRow["doName"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("fc = '" + newRow["fc"].ToString().Replace("'", "''") + "' and ");
                            sbRowFilter.Append("daName = '" + newRow["daName"].ToString().Replace("'", "''") + "'");

                            dvNewRowEnrty.RowFilter = sbRowFilter.ToString(); //search whether the same row already exist

                            if (dvNewRowEnrty.Count > 0)
                            {
                                isRowAlradyExist = true;
                            }
                            // Without this reset the grid would keep showing only the matching
                            // row.
                            dvNewRowEnrty.RowFilter = ""; //Resetting the rowfilter
                            

                            if (!isRowAlradyExist)
                            {
                                // Rows.Add runs on a detached row, so the read-only columns set
                                // above are accepted.
                                dataTableFCDA.Rows.Add(newRow);
                                //The below if statement is to remove the default first row the value would be
                                //DOI.DAI to Null 
                                if (dataTableFCDA.Rows[0].ItemArray[0] == DBNull.Value &&
                                    dataTableFCDA.Rows[0].ItemArray[1] == DBNull.Value &&
                                    dataTableFCDA.Rows[0].ItemArray[2] == DBNull.Value &&
                                    dataTableFCDA.Rows[0].ItemArray[3] == DBNull.Value)
                                {
                                    dataTableFCDA.Rows.RemoveAt(0);
                                }

                                isAdded = true;
                            }
                        }

                        if (isAdded)
                        {
                            // Commits the additions so the rows count as unchanged before saving.
                            dataTableFCDA.AcceptChanges();
                            storeDatasetToProperty();
                            dataGridView1.ClearSelection();
                            dataGridView1.Select();
                            // Treats the new rows as the last alDaNames.Count rows: with 10 rows
                            // and 3 names, the current cell goes to row 7 and rows 9, 8 and 7 are
                            // selected.
                            dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - alDaNames.Count].Cells[0];
                            for (int i = 0; i < alDaNames.Count; i++)
                            {
                                dataGridView1.Rows[dataGridView1.Rows.Count - i-1].Selected = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false and shows a warning when the current rows plus the requested count exceed
        /// MaxAttribute; reaching the limit exactly is allowed. Example with a limit of 100: 98 + 2
        /// passes, 98 + 3 does not.
        /// </summary>
        private bool CheckDataSetSize(int p_iToAddFCDACount)
        {
            int iFinalDataSetSize = dataTableFCDA.Rows.Count + p_iToAddFCDACount;
            if (iFinalDataSetSize > SCLToolConstants.MaxAttribute)
            {
                // Two resource strings surround the limit, and the would-be size is appended after
                // them.
                String msg = GetStringFromResourceFile("DatasetEdit_DatasetEdit_MS_IM_1") +
                             SCLToolConstants.MaxAttribute + GetStringFromResourceFile("DatasetEdit_DatasetEdit_MS_IM_3");
                _sclToolMsgBox.SCLToolWarningMessage(msg + iFinalDataSetSize);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Trace-only handler, as are the next four change handlers.
        /// </summary>
        private void OnColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onColumnChanged");
        }


        private void OnColumnChanging(object sender, DataColumnChangeEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onColumnChanging");
        }


        private void OnRowChanged(object sender, DataRowChangeEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onRowChanged");
        }

        private void OnRowChanging(object sender, DataRowChangeEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onRowChanging");
        }

        /// <summary>
        /// AcceptChanges removes a deleted row from Rows at once; otherwise it would stay with
        /// RowState Deleted and still count in Rows.Count and in index-based access.
        /// </summary>
        private void RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onRowDeleted");
            this.dataTableFCDA.AcceptChanges();
            
        }


        private void RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("Datatable: onRowDeleting");
        }

        /// <summary>
        /// Refuses to delete when every row is selected, so at least one row always remains; with
        /// zero rows, 0 equals 0 and the message is shown too. The table is saved to the node in
        /// both branches.
        /// </summary>
        private void menuDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == dataGridView1.Rows.Count)
            {
                string sCannotDeleteAllRows = GetStringFromResourceFile("DatasetEdit_DatasetEdit_MS_IM_2");
                _sclToolMsgBox.SCLToolInformationMessage(sCannotDeleteAllRows);
            }
            else
            {
                // Delete the selected rows from the table (the grid follows); take them all before the first goes.
                ArrayList selectedRows = new ArrayList();
                foreach (DataGridViewRow r in dataGridView1.SelectedRows)
                {
                    // The grid is bound to a DataTable, so each bound item is a DataRowView.
                    selectedRows.Add(r.DataBoundItem);
                }
                foreach (DataRowView r in selectedRows)
                {
                    // Each Delete raises RowDeleted, which commits it before the next one.
                    r.Delete();
                }
            }
            storeDatasetToProperty();
        }

        #region GetFC
        /// <summary>
        /// Resolves the functional constraint for a DOI from the IED's DataTypeTemplates. It finds
        /// the DOType whose trimmed id equals the DOI's DOType: with SDOs it switches to the first
        /// SDO's trimmed type and searches again, otherwise it returns ST or MX from the first DA
        /// carrying either. Returns "" when nothing matches.
        /// </summary>
        private string GetFC(LNTreeNode lnDso, LDTreeNode ldDso, DOITreeNode doDso)
        {
            XmlDocument DTT = new XmlDocument();
            DTT.XmlResolver = null;
            String sDataTypeTemplates = "";

            sDataTypeTemplates = ((IEDTreeNode)ldDso.Parent).DataTypeTemplates;

            DTT.LoadXml(sDataTypeTemplates);

            string sDoType = doDso.DOType;
            foreach (XmlElement dotype in DTT.GetElementsByTagName("DOType"))
            {
                string strId = dotype.GetAttribute("id");
                // Trims ids containing '@' to the text between the last two '@': "a@b@c" becomes
                // "a@b", then "b"; "x@y" becomes "x", and an id without '@' is kept whole.
                int iPos = strId.LastIndexOf('@');
                if (iPos >= 0)
                {
                    strId = strId.Substring(0, iPos);
                    int iPos2 = strId.LastIndexOf('@');
                    strId = strId.Substring(iPos2 + 1);
                }
                if (strId == sDoType)
                {
                    if (dotype.GetElementsByTagName("SDO").Count > 0)
                    {
                        String typeValue = dotype.GetElementsByTagName("SDO")[0].Attributes.GetNamedItem("type").InnerText;

                        int ipos = typeValue.LastIndexOf('@');
                        if (ipos >= 0)
                        {
                            typeValue = typeValue.Substring(0, ipos);
                            int iPos2 = typeValue.LastIndexOf('@');
                            typeValue = typeValue.Substring(iPos2 + 1);
                        }
                        sDoType = typeValue;
                        break;
                    }
                    else
                    {
                        foreach (XmlNode DA in dotype.GetElementsByTagName("DA"))
                        {
                            if (DA.Attributes.GetNamedItem("fc").InnerText == "ST")
                                return "ST";
                            if (DA.Attributes.GetNamedItem("fc").InnerText == "MX")
                                return "MX";
                        }
                    }
                }
            }
            // Second pass runs only after an SDO redirect and follows just that one level.
            if (sDoType != doDso.DOType)
            {
                foreach (XmlElement dotype in DTT.GetElementsByTagName("DOType"))
                {
                    String typeValue = dotype.Attributes.GetNamedItem("id").InnerText;
                    int ipos = typeValue.LastIndexOf('@');

                    if (ipos >= 0)
                    {
                        typeValue = typeValue.Substring(0, ipos);
                        int iPos2 = typeValue.LastIndexOf('@');
                        typeValue = typeValue.Substring(iPos2 + 1);
                    }
                    string id = typeValue;
                    if (id == sDoType)
                    {
                        foreach (XmlNode DA in dotype.GetElementsByTagName("DA"))
                        {
                            if (DA.Attributes.GetNamedItem("fc").InnerText == "ST")
                                return "ST";
                            if (DA.Attributes.GetNamedItem("fc").InnerText == "MX")
                                return "MX";
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Loads the same templates again and collects the leaf DA names for the DOI's DOType and
        /// fc; order follows the templates, with SDO-derived names first.
        /// </summary>
        private ArrayList GetDaNamesForDo(LDTreeNode ldDso, DOITreeNode doDso, String sFc)
        {
            ArrayList alResult = new ArrayList();
            XmlDocument DTT = new XmlDocument();
            DTT.XmlResolver = null;
            String sDataTypeTemplates = "";
            IEDTreeNode ied = (IEDTreeNode)ldDso.Parent;

            sDataTypeTemplates = ied.DataTypeTemplates;

            DTT.LoadXml(sDataTypeTemplates);

            string sDoType = doDso.DOType;
            GetDaDataForDo(sDoType, sFc, DTT, ref alResult);
            return alResult;
        }

        /// <summary>
        /// Finds the first DOType whose trimmed id matches, expands each SDO through
        /// GetDaDataForSdo, then adds each DA with the given fc: Struct DAs are expanded through
        /// their DAType, others are added by name once. Example: stVal (ST), q (ST) and origin (ST,
        /// Struct of orCat, orIdent) give stVal, q, origin.orCat, origin.orIdent.
        /// </summary>
        private void GetDaDataForDo(string sDoType, String sFc, XmlDocument dttDoc, ref ArrayList alDaNames)
        {
            foreach (XmlElement dotype in dttDoc.GetElementsByTagName("DOType"))
            {
                string strId = dotype.GetAttribute("id");
                int iPos = strId.LastIndexOf('@');
                if (iPos >= 0)
                {
                    strId = strId.Substring(0, iPos);

                    int iPos2 = strId.LastIndexOf('@');
                    strId = strId.Substring(iPos2 + 1);
                }
                if (strId == sDoType)
                {
                    // GetElementsByTagName searches all descendants, so nested SDO and DA elements
                    // are included as well.
                    foreach (XmlNode SDO in dotype.GetElementsByTagName("SDO"))
                    {
                        GetDaDataForSdo(SDO.Attributes.GetNamedItem("name").Value, SDO.Attributes.GetNamedItem("type").Value, sFc, dttDoc, alDaNames);
                    }
                    foreach (XmlNode DA in dotype.GetElementsByTagName("DA"))
                    {
                        if (DA.Attributes.GetNamedItem("fc").InnerText == sFc)
                        {
                            if (DA.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(DA.Attributes.GetNamedItem("name").Value, DA.Attributes.GetNamedItem("type").Value, dttDoc, alDaNames);
                            }
                            else
                            {
                                if (!(alDaNames.Contains(DA.Attributes.GetNamedItem("name").Value)))
                                {
                                    alDaNames.Add(DA.Attributes.GetNamedItem("name").Value);
                                }
                            }
                        }
                    }
                    // Stops after the first matching DOType; later ones with the same trimmed id
                    // are ignored.
                    break;
                }
            }
        }

        /// <summary>
        /// Like GetDaDataForDo but matches the DOType id exactly, without '@' trimming, and
        /// prefixes names with the SDO name: DA cVal of Struct type under SDO phsA yields
        /// phsA.cVal.mag and so on. Nested SDOs go back to GetDaDataForDo, whose names carry no
        /// prefix.
        /// </summary>
        private void GetDaDataForSdo(string sDaNameToCreate, string sDoType, String sFc, XmlDocument dttDoc, ArrayList alDaNames)
        {
            foreach (XmlElement dotype in dttDoc.GetElementsByTagName("DOType"))
            {
                if (dotype.Attributes.GetNamedItem("id").InnerText == sDoType)
                {
                    foreach (XmlNode SDO in dotype.GetElementsByTagName("SDO"))
                    {
                        GetDaDataForDo(SDO.Attributes.GetNamedItem("type").Value, sFc, dttDoc, ref alDaNames);
                    }
                    foreach (XmlNode DA in dotype.GetElementsByTagName("DA"))
                    {
                        if (DA.Attributes.GetNamedItem("fc").InnerText == sFc)
                        {
                            if (DA.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(sDaNameToCreate + "." + DA.Attributes.GetNamedItem("name").Value, DA.Attributes.GetNamedItem("type").Value, dttDoc, alDaNames);
                            }
                            else
                            {
                                if (!(alDaNames.Contains(sDaNameToCreate + "." + DA.Attributes.GetNamedItem("name").Value)))
                                {
                                    alDaNames.Add(sDaNameToCreate + "." + DA.Attributes.GetNamedItem("name").Value);
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Expands a Struct type: finds the DAType with exactly this id and walks its direct BDA
        /// children, recursing into Struct BDAs and adding leaf paths once. Example: "origin" with
        /// BDAs orCat and orIdent adds origin.orCat and origin.orIdent.
        /// </summary>
        private void GetDaDataForDaType(string sDaNameToCreate, string sDaType, XmlDocument dttDoc, ArrayList alDaNames)
        {
            foreach (XmlNode DaTypeNode in dttDoc.GetElementsByTagName("DAType"))
            {
                if (DaTypeNode.Attributes.GetNamedItem("id").Value == sDaType)
                {
                    foreach (XmlNode BdaNode in DaTypeNode.ChildNodes)
                    {
                        // LocalName ignores any namespace prefix; non-BDA children such as
                        // comments are skipped.
                        if (BdaNode.LocalName == "BDA")
                        {
                            if (BdaNode.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(sDaNameToCreate + "." + BdaNode.Attributes.GetNamedItem("name").Value, BdaNode.Attributes.GetNamedItem("type").Value, dttDoc, alDaNames);
                            }
                            else
                            {
                                if (!(alDaNames.Contains(sDaNameToCreate + "." + BdaNode.Attributes.GetNamedItem("name").Value)))
                                {
                                    alDaNames.Add(sDaNameToCreate + "." + BdaNode.Attributes.GetNamedItem("name").Value);
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }
 
        #endregion

        /// <summary>
        /// Adds one row from an FCDA element's attributes unless a row with all seven values equal
        /// already exists; missing attributes read as "". The row is committed but not written back
        /// to the node.
        /// </summary>
        public void AddDataSetRow(XmlElement fcda)
        {
            DataRow newRow = dataTableFCDA.NewRow();

            newRow["ldInst"] = fcda.GetAttribute("ldInst");
            newRow["prefix"] = fcda.GetAttribute("prefix");
            newRow["lnClass"] = fcda.GetAttribute("lnClass");
            newRow["lnInst"] = fcda.GetAttribute("lnInst");
            newRow["doName"] = fcda.GetAttribute("doName");
            newRow["daName"] = fcda.GetAttribute("daName");
            newRow["fc"] = fcda.GetAttribute("fc");

            bool alreadyExists = false;
            bool ldInstExists = false;
            bool prefixExists = false;
            bool lnClassExists = false;
            bool lninstExists = false;
            bool doNameExists = false;
            bool fcExists = false;
            bool daNameExists = false;

            foreach (DataRow dr in dataTableFCDA.Rows)
            {
                // ToString turns DBNull into "", so an LLN0 row's null prefix equals an empty
                // prefix attribute.
                ldInstExists = dr["ldInst"].ToString() == newRow["ldInst"].ToString();
                prefixExists = dr["prefix"].ToString() == newRow["prefix"].ToString();
                lnClassExists = dr["lnClass"].ToString() == newRow["lnClass"].ToString();
                lninstExists = dr["lnInst"].ToString() == newRow["lnInst"].ToString();
                doNameExists = dr["doName"].ToString() == newRow["doName"].ToString();
                fcExists = dr["fc"].ToString() == newRow["fc"].ToString();
                daNameExists = dr["daName"].ToString() == newRow["daName"].ToString();

                if (ldInstExists && prefixExists && lnClassExists && lninstExists && doNameExists && fcExists && daNameExists)
                {
                    alreadyExists = true;
                    break;
                }
            }

            if (!alreadyExists)
            {
                dataTableFCDA.Rows.Add(newRow);
                dataTableFCDA.AcceptChanges();
            }            
        }

        /// <summary>
        /// Saves the whole table back to the node whenever the grid reports added rows.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            storeDatasetToProperty();                      
        }
        /// <summary>
        /// Read all error messages from the resource file.
        /// </summary>
        /// <param name="id">Message id in the resource file</param>
        /// <returns></returns>
        private string GetStringFromResourceFile(string id)
        {
            //Read all error messages from the resource file.
            ResourceManager rm = new ResourceManager(
                "DRAVEVIO.SCLTool.DatasetEdit.DatasetEditResources-" + LHClass.cul.Name, typeof(DatasetEdit).Assembly);
            // The resource set is chosen by culture name, e.g. "en-US" gives the base name ending
            // "DatasetEditResources-en-US"; an unknown id returns null.
            string sresult = rm.GetString(id);
            // A new manager is created on every call and released right after.
            rm.ReleaseAllResources();
            return sresult;
        }

        /// <summary>
        /// Attaches the menu to dataGrid1 and shows it on dataGridView1 at the click point for the
        /// right button; Delete then acts on dataGridView1's rows selected at that moment.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            dataGrid1.ContextMenuStrip = contextMenuDataset;
            if (e.Button == MouseButtons.Right)
                contextMenuDataset.Show(dataGridView1, e.Location);
        }

	}
}
