using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Resources;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;
using System.Diagnostics;

namespace DRAVEVIO.SCLTool.DOIEdit
{
	/// <summary>
	/// This class provide the DOI edit window.
	/// </summary>
	public class DOIEdit : WeifenLuo.WinFormsUI.Content
	{
        private DataGrid				dataGrid1;
		private DataTable				datatable;
        private DataGridView dataGridView1;

		private string _sDttPropertyName			= string.Empty;
		private DOITreeNode _myDOITreeNode            = null;
		/// <summary>
		/// True while a changed row is stored: AcceptChanges ends the grid's pending row edit, which raises RowChanged again.
		/// </summary>
		private bool _storing = false;
		private SCLToolException		_sclToolMsgBox	= new SCLToolException();
		private CurrentAssembly _currentAssembly		= new CurrentAssembly();
		bool _bParamsEnd							= false;
		bool _bIsMeas							= false;



		/// <summary>
		/// Initialize all the existing objects
		/// </summary>
		public DOIEdit()
		{			
			/* Required for Win Form Designer
			 * This instantiates all the components in window.*/
			InitializeComponent();
            SetCommonPropertiesOfDGV(dataGridView1);
            
		}

        public DOITreeNode MyDOITreeNode
        {
            set
            {
                _myDOITreeNode = value;
                DOIProperties oProperties = _myDOITreeNode.NodeProperties as DOIProperties;
                oProperties.ShortAddressChanged += new DOIProperties.ShortAddressChangedDelegate(UpdateShortAddress);
            }

            get { return _myDOITreeNode; }
        }

        public bool IsExclusive
        {
            get { return false; }
        }
        public string Caption
        {
            get { return "DOI Editor"; }
        }
        public string Name
        {
            get { return "DOIEdit"; }
        }
        public void Exit()
        {
            storeToProperty();
            Dispose();
        }
		/// <summary>
		/// Handler for the current cell change of the grid
		/// </summary>
		/// <param name="sender">object which initiated the event</param>
		/// <param name="e">event argument at run time if any</param>
		private	void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Handler for form load event
		/// creates datatable and databinds to grid
		/// </summary>
		/// <param name="sender">The object which generated the event</param>
		/// <param name="e">event argument (if any)</param>
		private void DOEdit_Load(object sender, EventArgs e)
		{
			loadFromProperty();
            dataGridView1.DataSource = datatable;
            SetColor(dataGridView1);

			datatable.ColumnChanged  += new DataColumnChangeEventHandler(this.OnColumnChanged);
			datatable.ColumnChanging += new DataColumnChangeEventHandler(this.OnColumnChanging);
			datatable.RowChanged     += new DataRowChangeEventHandler(this.OnRowChanged);
			datatable.RowChanging    += new DataRowChangeEventHandler(this.OnRowChanging);
			datatable.RowDeleted     += new DataRowChangeEventHandler(this.RowDeleted);
			datatable.RowDeleting    += new DataRowChangeEventHandler(this.RowDeleting);

		}
        /// <summary>
        /// Function to set back color of columns if it is read only.
        /// </summary>
        /// <param name="dv">The grid whose read only columns are colored</param>
        private void SetColor(DataGridView dv)
        {
            if (dv != null && dv.Columns.Count > 0)
            {
                for (int i = 0; i < dv.Columns.Count; i++)
                {
                    if (dv.Columns[i].ReadOnly)
                    {
                        DataGridViewCellStyle readonlyColor = new DataGridViewCellStyle();
                        readonlyColor.BackColor = Color.Gainsboro;
                        dv.Columns[i].DefaultCellStyle = readonlyColor;
                    }
                }
            }
        }
        /// <summary>
        /// Function to set common properties for the data grid view.
        /// </summary>
        /// <param name="dataGridView">The grid whose properties are set</param>
        private void SetCommonPropertiesOfDGV(DataGridView dataGridView)
        {
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            dataGridView.BorderStyle = BorderStyle.FixedSingle;
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView.RowHeadersVisible = true;
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            if (dataGridView.Columns.Count >= 1)
            {
                dataGridView.Columns[0].Frozen = true;
            }
            if (dataGridView.Rows.Count >= 1)
            {
                dataGridView.Rows[0].Frozen = true ;
            }
            dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridView.Refresh();
        }

		/// <summary>
		/// This function loads values from property to datatable
		/// </summary>
		private void loadFromProperty()
		{
			XmlDocument doc = new XmlDocument();
			string doiScl = _myDOITreeNode == null ? "" : _myDOITreeNode.DOISCL;
			if (doiScl != "")
			{
				doc.LoadXml(doiScl);
				XmlElement daiNode = (XmlElement) doc.DocumentElement.GetElementsByTagName("DAI").Item(0);	
			}
			datatable = new DataTable();
			DataColumn dataColumnName = datatable.Columns.Add("name");
			dataColumnName.ReadOnly = true;
			dataColumnName.Caption = "Name ( name )";
			datatable.Columns.Add("sAddr").Caption = "Short Address ( sAddr )";
            datatable.Columns["sAddr"].ReadOnly = true;
            datatable.Columns.Add("Val").Caption = "Value ( Val )";
			if (_myDOITreeNode == null)
				return; // started alone: the empty table

			foreach (XmlElement data in doc.GetElementsByTagName("DAI"))
			{
				if(data.ParentNode.Name!="SDI") 
				{
					DataRow newRow = datatable.NewRow();
					newRow["name"] = data.GetAttribute("name");
					newRow["sAddr"] = data.GetAttribute("sAddr");

					XmlNodeList childrenNodes = data.GetElementsByTagName("Val");
					if(childrenNodes.Count == 1)
					{
						newRow["Val"] = data.GetElementsByTagName("Val").Item(0).InnerText;
					}
					datatable.Rows.Add(newRow);
				}
				else
				{
					DataRow newRow = datatable.NewRow();

					XmlElement parent = (XmlElement)data.ParentNode;
					newRow["name"] = parent.GetAttribute("name");
					newRow["sAddr"] = data.GetAttribute("sAddr");
					XmlNodeList childrenNodes = data.GetElementsByTagName("Val");
					if(childrenNodes.Count == 1)
					{
						newRow["Val"] = data.GetElementsByTagName("Val").Item(0).InnerText;
					}
					datatable.Rows.Add(newRow);
				}
			}


			//Now parse and find other daNames for doTypeName

			string doTypeName = _myDOITreeNode.DOType;
			XmlDocument dttDocument = new XmlDocument();
			LDTreeNode ldNode = (LDTreeNode)_myDOITreeNode.Parent.Parent;
			dttDocument.LoadXml(((IEDTreeNode)_myDOITreeNode.Parent.Parent.Parent).DataTypeTemplates);
			XmlNodeList doTypeNodes = dttDocument.DocumentElement.GetElementsByTagName("DOType");
 
			foreach(XmlElement doTypeNode in doTypeNodes) 
			{
				//Removing the parameters attached to the ID name in DTT because id contains the doTypeName.We need the doTypeName only
				string doTypeIDName = doTypeNode.GetAttribute("id");
				int firstIndex = doTypeIDName.LastIndexOf('@');
				int subStartIndex=0,subLength=0;
				if(firstIndex>=0) 
				{
					doTypeIDName = doTypeIDName.Substring(0,firstIndex);
					subStartIndex = doTypeIDName.LastIndexOf('@')+1;
					subLength = 2;

				}
				if(doTypeNode.GetAttribute("id").Substring(subStartIndex,doTypeNode.GetAttribute("id").Length - subStartIndex - subLength) == doTypeName)
				{
					foreach(XmlElement daNode in doTypeNode.GetElementsByTagName("DA"))
					{
						string _sDaName = daNode.GetAttribute("name");
                        string _sTempDiscardExtension = string.Empty;
                        bool bFound = false;

						foreach (DataRow row in datatable.Rows)
						{
							Trace.WriteLine("Row: " + row["name"] + "daname: " + _sDaName); 

                            if (row["name"].ToString().Contains("."))
                            {
                                _sTempDiscardExtension = row["name"].ToString().Split('.')[0];
                            }
                            else
                            {
                                _sTempDiscardExtension = row["name"].ToString();
                            }

                            if (_sTempDiscardExtension == _sDaName)
                            {
                                Trace.WriteLine("Row Exists!"); 
                                bFound = true;
                                break;
                            }
						}
                        if (!bFound)
                        {
                            DataRow newRow = datatable.NewRow();
                            newRow["name"] = _sDaName;
                            newRow["sAddr"] = string.Empty;
                            newRow["Val"] = string.Empty;
                            datatable.Rows.Add(newRow);
                        }
					}
					break;
				}
			}

			// If some changes happpen to datatable, we should commit the changes.
			datatable.AcceptChanges();
		}

		/// <summary>
		/// Function used to get dtt path
		/// </summary>
		/// <returns>dtt path</returns>
		private string GetDTTPath()
		{
			string path = string.Empty;
			path = _currentAssembly.GetCurrentAssemblyPath();
			path += "\\ApplicationFolders\\61850 XML File Pool\\Data Type Templates.xml";    
			return path;
		}

		/// <summary>
		/// This function stores values from datatable to property
		/// </summary>
		private void storeToProperty()
		{
			// If any wrong operation make sure it is Committed to properties
			bool bRowFound= false;
			XmlDocument doc = new XmlDocument();
			if (_myDOITreeNode.DOISCL == "")
				return; // no DOI to store into: load showed the data type's attributes only
			doc.LoadXml(_myDOITreeNode.DOISCL);

			foreach (DataRow row in datatable.Rows)
			{
				if (row.RowState == DataRowState.Modified)
				{
					bRowFound = false;
					foreach (XmlElement data in doc.GetElementsByTagName("DAI"))
					{
						// A DAI under an SDI has its row under the SDI's name, as load gives it.
						XmlElement named = data.ParentNode.Name != "SDI" ? data : (XmlElement)data.ParentNode;
						if(named.GetAttribute("name").ToString()==row["name"].ToString())
						{
							bRowFound = true;
							if(row["sAddr"].ToString().Length>0 && data.HasAttribute("sAddr"))
							{
								data.Attributes.GetNamedItem("sAddr").InnerText = row["sAddr"].ToString();
							}

							Type objType1 = row["val"].GetType();
							if(objType1.FullName != "System.DBNull")
							{
								XmlNodeList childrenNodes = data.GetElementsByTagName("Val");
								if(childrenNodes.Count == 1)
								{
									data.GetElementsByTagName("Val").Item(0).InnerText = row["Val"].ToString();
								}
							}
						}
					}

					if(!bRowFound)
					{
						//DAI does not exist, so create a new node.
						XmlElement newDAINode = (XmlElement)doc.FirstChild.AppendChild(doc.CreateElement("DAI", "http://www.iec.ch/61850/2003/SCL"));
						newDAINode.SetAttribute("name", row["name"].ToString());
                        newDAINode.SetAttribute("valKind", "Set");
                        if (row["sAddr"] != null && row["sAddr"].ToString() != "")
                        {
                            newDAINode.SetAttribute("sAddr", row["sAddr"].ToString());
                        }

						string tempVal = row["Val"].ToString();
						Type objType = row["val"].GetType();
						if(objType.FullName != "System.DBNull" && row["Val"] != null && row["Val"].ToString() != "")
						{
							XmlElement valNode = (XmlElement)newDAINode.AppendChild(doc.CreateElement("Val", "http://www.iec.ch/61850/2003/SCL"));
							valNode.InnerText = tempVal;
						}
					}

				}			
			}

			try
			{
				_myDOITreeNode.DOISCL = doc.OuterXml;
				MyDOITreeNode = _myDOITreeNode; // the node has new properties now: follow their short address
                Trace.WriteLine(doc.OuterXml);
				datatable.AcceptChanges();
			}
			catch(Exception exception)
			{
				Trace.WriteLine(exception.ToString());
				Trace.WriteLine(doc.OuterXml);
				datatable.RejectChanges();
			}
		}

		/// <summary>
		/// This function is used for validating the sAddr string of DAI node in IED Tree
		/// This function will determine the corresponding parameters in SADDR string are mandatory or those which cannot be
		/// omitted in SCL xml file. There is no schema rule for this validation, therefore it is explicitly done.
		/// </summary>
		/// <param name="sAddr">The sAddr string to validate</param>
		/// <returns>Bool True or False depending upon validation</returns>
		private bool ValidateSAddr(string sAddr)
		{
			try
			{
				string sPatternHolder = sAddr.Substring(0,sAddr.IndexOf(",")).Trim();
 

				if (sPatternHolder == "WYE" || sPatternHolder == "DEL" || sPatternHolder == "MV"  || sPatternHolder == "CMV")
				{
					_bIsMeas = true;
				}

				if (sAddr != "" && _bParamsEnd == true)
				{
					_bParamsEnd = false;
					return true;
				}
				else
				{
					return false;
				}
			}   
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Function Gets the property value of the given property position
		/// </summary>
		/// <param name="sAddr">The sAddr string from which property then to be extracted</param>
		/// <param name="iPropPos">the property position of the sAddr string</param>
		/// <returns>the property value at the given integer position</returns>
		private string GetPropertyValueByPos(string sAddr, int iPropPos)
		{
			int i;
			int nStart = 0;
			int nLength = 0;
			int iPosCount = 0;
			string sHolder;

			sAddr.Trim();
				
			try
			{
				if (iPropPos == 0) //in case of zero, iPropPos is non-zero based
				{
					nLength = sAddr.IndexOf(",", nStart+1) - nStart;
					sHolder = sAddr.Substring(nStart, nLength).Trim();
					return sHolder;

				}
				else
				{
					for(i=iPropPos; i!=0; i--)
					{
						nStart = sAddr.IndexOf(",", nStart + 1) + 1;
						nLength = sAddr.IndexOf(",", nStart) - nStart;
						iPosCount++;
					}
				}

				if (nLength < 0)
				{
					sHolder = sAddr.Substring(nStart, sAddr.Length - nStart).Trim();
					_bParamsEnd = true;
				}
				else
				{
					sHolder = sAddr.Substring(nStart, nLength).Trim();
				}

				return sHolder;
			}
			catch(Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// This function is used to update the short address.
		/// It will be used by IED Tree.
		/// </summary>
		/// <param name="sShortAddress">The new short address of DAI</param>
		private void UpdateShortAddress(string sShortAddress)
		{
            datatable.Columns["sAddr"].ReadOnly = false;
            datatable.Rows[0]["sAddr"] = sShortAddress;
            datatable.Columns["sAddr"].ReadOnly = true;
            datatable.AcceptChanges();
            dataGrid1.Refresh();
		    dataGridView1.Refresh();
		}   
    
		/// <summary>
		/// This is On Column Change event handler.
		/// Note that this is for debugging and tracing only
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="args"></param>
		void OnColumnChanged(object sender, DataColumnChangeEventArgs args)
		{
			Trace.WriteLine( "Datatable: onColumnChanged" );
		}
		
		/// <summary>
		/// This is On Column Changing event handler.
		/// Note that this is for debugging and tracing only
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="args"></param>
		void OnColumnChanging(object sender, DataColumnChangeEventArgs args)
		{
			Trace.WriteLine( "Datatable: onColumnChanging" );					
		}
		
		/// <summary>
		/// This is On Row Change event handler.
		/// Stores changed rows back to the property, once the grid has ended the edit that raised it
		/// (the store's AcceptChanges resets the grid's rows).
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="args"></param>
		void OnRowChanged(object sender, DataRowChangeEventArgs args)
		{
			Trace.WriteLine( "Datatable: onRowChanged" );			

			if (args.Action == DataRowAction.Change && !_storing)
			{
				_storing = true;
				BeginInvoke(new MethodInvoker(delegate
				{
					try
					{
						storeToProperty();
					}
					finally
					{
						_storing = false;
					}
				}));
			}
		}

		/// <summary>
		/// This is On Row Changing event handler.
		/// Only change and commit actions are allowed.
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="args"></param>
		void OnRowChanging(object sender, DataRowChangeEventArgs args)
		{
			Trace.WriteLine( "Datatable: onRowChanging" );	
			string _sMessageCaption;						

			_sMessageCaption = GetStringFromResourceFile("DOIEdit_DOIEdit_MS_ES_1");
			switch (args.Action)
			{
				case DataRowAction.Change:
					args.Row["sAddr"].ToString();
					break;
				case DataRowAction.Commit:
					break;
				default:
					throw new Exception(_sMessageCaption);
			}		
		}
		
		/// <summary>
		/// This is On RowDeletedevent handler.
		/// Note that this is for debugging and tracing only
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="e"></param>
		void RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			Trace.WriteLine( "Datatable: onRowDeleted" );						
		}

		/// <summary>
		/// This is On Row Deleting event handler.
		/// Note that this is for debugging and tracing only
		/// </summary>
		/// <param name="sender">Object that invokes the event</param>
		/// <param name="e"></param>
		void RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			Trace.WriteLine( "Datatable: onRowDeleting" );									
		}

		/// <summary>
		/// This function is used to get strings from the resource file as per the id
		/// </summary>
		/// <param name="id">The id parameter is used to search the string at run time</param>
		/// <returns>A string which was there associated with the id</returns>
		private string GetStringFromResourceFile(string id)
		{
			ResourceManager _resourceManager = new ResourceManager("DRAVEVIO.SCLTool.DOEdit.DOIEditResources-" + LHClass.cul.Name,  typeof(DOIEdit).Assembly);
			string s = _resourceManager.GetString(id);
			_resourceManager.ReleaseAllResources();
			return s;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DOIEdit));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowDrop = true;
            this.dataGrid1.AllowNavigation = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.PreferredColumnWidth = 150;
            this.dataGrid1.Size = new System.Drawing.Size(456, 301);
            this.dataGrid1.TabIndex = 1;
            this.dataGrid1.Visible = false;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(456, 301);
            this.dataGridView1.TabIndex = 2;
            // 
            // DOIEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(456, 301);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataGrid1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Load += new System.EventHandler(this.DOEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main() 
		{
			Application.Run(new DOIEdit());
		}
	}
}
