/*
 * Opens the SCL generator tool's main form for a selected PCM navigator node and links what the
 * user does in it back to PCM. CreateConfiguration stores the node, writes a substation XML file
 * built from the technical keys of the node and three of its ancestors, and then shows the form
 * limited to one tab. Three flags hold the single tab the user may open; the Selecting and
 * DrawItem handlers read these flags to refuse other tabs and draw them gray. When Generate is
 * pressed after an SCL file exists, an OptionDialog choice either loads the file into the CID
 * import tab, imports it into PCM, or closes the tool. Importing detaches the form's handlers,
 * closes it, runs the "SCLHandler" tool and marks the connectivity nodes.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards
{
    #region NameSpaceReferences
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    using DRAVEVIO.PCM.PCMConfigurationWizard;
    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.Utility.Exceptions;
    using DRAVEVIO.PCM.Utility.Logging;
    using DRAVEVIO.SCLTool.SCLGenerator;
    using DRAVEVIO.SCLTool.Utilities;

    #endregion NameSpaceReferences

    public class ConfigurationWizard
    {
        #region PrivateVariables

        /// <summary>
        /// Combined with the object type path in GetSCLToolPath; while it is empty, Path.Combine
        /// returns that path unchanged.
        /// </summary>
        private string _sclToolRelativePath = string.Empty;
        private string _sclToolMainAssemblyName = "DRAVEVIO.SCLTool.SCLGenerator.exe";
        private string _userOption = string.Empty;
        private const string _tabFTPName = "FTP";
        private const string _tabSCLGenName = "SCLGen";
        private const string _tabSCLImportName = "SCLImport";
        /// <summary>
        /// Option strings compared with OptionDialog.InputResponse in DoUserSelectedAction; the
        /// switch cases there use these constants.
        /// </summary>
        private const string _sclEditOption = "SCLEdit";
        private const string _sclImportOption = "SCLImport";
        private const string _sclCancel = "Cancel";

        #endregion PrivateVariables
        
        #region MemberVariables

        /// <summary>
        /// After SetAllowActivateStatus with a known tab name, exactly one of these three is true;
        /// tabControlMain_Selecting uses them to decide which tab may be shown.
        /// </summary>
        private bool _allowFTPTabActivate = false;
        private bool _allowSCLGenTabActivate = false;
        private bool _allowSCLImportTabActivate = false;
        /// <summary>
        /// Shared by every handler below; each Show call replaces it with a new form instance.
        /// </summary>
        private SCLMainForm _sclMainForm;
        private IPCMNavigatorStructureObject _objectNso;
        /// <summary>
        /// Template whose child element names are matched in WriteSubStationConfiguration; the text
        /// shown here stays in the saved file for any element whose lookup fails.
        /// </summary>
        private string _substationConfig = "<?xml version=\"1.0\"?>"
                                           + "<SubstationDetails>"
                                           + "<SubstationName>REFStation</SubstationName>"
                                           + "<VoltageDesignation>B</VoltageDesignation>"
                                           + "<BayDesignation>Bay1</BayDesignation>"
                                           + "<IEDName>REF542plusIED</IEDName>"
                                           + "</SubstationDetails>";
        #endregion MemberVariables

        /// <summary>
        /// This method Creates the Access Point
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject</param>
        public void CreateConfiguration(IPCMNavigatorStructureObject nso)
        {
            // Must be set before WriteSubStationConfiguration, which reads the node and its
            // ancestors from this field.
            this._objectNso = nso;
            WriteSubStationConfiguration();
            DisplaySCLTool(nso);
        }

        #region CommFTPConfigurationWizard

        /// <summary>
        /// Function to display the FTP Tab.
        /// </summary>
        public void ShowFTPConfigurationWizard()
        {
            try
            {
                // Static settings on the form class are assigned around the construction of the
                // instance, in the same order as in DisplaySCLTool.
                SCLMainForm.DisplaySplashScreen = false;
                _sclMainForm = new SCLMainForm();
                SCLMainForm.ReadPCMSubStationConfig = true;
                // Only the FTP download tab may be selected in this mode.
                SetAllowActivateStatus(_tabFTPName);
                _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabFTPDownload;
                // One handler serves both events: Selecting events are cancelled for refused tabs,
                // and SelectedIndexChanged forces the allowed tab back.
                _sclMainForm.TabControlMain.Selecting += new TabControlCancelEventHandler(tabControlMain_Selecting);
                _sclMainForm.TabControlMain.SelectedIndexChanged += new EventHandler(tabControlMain_Selecting);
                // Owner drawing lets tabControlMain_DrawItem paint the selected tab black and
                // every other tab gray.
                _sclMainForm.TabControlMain.DrawMode = TabDrawMode.OwnerDrawFixed;
                _sclMainForm.TabControlMain.DrawItem += new DrawItemEventHandler(tabControlMain_DrawItem);
                _sclMainForm.ExitButton.Click += new EventHandler(ExitButton_Click);
                _sclMainForm.Show();
                // The tab is selected again after Show, so it is also in force once the form is
                // displayed. Any exception in this method is swallowed, and the wizard then does
                // not appear.
                _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabFTPDownload;
            }
            catch
            {
            }
        }

        #endregion CommFTPConfigurationWizard

        #region SCLGenTool

        /// <summary>
        /// This method displays the SCL tool window
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject</param>
        /// <returns>true/false</returns>
        private bool DisplaySCLTool(IPCMNavigatorStructureObject nso)
        {
            // The method either returns true after Show or rethrows, so callers never receive
            // false from it.
            bool retValue = false;
            string _pcmInstallerRootPath = string.Empty;
            string _sclToolExecutablePath = string.Empty;

            try
            {
                SCLMainForm.DisplaySplashScreen = false;
                _sclMainForm = new SCLMainForm();

                // GetSCLToolPath sets the static CurrentAssembly installer path and PCM flag, or
                // throws "Failed to read the path" when the IED ancestor cannot be resolved; the
                // returned value is replaced on the next line.
                _pcmInstallerRootPath = GetSCLToolPath(nso);
                _pcmInstallerRootPath = Application.ExecutablePath;
                _sclToolExecutablePath = System.IO.Path.Combine(_pcmInstallerRootPath, _sclToolMainAssemblyName);
                foreach (TabPage item in _sclMainForm.TabControlMain.TabPages)
                {
                    // Eight spaces are appended to each caption, and tabControlMain_DrawItem draws
                    // this padded text.
                    item.Text = item.Text + "        ";
                }

                // Only the SCL generation tab may be selected in this mode.
                SetAllowActivateStatus(_tabSCLGenName);
                _sclMainForm.TabControlMain.Selecting += new TabControlCancelEventHandler(tabControlMain_Selecting);
                _sclMainForm.TabControlMain.SelectedIndexChanged += new EventHandler(tabControlMain_Selecting);
                _sclMainForm.TabControlMain.DrawMode = TabDrawMode.OwnerDrawFixed;
                _sclMainForm.TabControlMain.DrawItem += new DrawItemEventHandler(tabControlMain_DrawItem);
                _sclMainForm.ExitButton.Click += new EventHandler(ExitButton_Click);
                // The Generate button is hooked only in this path, so the option dialog flow is
                // reachable only from CreateConfiguration.
                _sclMainForm.BtnGenerateSCL.Click += new EventHandler(GenerateSCLButtonClick);
                _sclMainForm.Show();
                retValue = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retValue;
        }

        /// <summary>
        /// Method to write the sub station configuration to PCMSubstationConfig.xml in the local application data folder
        /// </summary>
        private void WriteSubStationConfiguration()
        {
            // The flag is set before the null check and before anything is written, so it stays
            // set even if saving fails.
            SCLMainForm.ReadPCMSubStationConfig = true;
            if (_objectNso == null)
            {
                new PCMToolException("Object reference can not be null");
            }
            string saveconfigPath;
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(_substationConfig);
            // Each element is filled inside its own try, so when a lookup for one ancestor or
            // property throws, only that element keeps its template text. When _objectNso is null,
            // every lookup throws and the template is saved unchanged.
            for (int i = 0; i < xDoc.DocumentElement.ChildNodes.Count; i++)
            {
                try
                {
                    System.Xml.XmlNode node = xDoc.DocumentElement.ChildNodes[i];
                    switch (node.Name)
                    {
                        // The IED name comes from the node itself, the bay from its parent, the
                        // voltage from its grandparent and the substation name from its
                        // great-grandparent, each taken from the "SCLTechnicalKey" property.
                        case "IEDName":
                            node.InnerText = _objectNso.Dso.GetPropertyValue("SCLTechnicalKey").ToString();
                            break;
                        case "BayDesignation":
                            node.InnerText = _objectNso.GetParent().Dso.GetPropertyValue("SCLTechnicalKey").ToString();
                            break;
                        case "VoltageDesignation":
                            node.InnerText = _objectNso.GetParent().GetParent().Dso.GetPropertyValue("SCLTechnicalKey").ToString();
                            break;
                        case "SubstationName":
                            node.InnerText = _objectNso.GetParent().GetParent().GetParent().Dso.GetPropertyValue("SCLTechnicalKey").ToString();
                            break;
                        default: break;
                    }
                }
                catch
                {
                }
            }
            try
            {
                // The file goes to REF542plus\3.0\GUIData under the user's local application data
                // folder.
                saveconfigPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                    "\\" + "REF542plus\\3.0\\GUIData\\" + "PCMSubstationConfig.xml";
                // The old file is deleted first. CreateDirectory does nothing if the folder
                // already exists, and Save then writes the new file. IO errors are swallowed, so a
                // failure after the delete leaves no file in place.
                if (System.IO.File.Exists(saveconfigPath))
                {
                    System.IO.File.Delete(saveconfigPath);
                }
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + "REF542plus\\3.0\\GUIData");
                xDoc.Save(saveconfigPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a voltage range text to a one-letter designation by case-insensitive substring
        /// match against the range names, and returns the first match in table order. For example,
        /// "110" is found in "From_110_To_220kv" before "From_60_To_110kv", so the result is "E".
        /// With no match the result is string.Empty, and a null argument throws at ToUpper.
        /// </summary>
        private string GetMappedVoltageDesignation(string voltageRange)
        {
            string[][] arr =
            {
              new[] {"B","Over_420kv"},
              new[] {"C","From_380_To_420kv"},
              new[] {"D","From_220_To_380kv"},
              new[] {"E","From_110_To_220kv"},
              new[] {"F","From_60_To_110kv"},
              new[] {"G","From_45_To_60kv"},
              new[] {"H","From_30_To_45kv"},
              new[] {"J","From_20_To_30kv"},
              new[] {"K","From_10_To_20kv"},
              new[] {"L","From_6_To_10kv"},
              new[] {"M","From_1_To_6kv"},
              new[] {"N","Under_1kv"}
            };
            int i;
            for (i = 0; i < arr.Length; i++)
            {
                if (arr[i][1].ToUpper().Contains(voltageRange.ToUpper()))
                {
                    return arr[i][0];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Event handler for Generate SCL button click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void GenerateSCLButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The option dialog appears only when the form reports that an SCL file was
                // created; otherwise the click does nothing here.
                if (_sclMainForm.HasSCLCreated == true)
                {
                    OptionDialog _optionDialog = new OptionDialog();
                    _optionDialog.ShowDialog();
                    // The choice is carried out once the dialog has closed: while it is shown, the SCL
                    // tool's window is disabled, and Mono does not close a disabled window.
                    OptionDialog_FormClosing(_optionDialog, null);
                }
            }
            catch (Exception sclEx)
            {
                // Errors from DoUserSelectedAction do not reach this catch, because
                // OptionDialog_FormClosing catches them itself. This catch handles failures in
                // showing the dialog or reading the form.
                MessageBox.Show(sclEx.Message, "REF542plus Configuration Wizard", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Event handler for exit button click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void ExitButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called directly from GenerateSCLButtonClick with null event arguments, which are never
        /// read. If sender is not an OptionDialog, the cast yields null and the resulting
        /// NullReferenceException is caught below.
        /// </summary>
        private void OptionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                OptionDialog _optionDialog = sender as OptionDialog;
                DoUserSelectedAction(_optionDialog.InputResponse);
            }
            catch (Exception ex)
            {
                // Every failure of the chosen action, including a missing SCL file, is wrapped
                // into a PCMToolException with Category.Exception.
                PCMToolException pcmToolEx = new PCMToolException(ex.Message, Category.Exception);
            }
        }

        /// <summary>
        /// Event that handles the tab page selection
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tabControlMain_Selecting(object sender, EventArgs e)
        {
            // A tab other than the allowed one is refused before it is shown: selecting the allowed
            // tab again from inside the change leaves the refused page shown under Mono.
            TabControlCancelEventArgs selecting = e as TabControlCancelEventArgs;
            // Example: in SCL generation mode, clicking the FTP tab sets Cancel to true, because
            // only _allowSCLGenTabActivate holds and the clicked page is not tabSCLGeneration.
            if (selecting != null)
            {
                selecting.Cancel = !((_allowFTPTabActivate && selecting.TabPage == _sclMainForm.tabFTPDownload)
                    || (_allowSCLGenTabActivate && selecting.TabPage == _sclMainForm.tabSCLGeneration)
                    || (_allowSCLImportTabActivate && selecting.TabPage == _sclMainForm.tabSCLImport));
                return;
            }
            // The SelectedIndexChanged path: the allowed tab is selected again, checked in the
            // order FTP, generation, import.
            if (_allowFTPTabActivate == true)
            {
                _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabFTPDownload;
                return;
            }
            else if (_allowSCLGenTabActivate == true)
            {
                _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabSCLGeneration;
            }
            else if (_allowSCLImportTabActivate == true)
            {
                _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabSCLImport;
            }
        }

        /// <summary>
        /// Event handler that handlers the tab page drawing
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DrawItemEventArgs</param>
        private void tabControlMain_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font font;
            Brush bc;
            Brush btextColor;


            // The selected tab gets a regular-style copy of the font and black text; other tabs
            // keep e.Font and get gray text.
            if (e.Index == _sclMainForm.TabControlMain.SelectedIndex)
            {
                // The font is created only for the selected tab and is disposed only in that
                // branch, because e.Font belongs to the event and is not disposed here.
                font = new Font(e.Font, FontStyle.Regular);
                bc = new SolidBrush(SystemColors.Control);
                btextColor = new SolidBrush(Color.Black);
            }
            else
            {
                font = e.Font;
                bc = new SolidBrush(SystemColors.Control);
                btextColor = new SolidBrush(Color.Gray);
            }
            string tabName = _sclMainForm.TabControlMain.TabPages[e.Index].Text;
            // Right-to-left direction combined with centered alignment for the caption.
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.FillRectangle(bc, e.Bounds);
            Rectangle r = e.Bounds;
            // The text area is moved 3 left and 3 down and widened by 5. For example, bounds
            // (10,2,80,20) become (7,5,85,20).
            r = new Rectangle(r.X - 3, r.Y + 3, r.Width + 5, r.Height);
            e.Graphics.DrawString(tabName, font, btextColor, r, sf);
            sf.Dispose();
            if (e.Index == _sclMainForm.TabControlMain.SelectedIndex)
            {
                font.Dispose();
                bc.Dispose();
                btextColor.Dispose();
            }
            else
            {
                bc.Dispose();
                btextColor.Dispose();
            }
        }

        /// <summary>
        ///  Event that handles export configuration menu click.
        /// </summary>
        /// <param name="sender"> Object</param>
        /// <param name="e">EventArgs</param>
        private void exportToolStrip_Click(object sender, EventArgs e)
        {
            // Each click on the export menu item adds one more FormClosing subscription on the CID
            // export form.
            _sclMainForm.CidExport.FormClosing += new FormClosingEventHandler(cidExport_FormClosing);
        }

        private void cidExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The import runs only when the export form reports that a file was written, and it
            // uses the file name that form reports.
            if (_sclMainForm.CidExport.HasExported == true)
            {
                // When the CID export form is closed import the file it wrote to the node of the IED.
                ImportConfiguration(_objectNso, _sclMainForm.CidExport.ExportedSCLFilename);
            }
        }

        #region ImportConfiguration

        private void ImportConfiguration(IPCMNavigatorStructureObject navObj, String fileLocation)
        {

            try
            {
                if (_sclMainForm != null)
                {
                    // Handlers are detached before Close so that closing does not trigger tab
                    // forcing or button actions. Removing with a new delegate works because
                    // delegates compare equal by target and method.
                    _sclMainForm.TabControlMain.Selecting -= new TabControlCancelEventHandler(tabControlMain_Selecting);
                    _sclMainForm.TabControlMain.SelectedIndexChanged -= new EventHandler(tabControlMain_Selecting);
                    _sclMainForm.ExitButton.Click -= new EventHandler(ExitButton_Click);
                    _sclMainForm.BtnGenerateSCL.Click -= new EventHandler(GenerateSCLButtonClick);
                    _sclMainForm.ExportToolStrip.Click -= new EventHandler(exportToolStrip_Click);
                    _sclMainForm.Close();
                    // Pumps pending messages so the close is processed before the import starts.
                    // Failures while closing still pump messages and then continue to the import.
                    Application.DoEvents();
                }
            }
            catch { Application.DoEvents(); }

            // The import tool is looked up by the descriptor name "SCLHandler". A wrong type makes
            // the cast throw outside any try block here.
            IPCMSCLHandler __myImport = (IPCMSCLHandler)navObj.Kernel.GetToolDescriptorInstance("SCLHandler");

            if (__myImport == null)
            {
                // Show an error if there's no SCL import tool
                new PCMToolException("SCL import tool is not found", Category.Warning);
                return;
            }

            // The category stays Information for any failure of ImportSCL and becomes Error only
            // when the node has no Connectivity counterpart.
            Category category = Category.Information;
            try
            {
                __myImport.ImportSCL(navObj, fileLocation);
                // Finds the same data object in the Connectivity structure, so its nodes can be
                // updated after the import.
                IPCMNavigatorStructureObject calculationNso = navObj.Kernel.Navigator.GetStructure( DataStructureType.Connectivity ).GetObject( navObj.Dso );

                if (calculationNso != null)
                {

                    IPCMNavigatorStructureObject[] allNodesOnObject =  calculationNso.GetAllNodesOnObject();
                    
                    if( allNodesOnObject != null && allNodesOnObject.Length > 0 )
                    {
                        foreach( IPCMNavigatorStructureObject ipcmNavigatorStructureObject in allNodesOnObject )
                        {
                            if( ipcmNavigatorStructureObject.Dso.HasProperty( "SPATCPDevice" ) )
                            {
                                // Every node of that object that has the "SPATCPDevice" property
                                // is set to 99; nodes without the property are skipped.
                                ipcmNavigatorStructureObject.Dso.SetPropertyValue( "SPATCPDevice", 99 );
                            }
                        }
                    }
                }
                else
                {
                    category = Category.Error;
                    throw new System.Exception( "Communication Wizard is not configured." );
                }
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, category);
            }
            finally
            {
                // The form is closed on both success and failure of the import.
                if (_sclMainForm != null)
                {
                    _sclMainForm.Close();
                }
            }
        }

        #endregion ImportConfiguration

        /// <summary>
        /// Acts on the option string chosen in OptionDialog; any other value, including null, does
        /// nothing.
        /// </summary>
        private void DoUserSelectedAction(string selectedOption)
        {
            switch (selectedOption)
            {
                case _sclEditOption:
                    try
                    {
                        // The edit path requires the created SCL file to exist; otherwise it
                        // throws an exception whose message names the file.
                        if (System.IO.File.Exists(_sclMainForm.CreatedSCLFileName))
                        {
                            DRAVEVIO.SCLTool.CIDExport.CIDExport.callFromPCM = true;

                            String documentPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            documentPath = documentPath + "\\" + "REF542plus\\3.0\\PCMCIDExport";

                            if (!System.IO.Directory.Exists(documentPath))
                            {
                                System.IO.Directory.CreateDirectory(documentPath);
                            }
                            // A copy named compareCID.xml is written to
                            // REF542plus\3.0\PCMCIDExport under local application data,
                            // overwriting any earlier copy.
                            System.IO.File.Copy(_sclMainForm.CreatedSCLFileName, documentPath + "\\" + "compareCID.xml", true);

                            // The import component shares the form's dock manager and is given the
                            // loaded SCL document.
                            DRAVEVIO.SCLTool.DongleCIDImport.DongleCIDImport m_dongleCidImport = new DRAVEVIO.SCLTool.DongleCIDImport.DongleCIDImport();

                            m_dongleCidImport.DockManager = _sclMainForm.DockManager;

                            XmlDocument doc = new XmlDocument();
                            doc.Load(_sclMainForm.CreatedSCLFileName);

                            m_dongleCidImport.ImportCID(doc);
                            // The allow flag is switched before the tab is selected, so the
                            // Selecting handler accepts the import tab.
                            SetAllowActivateStatus(_tabSCLImportName);
                            _sclMainForm.TabControlMain.SelectedTab = _sclMainForm.tabSCLImport;
                            // Hooking the export menu here means a later CID export can lead,
                            // through cidExport_FormClosing, to ImportConfiguration.
                            _sclMainForm.ExportToolStrip.Click += new EventHandler(exportToolStrip_Click);

                            // The title becomes the last backslash-separated segment; for example,
                            // "C:\\a\\b.cid" gives " - b.cid".
                            String[] fileNameSplit = _sclMainForm.CreatedSCLFileName.Split("\\".ToCharArray());

                            if (fileNameSplit != null
                                && fileNameSplit.Length > 0)
                            {
                                _sclMainForm.Title = " - " + fileNameSplit[fileNameSplit.Length - 1];
                            }
                            // The created file name is cleared once it has been loaded into the
                            // import tab.
                            _sclMainForm.CreatedSCLFileName = String.Empty;
                        }
                        else
                        {
                            throw new Exception(_sclMainForm.CreatedSCLFileName + " doesn't exist.");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    break;

                case _sclImportOption:
                    // Imports the created SCL file into the stored node without opening the import
                    // tab.
                    ImportConfiguration(_objectNso, _sclMainForm.CreatedSCLFileName);
                    break;

                case _sclCancel:
                    try
                    {
                        if (_sclMainForm != null)
                        {
                            // The same detachment and close as in ImportConfiguration, without any
                            // import.
                            _sclMainForm.TabControlMain.Selecting -= new TabControlCancelEventHandler(tabControlMain_Selecting);
                            _sclMainForm.TabControlMain.SelectedIndexChanged -= new EventHandler(tabControlMain_Selecting);
                            _sclMainForm.ExitButton.Click -= new EventHandler(ExitButton_Click);
                            _sclMainForm.BtnGenerateSCL.Click -= new EventHandler(GenerateSCLButtonClick);
                            _sclMainForm.ExportToolStrip.Click -= new EventHandler(exportToolStrip_Click);
                            _sclMainForm.Close();
                            Application.DoEvents();
                        }
                    }
                    catch { Application.DoEvents(); }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Gets the folder of the assembly that provides the object type of the node's IED ancestor
        /// and stores it in the static CurrentAssembly. Any failure, including a null result from
        /// GetParentIEDNso, becomes a generic "Failed to read the path" exception.
        /// </summary>
        private string GetObjectTypePath(IPCMNavigatorStructureObject nso)
        {
            string _dllName;
            string _sclInstallerPath = string.Empty;
            try
            {
                _dllName = nso.Kernel.GetObjectTypeDescriptorInstance(GetParentIEDNso(nso).PCMObjectType.Name).GetType().Assembly.Location.ToString();
                _sclInstallerPath = System.IO.Path.GetDirectoryName(_dllName);
                CurrentAssembly.SCLInstallerPath = _sclInstallerPath;
                CurrentAssembly.isPCMRunning = true;
            }
            catch
            {
                throw new Exception("Failed to read the path");
            }
            return _sclInstallerPath;
        }

        /// <summary>
        /// Function to retreive the SCLTool installed location
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject</param>
        /// <returns>string</returns>
        private string GetSCLToolPath(IPCMNavigatorStructureObject nso)
        {
            return System.IO.Path.Combine(GetObjectTypePath(nso), _sclToolRelativePath);
        }

        /// <summary>
        /// For a known tab key, sets exactly one allow flag; an unknown name leaves all three flags
        /// as they were.
        /// </summary>
        private void SetAllowActivateStatus(String tabName)
        {
            switch (tabName)
            {
                case _tabFTPName:
                    _allowFTPTabActivate = true;
                    _allowSCLGenTabActivate = false;
                    _allowSCLImportTabActivate = false;
                    break;

                case _tabSCLGenName:
                    _allowFTPTabActivate = false;
                    _allowSCLGenTabActivate = true;
                    _allowSCLImportTabActivate = false;
                    break;

                case _tabSCLImportName:
                    _allowFTPTabActivate = false;
                    _allowSCLGenTabActivate = false;
                    _allowSCLImportTabActivate = true;

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// This function copies the properties of the one control to another.
        /// </summary>
        /// <param name="source">Control which has the properties</param>
        /// <param name="destination">Control to which the properties has to be copied.</param>
        private void CopyControlproperties(Control source, Control destination)
        {
            // Later assignments of Height, Left, Location and Width overwrite parts of Bounds with
            // the same source values. Assigning Parent moves the destination into the source's
            // container.
            destination.Name = source.Name;
            destination.Text = source.Text;
            destination.Size = source.Size;
            destination.BackColor = source.BackColor;
            destination.BackgroundImage = source.BackgroundImage;
            destination.Bounds = source.Bounds;
            destination.ContextMenu = source.ContextMenu;
            destination.ContextMenuStrip = source.ContextMenuStrip;
            destination.Cursor = source.Cursor;
            destination.Dock = source.Dock;
            destination.Enabled = source.Enabled;
            destination.Font = source.Font;
            destination.ForeColor = source.ForeColor;
            destination.Height = source.Height;
            destination.Left = source.Left;
            destination.Location = source.Location;
            destination.Margin = source.Margin;
            destination.MaximumSize = source.MaximumSize;
            destination.MinimumSize = source.MinimumSize;
            destination.Parent = source.Parent;
            destination.Region = source.Region;
            destination.RightToLeft = source.RightToLeft;
            destination.Size = source.Size;
            destination.TabIndex = source.TabIndex;
            destination.TabStop = source.TabStop;
            destination.Width = source.Width;
        }

        /// <summary>
        /// This function gets the parent IED NSO of the selected Attribute
        /// </summary>
        /// <param name="selectedNso">IPCMNavigatorStructureObject : Attribute (REF542) </param>
        /// <returns>Returns the IED</returns>
        public IPCMNavigatorStructureObject GetParentIEDNso(IPCMNavigatorStructureObject selectedNso)
        {
            // Walks up from the given node until it finds an Ied-type node, and returns the start
            // node itself if it is already one. The result is null when the walk reaches a null
            // parent or a Function-type node, or when any access throws.
            IPCMNavigatorStructureObject _parentNso = selectedNso;
            try
            {
                while (_parentNso.Dso.DataStructureObjectType != DataStructureObjectType.Ied)
                {
                    _parentNso = _parentNso.GetParent();
                    if (_parentNso == null || _parentNso.Dso.DataStructureObjectType == DataStructureObjectType.Function)
                    {
                        _parentNso = null;
                        break;
                    }
                }
            }
            catch
            {
                _parentNso = null;
            }
            return _parentNso;
        }
    }

    #endregion SCLGenTool
}
