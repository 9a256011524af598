/*
 * Describes one relay object type to the host kernel: where it may sit in the project tree, which
 * verbs, tools, protocols and manuals it offers, and how its parameters and menus are built.
 * Parameter and menu builders find an XML description file and a file-based .resources set from
 * the node's FunctionID and FunctionRevision, in language folders chosen by GetLanguage with
 * English fallbacks. Modbus objects share state across calls: the MODBUS wizard verb fills _htDDEF
 * and stores it on the node, TrimSPATEL normalizes it into _tempDDEF, and CheckSPATEL later
 * rewrites parameter identifiers from it. SCL files are imported through kernel-provided tools.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.REF542Plus.CP.CommunicationWizard;
using DRAVEVIO.PCM.REF542Plus.CP.Wizards;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.ObjectTypes;
using DRAVEVIO.SCLTool.Utilities;
using SYBEVEX.PCM.REF542Plus.CP.Object;

namespace DRAVEVIO.PCM.REF542Plus.CP.Object
{
    /// <summary>
    /// REF542Plus object class implementing DRAVEVIO.PCM.PCMInterfaces.IPCMObjectType
    /// Object class is the main class of a PCM Kernel object type PCMobject type instance.
    /// The object class is derived in order to make use of special in built features i.e. 
    /// localized properties, localized browsing, resource based labels and descriptions
    /// for a better localization of your PCM extension. It is strongly recommended to
    /// keep all classes in different file from the class Object, so that only localized code
    /// will reside in this file.
    /// All special Localization features are noted with (*1*), (*2*), etc. in comments
    /// to the end of the lines referenced when relevant.
    /// </summary>

    public class REF542Plus : GlobalizedObject, 
        IPCMObjectType,
        IPCMStructureHooks,
        IPCMParameterDispatcherBroker,
        IPCMParameterTypeDataBroker,
        IPCMConfigurationWizardBroker,
        IPCMDRDispatcherBroker,
        IPCMCommunicationMode_v2,
        IPCMDocumentViewer,
        IDisposable,
        IPCMLanguageMappingBroker,
        IPCMGetLanguageMappedParameterDataBroker,
        IPCMMenuForCommunicationBroker,
        IPCMParameterForCommunicationBroker,
        IPCMSCLHandler
    {
        #region Members

        /// <summary>
        /// Static resource manager over this assembly's embedded resource set; the base class, the
        /// localized category attribute and every message text here read from it.
        /// ResourceManager.GetString returns null for a missing key, so an absent entry yields null
        /// rather than an exception.
        /// </summary>
        private static ResourceManager _resourceManager = new ResourceManager("DRAVEVIO.PCM.REF542Plus.CP.Object.Dyn_REF542Plus", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Set on the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Kernel used by ObjectTools. It is set by Initialize and by the Pre phase of the create
        /// and delete hooks, and cleared by Dispose(true); while it is null, ObjectTools returns
        /// null.
        /// </summary>
        private IPCMKernel _kernel;
        /// <summary>
        /// Holds the collection from the last GetProperties call; each call replaces it.
        /// </summary>
        private PropertyDescriptorCollection _properties;
        /// <summary>
        /// Communication wizard form from the most recent StartCommunicationWizard call; each call
        /// replaces it with a new form.
        /// </summary>
        private PCMConfigurationWizard.PCMConfigurationWizard _configWizard;
        /// <summary>
        /// Wizard handed out by GetConfigurationWizard; a new instance is made on every call.
        /// </summary>
        private ObjectTypeWizardMain _objectTypeWizard;

        /// <summary>
        /// MODBUS wizard form created along with this object and shown again on each MODBUS verb
        /// click; the click handler makes a new one only after this one has been disposed.
        /// </summary>
        MODBUSConfigurationWizard objConfigWizard = new MODBUSConfigurationWizard();
        private string _refType = string.Empty;
        /// <summary>
        /// Culture read by GetLanguage on every call; nothing else here reads it.
        /// </summary>
        private CultureInfo _culture;
        /// <summary>
        /// Scratch text shared by the LN menu and parameter builders, holding either the whole
        /// description XML or one parameter's inner XML while Modbus values are substituted.
        /// Because it is an instance field, each call overwrites it, so these builders must not run
        /// at the same time on one instance.
        /// </summary>
        private string xReaderLNParameters;
        /// <summary>
        /// Starting language, kept until PropertyChange or the DisplayLanguage setter changes it.
        /// </summary>
        private DisplayLanguageEnum _displayLanguage = DisplayLanguageEnum.en; //(*2*).
        /// <summary>
        /// Raw Modbus case mapping, key to value. The MODBUS wizard handler fills it from the
        /// wizard; when it is empty, GetLanguageMappedParametersForLNs parses it from the IED's
        /// "_htDDEF" property. It becomes null after a wizard run that returns no mapping.
        /// </summary>
        Hashtable _htDDEF = new Hashtable();
        /// <summary>
        /// Normalized copy of _htDDEF built by TrimSPATEL, with leading zeros stripped on both
        /// sides of the "S" in each key; CheckSPATEL searches it. TrimSPATEL rebuilds it on each
        /// call, so a mapping changed by the wizard replaces the old one.
        /// </summary>
        Hashtable _tempDDEF = new Hashtable();
        /// <summary>
        /// Value found by the last successful CheckSPATEL call; callers read it right after a true
        /// result to replace an identifier in parameter text.
        /// </summary>
        string _strSpatel = string.Empty;

        #endregion

        # region LocalizableCategoryAttribute
        /// <summary>
        /// Category attribute whose display text is translated through the static resource manager
        /// above, so property grid categories follow this plug-in's resources.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)] //(*2*)
        internal class LocalizableCategoryAttribute : CategoryAttribute
        {
            public LocalizableCategoryAttribute(string name) : base(name) { }
            /// <summary>
            /// CategoryAttribute calls this to translate its name; a null result, which a missing
            /// key gives, keeps the untranslated name.
            /// </summary>
            protected override string GetLocalizedString(string val)
            {
                return REF542Plus._resourceManager.GetString(val);
            }
        }
        #endregion

        /// <summary>
        ///Enumerations (*2*)
        /// </summary> 
        public enum DisplayLanguageEnum
        {
            //ShortForms
            //ENGLISH
            en = 1,
            //GERMAN
            de = 2,
            //ITALIAN
            it = 3,
            //CHINESE
            zh = 4,
            //RUSSIAN
            ru = 5,
        }

        /// <summary> 
        /// Constructor
        /// </summary>
        public REF542Plus()
            : base(_resourceManager)
        {
            //(*3*)
        }

        /// <summary> 
        ///  Destructor
        /// </summary>
        ~REF542Plus()
        {
            // Finalizer path passes false so that no managed references are touched during
            // finalization; it only marks the object disposed.
            this.Dispose(false);
        }

        /// <summary> 
        ///  Dispose
        /// </summary>
        public void Dispose()
        {
            // Releases the kernel reference, then suppresses finalization because the finalizer
            // would have nothing left to do.
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary> 
        /// Dispose
        /// </summary>
        public void Dispose(Boolean disposing)
        {

            // This guard makes repeated Dispose calls harmless.
            if (!this._disposed)
            {
                // Only an explicit Dispose clears _kernel. After that, ObjectTools returns null
                // until Initialize or a create or delete hook sets a kernel again.
                if (disposing)
                {
                    // The things that can be the object of managed dispose
                    this._kernel = null;
                }
                // The flag is also set on the finalizer path, so a later explicit call does
                // nothing.
                this._disposed = true;
            }
        }

        /// <summary>
        /// Set the reference to the kernel for this node.
        /// </summary>
        /// <param name="ker"></param>
        public void Initialize(IPCMKernel ker)
        {
            // Kernel supplied by the host. ObjectTools reads its navigator's active structure, and
            // the create and delete hooks may replace it with the parent's kernel.
            this._kernel = ker;
        }

        #region IPCMObjectType Members
        /// <summary>
        /// DataServers show up as object type for the object type PCMNavigator.
        /// </summary>
        [Browsable(false)]
        public string[] DataServers
        {
            get
            {
                // Null means this object type offers no data servers.
                return null;
            }
        }

        // The description of the IED.
        /// <summary>
        /// Object type description
        /// </summary>
        [LocalizableCategory("Appearance")]
        public string Description
        {
            get
            {
                // Text comes from the "description" resource key and is null if that key is
                // missing.
                return _resourceManager.GetString("description");
            }
        }

        // The kind of IED.
        /// <summary>
        /// Object type visible in the Navigator
        /// </summary>
        [Browsable(false)]
        public bool Visible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Label for object type object.
        /// </summary>
        [LocalizableCategory("Appearance")] //(*2*)
        public string Caption
        {
            get
            {
                // A fixed caption that is not localized, unlike Description and Group.
                return "REF542plus";
            }
        }
        /// <summary>
        ///Get Properties of class
        /// </summary>
        /// <param name="nso"></param>
        public PropertyDescriptorCollection GetProperties(IPCMNavigatorStructureObject nso)
        {
            // Delegates to the GlobalizedObject base. The nso argument is not consulted, so every
            // node of this type gets the same collection, which is also cached in _properties.
            _properties = base.GetProperties(); //(*2*)
            return _properties;
        }

        /// <summary>
        /// Retrieve verbs.
        /// </summary>
        /// <param name="nso"></param>
        public PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso)
        {
            // The verbs depend on the host product ID and the tree. Under the first two product
            // IDs checked, nodes in the Communication structure get the communication, SCL
            // configuration, ECM import and FTP verbs. Under the third, a Station node whose first
            // member object type is the Modbus LAN IED gets the MODBUS verb. Every other case
            // returns an empty collection.
            PCMVerbCollection Verb = new PCMVerbCollection();

            //ConfigurationWizard
            if (nso.Kernel.ProductID == "PCM600" || nso.Kernel.ProductID == "PCMFRAME")
            {

                if (nso.StructureType == DataStructureType.Communication)
                {
                    // Three verbs share ObjectTypeConfigWizard_Click, which tells them apart only
                    // by Text. These captions must stay identical to the strings compared there,
                    // or the click does nothing.
                    PCMVerb objWizVerb = new PCMVerb("Communication Wizard");
                    objWizVerb.Click += new PCMVerbEventHandler(ObjectTypeConfigWizard_Click);
                    Verb.Add(objWizVerb);

                    PCMVerb configWizVerb = new PCMVerb("SCL Configuration Wizard");
                    configWizVerb.Click += new PCMVerbEventHandler(ObjectTypeConfigWizard_Click);
                    Verb.Add(configWizVerb);

                    // ECM import has its own handler and does not go through the caption dispatch.
                    PCMVerb importECM = new PCMVerb("Import ECM");
                    importECM.Click += new PCMVerbEventHandler(objectTypeImportECMWizard_Click);
                    Verb.Add(importECM);

                    PCMVerb FTPUpDownLoadWizVerb = new PCMVerb("FTP Upload/Download");
                    FTPUpDownLoadWizVerb.Click += new PCMVerbEventHandler(ObjectTypeConfigWizard_Click);
                    Verb.Add(FTPUpDownLoadWizVerb);
                }
            }
            else if (nso.Kernel.ProductID == "COM600")
            {
                // MemberObjectTypes[0] is read without a count check, so a Station node reaching
                // this test must list at least one member type.
                if (nso.StructureType == DataStructureType.Station && nso.MemberObjectTypes[0].ToString() == "Modbus LAN IED")
                {
                    PCMVerb PCMMODBUVerb = new PCMVerb("MODBUS Configuration");
                    PCMMODBUVerb.Click += new PCMVerbEventHandler(objectTypeMODBUSConfigurationWizard_Click);
                    Verb.Add(PCMMODBUVerb);
                }
            }

            return Verb;
        }

        // The name of the asset.
        /// <summary>
        /// Internal name for Object Type
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get
            {
                return "REF542Plus";
            }
        }


        // List of tools
        /// <summary>
        /// ObjectTools describes the tools available for this object type. 
        /// These tools can be called in either context - object or plug in. 
        /// Please refer to the PCM Kernel High Level Design document for 
        /// further details. The return type is a string array containing 
        /// tools names. It is strongly advised that the name of the tools are 
        /// selected carefully so that there is no name clash in the PCM Kernel.
        /// </summary>
        [PCMPropertyAppendContent(true)]
        [Browsable(false)]
        public string[] ObjectTools
        {
            get
            {
                // The tools offered follow the navigator structure that is currently active: the
                // LN wizard in Station, the two listed tools in Communication, and none in any
                // other structure or before a kernel has been set.
                if (_kernel != null)
                {
                    if (this._kernel.Navigator.ActiveStructure.StructureType == DataStructureType.Station)
                    {
                        return new string[1] { "LNWizard" };
                    }
                    else if (this._kernel.Navigator.ActiveStructure.StructureType == DataStructureType.Communication)
                    {
                        return new string[2] { "PST", "DRHToolPCM600" };
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Get the object type.
        /// Object types are defined in enum DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType.
        /// </summary>
        [Browsable(false)]
        public DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType Type
        {
            get
            {
                // IED object type.
                return DataStructureObjectType.IED;
            }
        }

        /// <summary>
        /// GetMemberObjectType gets a member object type list which is compared 
        /// with existing object to avoid duplicative object type name. In addition, 
        /// type and name list of object type apply to navigator tree with object count.
        /// </summary>
        /// <param name="nso"></param>
        public string GetMemberObjectType(IPCMNavigatorStructureObject nso)
        {
            // Every node reports the same member type string, whatever its position in the tree.
            return "IED";
        }

        /// <summary>
        /// ParentControlByTypeEnabled determines whether the values from
        /// GetAcceptedParentsByType are used.
        /// </summary>
        [Browsable(false)]
        public bool ParentControlByTypeEnabled
        {
            get
            {
                return true;
            }
        }

        #region getAcceptedParentsByType
        /// <summary>
        /// Return the object types for which this node can be a parent.
        /// </summary>
        /// <param name="dst">Data structure type.</param>
        /// <returns></returns>
        public DataStructureObjectType[] GetAcceptedParentsByType(DataStructureType dst)
        {
            // In the Station tree a dongle, an IED gateway or another IED may be the parent; in
            // the Communication tree only an IEC 61850 subnetwork may. Any other structure gets
            // null.
            if (dst.Equals(DataStructureType.Station))
            {
                // Can have a dongle, an IED gateway or an IED as parent.
                return new DataStructureObjectType[3] { 
                    DataStructureObjectType.DongleIEC61850,
                    DataStructureObjectType.IEDGW,
                    DataStructureObjectType.IED };
            }
            else if (dst.Equals(DataStructureType.Communication))
            {
                // Can have a subnetwork as parent.
                return new DataStructureObjectType[1] { DataStructureObjectType.SubnetworkIEC61850 };
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// If the ParentControlByNameEnabled is true, then the list returned from
        /// GetAcceptedParentsByName is used. If both are disabled, in other words both return false, 
        /// PCM600 will permit any type of parenting.
        /// </summary>
        [Browsable(false)]
        public bool ParentControlByNameEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// GetAcceptedParentsByName
        /// </summary>
        /// <param name="dst"></param>
        /// <returns></returns>
        public string[] GetAcceptedParentsByName(DataStructureType dst)
        {
            // The same six parent names are returned for every structure type. dst is not
            // consulted, so the name list applies equally in both trees.
            return new string[6] { "IEC61850 Subnetwork",
                                    "Bay",
                                    "IEC61850 Dongle",
                                    "IEC61850 IED GW",
                                    "Modbus LAN OPC Server",
                                    "Modbus LAN Subnetwork"
            };
        }

        /// <summary>
        /// Label for IEDGroup obect.
        /// </summary>
        [Browsable(false)]
        public string Group
        {
            get
            {
                return _resourceManager.GetString("group"); //(*2*)
            }
        }

        /// <summary>
        /// Returns the icon associated with this type of node.
        /// It is intended that this icon should indicate the kind of
        /// node. Icons with transparent background is supported.
        /// </summary>
        [Browsable(false)]
        public Image Icon
        {
            get
            {
                // A new Image is loaded from disk on every read. Image.FromFile throws when the
                // file named through the icon path resource is missing or is not an image, and the
                // file stays open while the returned image is alive.
                return Image.FromFile(GetIconFileDirectory());
            }
        }
        #endregion

        /// <summary>
        /// This method will be called when the name of an object was changed.
        /// </summary>
        /// <param name="selectedNso">The object whose name was changed.</param>
        /// <param name="currentCaption">The current caption.</param>
        /// <param name="newCaption">The new caption.</param>
        public void ObjectCaptionChange (IPCMNavigatorStructureObject selectedNso, string currentCaption, string newCaption)
        {

        }

        #region PropertyChange
        /// <summary>
        /// Updates the display language when the property was changed.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="propertyName"></param>
        /// <param name="oldPropertyValue"></param>
        /// <param name="newPropertyValue"></param>
        /// <param name="selectedNso"></param>
        public void PropertyChange (string tableName,
                                    string propertyName,
                                    object oldPropertyValue,
                                    object newPropertyValue,
                                    IPCMNavigatorStructureObject selectedNso)
        {
            // The match is case-insensitive, and all other property names are ignored. The cast
            // unboxes the new value, so it must arrive as this enum or its underlying int; a
            // string value throws InvalidCastException.
            if (propertyName.ToUpper().Equals("DISPLAYLANGUAGE"))
            {
                DisplayLanguage = (DisplayLanguageEnum)newPropertyValue;
            }//(*2*).
        }
        #endregion
        #region ObjectCreateObjectDeleteObjectCopyObjectMoveObjectInsert

        /// <summary>
        /// ObjectCreate
        /// </summary>
        /// <param name="parentNso"></param>
        /// <param name="newNso"></param>
        /// <param name="phase"></param>
        public void ObjectCreate(IPCMNavigatorStructureObject parentNso, IPCMNavigatorStructureObject newNso, HookPhase phase)
        {
            // Taking the parent's kernel in the Pre phase gives ObjectTools a kernel even when
            // Initialize has not been called on this instance.
            if (phase == HookPhase.Pre)
            {
                _kernel = parentNso.Kernel;
            }
        }

        /// <summary>
        /// ObjectDelete
        /// </summary>
        /// <param name="parentNso"></param>
        /// <param name="sentencedToDeathNso"></param>
        /// <param name="phase"></param>
        public void ObjectDelete(IPCMNavigatorStructureObject parentNso, IPCMNavigatorStructureObject sentencedToDeathNso, HookPhase phase)
        {
            // Same Pre-phase kernel capture as in ObjectCreate.
            if (phase == HookPhase.Pre)
            {
                _kernel = parentNso.Kernel;
            }
        }

        /// <summary>
        /// ObjectCopy
        /// </summary>
        /// <param name="sourceNso"></param>
        /// <param name="newParentNso"></param>
        /// <param name="newNso"></param>
        /// <param name="phase"></param>
        public void ObjectCopy(IPCMNavigatorStructureObject sourceNso, IPCMNavigatorStructureObject newParentNso, IPCMNavigatorStructureObject newNso, HookPhase phase)
        {
        }

        /// <summary>
        /// ObjectMove
        /// </summary>
        /// <param name="toBeMovedNso"></param>
        /// <param name="sourceParentNso"></param>
        /// <param name="targetParentNso"></param>
        /// <param name="phase"></param>
        public void ObjectMove(IPCMNavigatorStructureObject toBeMovedNso, IPCMNavigatorStructureObject sourceParentNso, IPCMNavigatorStructureObject targetParentNso, HookPhase phase)
        {
        }

        /// <summary>
        /// ObjectInsert
        /// </summary>
        /// <param name="toBeMovedNso"></param>
        /// <param name="sourceParentNso"></param>
        /// <param name="targetParentNso"></param>
        /// <param name="phase"></param>
        public void ObjectInsert(IPCMNavigatorStructureObject toBeMovedNso, IPCMNavigatorStructureObject sourceParentNso, IPCMNavigatorStructureObject targetParentNso, HookPhase phase)
        {
        }

        #endregion

        #region RowObject

        /// <summary>
        ///This property is displayed in the Object Properties.
        /// </summary>
        [GlobalizedProperty("DisplayLanguage")] //(*2*)
        [PCMPropertyAppendContent(true)]
        [Browsable(true)]
        [LocalizableCategoryAttribute("Software")] //(*2*)
        public DisplayLanguageEnum DisplayLanguage
        {
            get
            {
                return _displayLanguage;
            }
            // The setter only stores the value. Nothing else in this class reacts to a language
            // change, and the parameter builders choose folders through GetLanguage instead.
            set
            { _displayLanguage = value; }
        }

        /// <summary>
        /// This property is displayed in the Object Properties.
        /// </summary>
        [LocalizableCategoryAttribute("Hardware")]
        public string IEDType
        {
            // The getter always returns the "REFType" resource text; the setter writes to
            // _refType, which the getter does not read.
            get { return _resourceManager.GetString("REFType"); }
            set
            {
                _refType = value;
            }
        }

        #endregion

        /// <summary>
        /// SetBrowsableAttribute for Browsable attribute.
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="yes"></param>
        static void SetBrowsableAttribute(PropertySpec ps, bool yes)
        {
            // Replaces the first BrowsableAttribute in the spec's attribute array in place, then
            // stops. A spec without one is left unchanged.
            for (int i = 0; i < ps.Attributes.Length; i++)
            {
                if (ps.Attributes[i].GetType() == typeof(BrowsableAttribute))
                {
                    ps.Attributes[i] = (yes) ? BrowsableAttribute.Yes : BrowsableAttribute.No;
                    return;
                }
            }
        }

        #region TaskSequence

        /// <summary>
        /// This procedure is the starter of configuration wizard. 
        /// It includes configuration all parameter set that are chosen from the types of function.
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public void StartCommunicationWizard(IPCMNavigatorStructureObject nso)
        {
            //To Avoid More than One Time Execution
            for (int i = 0; i < nso.Dso.DataStructureTypeCollection.Count; i++)
            {
                // Every structure type the data object already belongs to is checked. If any type
                // name contains "COMMUNICATION" in any letter case, an information box is shown
                // and no wizard opens, so the wizard cannot run twice for one object.
                if (nso.Dso.DataStructureTypeCollection[i].ToString().ToUpper().Contains("COMMUNICATION"))
                {
                    MessageBox.Show("Communication has been established","REF542Plus Communication Wizard",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return; //Abort
                }
            }
            // A new wizard is built for every call and replaces the previous form held in
            // _configWizard.
            _configWizard = new PCMConfigurationWizard.PCMConfigurationWizard(nso);
            _configWizard.MinimizeBox = false;
            _configWizard.MaximizeBox = false;
            //Keeping the Location of Wizard Window to be constant,
            //As its Size changes in each time
            _configWizard.StartPosition = FormStartPosition.Manual;
            // Fixed screen position in pixels; it takes effect only because StartPosition was set
            // to Manual above.
            _configWizard.Location = new Point(250, 85);
            _configWizard.Anchor = AnchorStyles.Bottom;
            // Modal call that blocks until the user closes the wizard.
            _configWizard.ShowDialog();
            _configWizard.TopMost = true;
        }

        /// <summary>
        /// This procedure is the starter of configuration wizard. 
        /// It includes configuration all parameter set that are chosen from the types of function.
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public void StartConfigurationWizard(IPCMNavigatorStructureObject nso)
        {
            try
            {
                // Any exception from building the configuration is passed to a new
                // PCMToolException and is not rethrown, so the verb click always returns normally.
                DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards.ConfigurationWizard configWiz = new DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards.ConfigurationWizard();
                configWiz.CreateConfiguration(nso);
            }
            catch (Exception ex)
            {
                new PCMToolException(ex);
            }
        }

        /// <summary>
        /// This wizard call the FTP upload download wizard
        /// </summary>
        /// <param name="nso"></param>
        public void StartFTPConfigurationWizard(IPCMNavigatorStructureObject nso)
        {
            try
            {
                // These static CurrentAssembly settings are set before the wizard object is
                // created. They are process-wide, so anything reading them later sees this
                // assembly's folder and the running flag.
                string strSCLInstallerPath = this.GetObjectTypePath();
                CurrentAssembly.isPCMRunning = true;
                CurrentAssembly.SCLInstallerPath = strSCLInstallerPath;
                DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards.ConfigurationWizard configWiz = new DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards.ConfigurationWizard();
                configWiz.ShowFTPConfigurationWizard();
            }
            catch (Exception ex)
            {
                new PCMToolException(ex); //Abort
            }
        }

        /// <summary>
        /// Returns Parameters based on language
        /// </summary>
        /// <returns></returns>
        private string GetRelativeResourcePathOfParameter()
        {
            // Example: when GetLanguage returns "de", this gives Language Support\de\IEC, which
            // callers combine with a description directory.
            return Path.Combine(Path.Combine("Language Support", GetLanguage()), "IEC");
        }
        /// <summary>
        /// Returns the path of ObjectType.
        /// </summary>
        /// <returns></returns>
        private string GetObjectTypePath()
        {
            string strParameterObjectPath = string.Empty;
            try
            {
                // Directory of this plug-in's assembly. Any failure is rethrown as a plain
                // Exception with a fixed message, and the original exception is not attached.
                strParameterObjectPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
            catch
            {
                throw new Exception("Failed to read the path");
            }
            return strParameterObjectPath;
        }
        #endregion

        #region Object type specific wizard

        /// <summary>
        /// Returns the object type wizard
        /// </summary>
        /// <returns></returns>
        public IPCMConfigurationWizard GetConfigurationWizard()
        {
            // A new wizard is made on each call and kept in _objectTypeWizard.
            _objectTypeWizard = new ObjectTypeWizardMain();
            return _objectTypeWizard;
        }

        /// <summary>
        /// ObjectTypeConfigWizard_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObjectTypeConfigWizard_Click(object sender, PCMVerbEventArgs e)
        {
            // Dispatches on the caption set in GetVerbs, and an unknown caption does nothing. The
            // sender must be a PCMVerb: any other sender makes the as-cast null, and reading Text
            // then throws.
            PCMVerb pcmVerb = sender as PCMVerb;

            if (pcmVerb.Text == "Communication Wizard")
            {
                this.StartCommunicationWizard(e.Nso);
            }
            else if (pcmVerb.Text == "SCL Configuration Wizard")
            {
                this.StartConfigurationWizard(e.Nso);
            }
            else if (pcmVerb.Text == "FTP Upload/Download")
            {
                this.StartFTPConfigurationWizard(e.Nso);
            }
        }

        /// <summary>
        /// objectType MODBUS Configuration Wizard_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objectTypeMODBUSConfigurationWizard_Click(object sender, PCMVerbEventArgs e)
        {
            // This branch runs only after the kept wizard form has been disposed. A form closed
            // after ShowDialog is hidden rather than disposed unless its own code disposes it, so
            // normally the steps after this block reuse the same instance.
            if (objConfigWizard.IsDisposed)
            {

                objConfigWizard = new MODBUSConfigurationWizard();
                // Modal; the mapping and the import file path are read from the wizard only after
                // it closes.
                objConfigWizard.ShowDialog();

                // Builds ",key:value" pairs that begin with a comma; for example {A→1, B→2} gives
                // ",A:1,B:2", in the Hashtable's unspecified enumeration order.
                // GetLanguageMappedParametersForLNs skips the empty first piece when it splits
                // this text back.
                String MODBUSMapping = string.Empty;
                // This replaces the shared mapping, so later LN parameter calls use the wizard's
                // table directly instead of parsing the stored property again. If the wizard
                // returns null, _htDDEF becomes null and an empty string is stored.
                _htDDEF = objConfigWizard.MODBUSMapping;

                if (_htDDEF != null)
                {
                    foreach (DictionaryEntry o in _htDDEF)
                    {
                        MODBUSMapping = MODBUSMapping + "," + o.Key + ":" + o.Value;
                    }
                }

                // The string property is created on the node's data object when it is absent, so
                // the mapping text is written on every run.
                if (e.Nso.Dso.HasProperty("_htDDEF") == false)
                {
                    e.Nso.Dso.CreatePropertySpec(new PropertySpec("_htDDEF", "System.String")); //Property Creation
                }
                if (e.Nso.Dso.HasProperty("_htDDEF"))
                {
                    e.Nso.Dso.SetPropertyValue("_htDDEF", MODBUSMapping);
                }

                // Imports the configuration file the wizard points to, under a fixed IED name.
                // When the file is missing, only a message box appears, and the mapping stays
                // stored either way.
                if (File.Exists(objConfigWizard.AutoSCLImportFilePath))
                {
                    ImportFile(e.Nso, "aasB1saa", objConfigWizard.AutoSCLImportFilePath);
                }
                else
                {
                    MessageBox.Show("Cid file is not present at selected path.");
                }
                return;
            }

            // Reuse path: shows the kept wizard again, then repeats the same store-and-import
            // steps as the branch above.
            objConfigWizard.ShowDialog();
            {
                String MODBUSMapping = string.Empty;
                _htDDEF = objConfigWizard.MODBUSMapping;

                if (_htDDEF != null)
                {
                    foreach (DictionaryEntry o in _htDDEF)
                    {
                        MODBUSMapping = MODBUSMapping + "," + o.Key + ":" + o.Value;
                    }
                }

                if (e.Nso.Dso.HasProperty("_htDDEF") == false)
                {
                    e.Nso.Dso.CreatePropertySpec(new PropertySpec("_htDDEF", "System.String")); //Property Creation
                }
                if (e.Nso.Dso.HasProperty("_htDDEF"))
                {
                    e.Nso.Dso.SetPropertyValue("_htDDEF", MODBUSMapping);
                }

                if (File.Exists(objConfigWizard.AutoSCLImportFilePath))
                {
                    ImportFile(e.Nso, "aasB1saa", objConfigWizard.AutoSCLImportFilePath);
                }
                else
                {
                    MessageBox.Show("Cid file is not present at selected path.");
                }
            }
        }

        /// <summary>
        /// Start the import ECM Wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objectTypeImportECMWizard_Click(object sender, PCMVerbEventArgs e)
        {
            // Modal ECM import wizard; nothing is read back from it here.
            DR.ImportECMWizard objDrHImagicWizard = new DR.ImportECMWizard();
            objDrHImagicWizard.ShowDialog();
        }
        #endregion

        #region IPCMParameterDispatcherBroker
        /// <summary>
        /// GetParameterDispatcher
        /// </summary>
        /// <returns></returns>
        public IPCMParameterDispatcher GetParameterDispatcher()
        {
            // A new dispatcher is created on every call.
            return new PSTool.ParameterDispatcher();
        }

        /// <summary>
        /// IPCMParameterTypeDataBroker
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public IParameterTypeData[] GetParameters(IPCMNavigatorStructureObject nso)
        {
            // Only Compound nodes get parameters, and all others return null. FunctionID and
            // FunctionRevision select the files: ID F1 with revision 2 reads F1_2.xml from the
            // description directory and F1_2.resources from its Language Support\<lang>\IEC
            // subfolder. Each commonSA:Parameter start element becomes one PST.ParameterData built
            // from its cases attribute, its inner XML and the resource manager.
            XmlTextReader xReader = null;
            ResourceManager rm = null;
            string strFunctionRev = "";
            string strFunctionID = "";
            if (nso.PCMObjectType.Type != DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType.Compound)
            {
                return null;
            }
            // A failed cast or a missing property leaves the ID or the revision empty. That
            // produces names such as "_.xml", which must then exist for the method to continue.
            try
            {
                // This tool depends on the FunctionID and the FunctionRevision in the property of Object Type.
                if (nso.Dso.HasProperty("DisplayLanguage"))
                {
                    string _DisplayLanguage = (string)nso.Dso.GetPropertyValue("DisplayLanguage");
                }
                if (nso.Dso.HasProperty("FunctionID"))
                {
                    strFunctionID = (string)nso.Dso.GetPropertyValue("FunctionID");
                }
                if (nso.Dso.HasProperty("FunctionRevision"))
                {
                    strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision");
                }

            }
            catch
            {
                new PCMToolException(_resourceManager.GetString("invalidProperties"));
            }
            // Both files must exist before anything is opened. Otherwise a PCMToolException is
            // created with the invalidPath text and null is returned.
            if (!File.Exists(Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_" + strFunctionRev + ".xml")) ||
                !File.Exists(Path.Combine(Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter()), strFunctionID + "_" + strFunctionRev + ".resources")))
            {
                new PCMToolException(_resourceManager.GetString("invalidPath"));
                return null;
            }

            try
            {
                xReader = new XmlTextReader(Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_" + strFunctionRev + ".xml"));
                // A null resolver stops the reader from fetching any external DTD or entity that
                // the file refers to.
                xReader.XmlResolver = null;

                // With base name F1_2, CreateFileBasedResourceManager looks for F1_2.resources in
                // the given folder; null selects the default resource set type.
                rm = ResourceManager.CreateFileBasedResourceManager(strFunctionID + "_" + strFunctionRev, Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter()), null);
            }
            catch (Exception exception)
            {
                new PCMToolException(_resourceManager.GetString("invalidPath") + exception.Message);
                return null;
            }

            ArrayList _list = new ArrayList();
            if (xReader == null)
            {
                new PCMToolException(_resourceManager.GetString("invalidPath"));
                return null;
            }
            // Only element start nodes with the commonSA prefix and the local name Parameter are
            // used. Matching is by prefix text, not by namespace URI, so the description files
            // must keep that prefix.
            while (xReader.Read())
            {
                //Create a Parameter and parameter Data
                if (xReader.Prefix.Equals("commonSA")
                && xReader.LocalName.Equals("Parameter")
                && xReader.NodeType != XmlNodeType.EndElement)
                {
                    // Arguments are evaluated left to right, so the cases attribute is read before
                    // ReadInnerXml moves the reader past the element.
                    _list.Add(new PST.ParameterData(xReader.GetAttribute("cases"), xReader.ReadInnerXml(), rm));
                }
            }
            rm = null;
            xReader.Close();

            // Copies into a typed array; a description with no parameters gives an empty array,
            // not null.
            return (IParameterTypeData[])_list.ToArray(typeof(IParameterTypeData));
        }

        /// <summary>
        /// IPCMParameterTypeDataBroker
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>        
        public DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer.IParameterMenu GetMenu(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // Selects files the same way as GetParameters, but loads the whole XML into a document
            // and lets PST.MenuBuilder turn it, together with the resources, into the menu tree
            // for a Compound node.
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            ResourceManager rm = null;
            string strFunctionRev = "";
            string strFunctionID = "";
            if (nso.PCMObjectType.Type != DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType.Compound)
            {
                return null;
            }

            try
            {
                // This tool depends on the FunctionID and the FunctionRevision in the property of Object Type.
                if (nso.Dso.HasProperty("FunctionID"))
                {
                    strFunctionID = (string)nso.Dso.GetPropertyValue("FunctionID");
                }
                if (nso.Dso.HasProperty("FunctionRevision"))
                {
                    strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision");
                }

            }
            catch
            {
                new PCMToolException(_resourceManager.GetString("invalidProperties"));

            }

            // The XML and the language resource file must both exist; otherwise a PCMToolException
            // is created and null is returned.
            if (File.Exists(Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_" + strFunctionRev + ".xml")) &&
                File.Exists(Path.Combine(Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter()), strFunctionID + "_" + strFunctionRev + ".resources")))
            {
                try
                {
                    xDoc.Load(Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_" + strFunctionRev + ".xml"));
                    rm = ResourceManager.CreateFileBasedResourceManager(strFunctionID + "_" + strFunctionRev, Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter()), null);
                }
                catch
                {
                    new PCMToolException(_resourceManager.GetString("invalidPath"));
                    return null;
                }
            }
            else
            {
                new PCMToolException(_resourceManager.GetString("invalidPath"));
                return null;
            }

            PST.MenuBuilder objMenuBuilder = new PST.MenuBuilder();
            if (xDoc == null || rm == null)
            {
                new PCMToolException(_resourceManager.GetString("invalidPath"));
                return null;
            }
            DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer.IParameterMenu objParameterMenu = objMenuBuilder.GetMenu(xDoc, rm);
            // The builder's result is cast to PST.ParameterMenu, so any other IParameterMenu
            // implementation makes the cast throw. Only an empty caption is replaced with the
            // node's caption; a null caption is left as it is.
            if (((PST.ParameterMenu)objParameterMenu).Caption != null && ((PST.ParameterMenu)objParameterMenu).Caption == "")
            {
                ((PST.ParameterMenu)objParameterMenu).Caption = nso.Caption;
            }
            rm = null; xDoc = null; //Release
            return objParameterMenu;
        }
        #endregion
        #region IPCMCommunicationMode_v2 Members
        /// <summary>
        /// Supported Protocols
        /// </summary>
        [Browsable(false)]
        public PCMProtocolDefinition_v2[] SupportedProtocols
        {
            get
            {
                // The list is built anew on every read: one IEC 61850 protocol whose single port,
                // "Rear Port", has a port message buffer and no default connection.
                List<PCMCommunicationPortDefinition_v2> portDefinition = new List<PCMCommunicationPortDefinition_v2>();
                //IEC61850 - Begin
                PCMIEC61850CommunicationPortDefinition_v2 ieC61850PortDef_Rear1 = new PCMIEC61850CommunicationPortDefinition_v2(
                        "Rear Port",          // Name of the port. This corresponds to the CB0, F or rear port name in the actual object type instance.
                        false,                 // Flag: If the port is a Scrap Communication Buffer
                        "",                    //Doesnt Matter, Because we dont have default Connections 
                        true,                  // Flag: If the port has a Port Message Buffer.
                        "Rear Port",                 // Name of the rear port.
                        true,                //IEC61850 Communication
                        null);  // Not applicable

                portDefinition.Add(ieC61850PortDef_Rear1);

                PCMProtocolDefinition_v2 SamplePCM600ModeIEC61850 = new PCMProtocolDefinition_v2(
                    "IEC61850",    //Protocol name (IR450, LON, SPA, IEC61850, MODBUS...). Total 100 
                    100,        // Protocol Priority (High priority protocols come at the first of popup protocol menu(order is from 0 to 100))
                    "V151",        // Protocol revision resource (v0102, v0104...). Total 99
                    FileTransferType.None,            // No file transfer.
                    ParameterAccessType.None, // Not Applicable, because protocol has communication ports required definition
                    portDefinition.ToArray(),            // Port definition
                    false,             //IEC61850 Communication.Not Applicable, because this protocol dont require Device Name!
                    99                  //IEC61850 Communication
                );
                //IEC61850 - End
                PCMProtocolDefinition_v2[] ProtocolCapabilitiesList = new PCMProtocolDefinition_v2[1];

                ProtocolCapabilitiesList[0] =
                    SamplePCM600ModeIEC61850;

                return ProtocolCapabilitiesList;
            }
        }
        #endregion

        #region IPCMDRDispatcherBroker Members

        /// <summary>
        /// GetDRDispatcher
        /// </summary>
        /// <returns></returns>
        public IPCMDRDispatcher GetDRDispatcher()
        {
            // Delegates to a new broker on every call and returns whatever dispatcher it supplies.
            DR.PCMDRDispatcherBroker objDRDispatcherBroker = new DR.PCMDRDispatcherBroker();
            return objDRDispatcherBroker.GetDRDispatcher();
        }

        #endregion

        #region IPCMDocumentViewer Members

        /// <summary>
        /// Lists the protection and operation manuals as document verbs with localized captions.
        /// The files are looked up in Documents\EN\IEC under the folder of the assembly that
        /// implements the parent IED's object type, so the same English manuals are offered in
        /// every UI language.
        /// </summary>
        public PCMDocumentVerbCollection GetDocumentVerbs(IPCMNavigatorStructureObject nso)
        {
            PCMDocumentVerbCollection docVerbs = new PCMDocumentVerbCollection();
            string protectionManual = string.Empty;
            string operationManual = string.Empty;
            string strParamDirectory = string.Empty;
            string localizedProtectionManual = _resourceManager.GetString("Protection Manual");
            string localizedOperationManual = _resourceManager.GetString("Operation Manual"); 
            
            try
            {
                // If there is no parent IED, GetParentIEDNso returns null and the member access
                // throws. The catch leaves both paths empty, and File.Exists on an empty path is
                // false, so no verbs are returned.
                string strFN_DirectoryPath = nso.Kernel.GetObjectTypeDescriptorInstance(GetParentIEDNso(nso).PCMObjectType.Name).GetType().Assembly.Location;
                strParamDirectory = Path.GetDirectoryName(strFN_DirectoryPath);

                // Parameter directory path.
                protectionManual = Path.Combine(Path.Combine(strParamDirectory, "Documents\\EN\\IEC\\"), "REF542plus-ProtectionManual.pdf");
                operationManual = Path.Combine(Path.Combine(strParamDirectory, "Documents\\EN\\IEC\\"), "REF542plus-OperationManual.pdf");
            }
            catch
            {
                new PCMToolException("Failed to read docments infomation");
            }

            // Only the protection manual's presence decides whether the two entries are added, and
            // they are always added together.
            if (File.Exists(protectionManual))
            {
                PCMDocumentVerb pdfPMDocVerb = new PCMDocumentVerb(localizedProtectionManual, protectionManual);

                PCMDocumentVerb pdfOMDocVerb = new PCMDocumentVerb(localizedOperationManual, operationManual);

                docVerbs.Add(pdfPMDocVerb);

                docVerbs.Add(pdfOMDocVerb);
            
            }
            return docVerbs;
        }

        #endregion

        #region IPCMLanguageMappingBroker Members


        /// <summary>
        /// GetCommunicationEventDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetCommunicationEventDescriptions(CultureInfo culture, string standard)
        {
            // Reads a key=value text file for the culture and standard from this assembly's
            // Communication\Language Support tree and returns the pairs. Example: culture de-DE
            // with standard IEC reads ...\Communication\Language Support\de\IEC\de_IEC.txt.
            string strParameterObjectPath = "";
            Hashtable htMappings = new Hashtable();

            //setting the default value as english
            CultureInfo requestedCulture = culture;
            // Copies of the arguments are used because the requested pair may be switched to the
            // fallback, while the warning text still names what the caller asked for.
            string requestedStandard = standard;

            //Find path of the parameter object directory
            strParameterObjectPath = GetObjectTypePath();

            if (strParameterObjectPath != "")
            {
                //Find the path of language file directory
                string directory = "";

                // Name.Substring(0, 2) takes the language part of the culture name. The invariant
                // culture, whose Name is empty, makes it throw here, outside the try below.
                directory = Path.Combine(Path.Combine(Path.Combine(Path.Combine(strParameterObjectPath, "Communication"),
                    "Language Support"), requestedCulture.Name.Substring(0, 2)), requestedStandard);
                //Find the full path of language file
                directory = Path.Combine(directory, requestedCulture.Name.Substring(0, 2) + "_" + requestedStandard + ".txt");


                // A missing file falls back to en\IEC\en_IEC.txt and creates a warning
                // PCMToolException naming the requested pair. If the English file is missing too,
                // an empty table is returned.
                if (!File.Exists(directory))
                {
                    //returns the default ie english folder
                    requestedCulture = CultureInfo.GetCultureInfo("en");
                    requestedStandard = "IEC";
                    //Find the path of language file directory
                    directory = Path.Combine(Path.Combine(Path.Combine(Path.Combine(strParameterObjectPath, "Communication"),
                        "Language Support"), requestedCulture.Name.Substring(0, 2)), requestedStandard);
                    //Find the full path of language file
                    directory = Path.Combine(directory, requestedCulture.Name.Substring(0, 2) + "_" + requestedStandard + ".txt");

                    new PCMToolException("The language (" + culture.Name + ") or standard (" + standard + ") is not supported. Returning defaults.", Category.Warning);
                }
                if (File.Exists(directory))
                {
                    //read the file contents and form the hashtable
                    char[] delimit = "=".ToCharArray();
                    string[] breakup = null;
                    try
                    {
                        using (StreamReader sr = new StreamReader(directory))
                        {
                            String line;
                            // Read and display lines from the file until the end of
                            // the file is reached.
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Splits on every '='. A line without '=', including an empty
                                // line, gives one piece and is ignored.
                                breakup = line.Split(delimit);
                                // Keys and values are not trimmed, so "A = B" stores key "A " with
                                // value " B". For a repeated key the first occurrence in the file
                                // is kept.
                                if (breakup.Length == 2)
                                {
                                    if (!htMappings.Contains(breakup[0]))
                                    {
                                        htMappings.Add(breakup[0], breakup[1]);
                                    }
                                }
                                //Assuming Resource Manager Returns the Entire string before '=' as key 
                                //the rest of the contents of post '=' as mapping value
                                //to handle cases like key = value1=value2
                                else if (breakup.Length > 2)
                                {
                                    // Rejoins the pieces after the first '=': "A=B=C" splits into
                                    // A, B and C, and stores key A with value "B=C".
                                    String strVal = breakup[1];
                                    for (int i = 2; i < breakup.Length; i++)
                                    {
                                        strVal = strVal + "=" + breakup[i];
                                    }
                                    if (!htMappings.Contains(breakup[0]))
                                    {
                                        htMappings.Add(breakup[0], strVal);
                                    }
                                }

                            }
                            sr.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any read error is rethrown as a plain Exception that carries only the
                        // original message text.
                        throw new Exception("Error while getting language mappings.\n" + ex.Message);
                    }
                }
            }
            return htMappings;
        }


        /// <summary>
        /// GetParameterDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetParameterDescriptions(CultureInfo culture, string standard)
        {
            // Merges every resource file in one language folder of this assembly's parameter
            // description directory into one table. Example: culture it-IT reads all files in
            // <description dir>\it; if that folder does not exist, the en folder is used instead.
            // The standard argument plays no part in the path.
            string strParameterObjectPath = "";
            Hashtable htMappings = new Hashtable();

            //setting the default value as english
            CultureInfo requestedCulture = culture;

            //Find path of the parameter object directory
            strParameterObjectPath = GetDescriptionFileDirectory();

            if (strParameterObjectPath != "")
            {
                //Find the path of language file directory
                string directory = "";

                // Only the two-letter prefix of the culture name is used, so the invariant culture
                // makes Substring throw here, before the try.
                directory = Path.Combine(strParameterObjectPath, requestedCulture.Name.Substring(0, 2));

                if (!Directory.Exists(directory))
                {
                    //returns the default ie english folder
                    requestedCulture = CultureInfo.GetCultureInfo("en");
                    //Find the path of language file directory
                    directory = Path.Combine(strParameterObjectPath, requestedCulture.Name.Substring(0, 2));
                    new Exception("The language (" + culture.Name + ") is not supported. Returning defaults.");
                }

                try
                {
                    //read the file contents and form the hashtable
                    foreach (string resourceFile in Directory.GetFiles(directory))
                    {

                        System.Collections.IDictionaryEnumerator denum;
                        denum = new System.Resources.ResourceReader(resourceFile).GetEnumerator();
                        while (denum.MoveNext())
                        {
                            // The first value seen for a key wins, and later duplicates are
                            // skipped.
                            if (!htMappings.Contains(denum.Key))
                            {
                                htMappings.Add(denum.Key, denum.Value);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("Error while getting language mappings.\n" + ex.Message);
                }
            }
            return htMappings;
        }

        #region NotImplementedInterface
        /// <summary>
        /// GetEventListDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetEventListDescriptions(CultureInfo culture, string standard)
        {
            // Every call throws, so this object type supplies none of these description kinds, and
            // neither do the next four methods.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// GetSignalMonitoringDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetSignalMonitoringDescriptions(CultureInfo culture, string standard)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// GetSMTDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetSMTDescriptions(CultureInfo culture, string standard)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// GetGDEDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetGDEDescriptions(CultureInfo culture, string standard)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// GetACTDescriptions
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Hashtable GetACTDescriptions(CultureInfo culture, string standard)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// GetSupportedCultures
        /// </summary>
        /// <returns></returns>
        public ArrayList GetSupportedCultures()
        {
            // Returns null rather than an empty list.
            return null;
        }

        #endregion
        #endregion

        #region IPCMGetLanguageMappedParameterDataBroker

        /// <summary>
        /// GetLanguageMappedMenusForLNs
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="resourceFileDirectory"></param>
        /// <returns></returns>
        public IParameterMenu GetLanguageMappedMenusForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory)
        {
            // Builds the parameter menu for a logical node that stands for a protection function.
            // The caption must end in a function number known to IsProtectionFn, and GGIO-class
            // nodes pass only for the smaller IsProtectionFnOnlyGGIO set. FunctionID and
            // FunctionRevision come from the parameter data property table and are read only when
            // the parent caption does not contain LD0; without them null is returned.
            // resourceFileDirectory reports the folder where the resources were finally looked up.
            XmlTextReader xReader = null;
            XmlDocument xDoc = new XmlDocument();
            XmlDocument xDocTemp = new XmlDocument();
            xDoc.XmlResolver = null;
            xDocTemp.XmlResolver = null;
            ResourceManager rm = null;
            IParameterMenu objParameterMenu = null;
            string strFunctionRev = string.Empty;
            string strFunctionID = string.Empty;
            string strFunctionData = string.Empty;
            resourceFileDirectory = string.Empty;
            string strLNFNName = string.Empty;
            bool bIsProtectionLN = false;

            // Nodes that are not logical nodes get null here, whereas
            // GetLanguageMappedParametersForLNs throws for them.
            if (nso.Dso.DataStructureObjectType == DataStructureObjectType.LogicalNode)
            {
                try
                {

                    if (IsProtectionFn(nso.Caption, ref strLNFNName))
                    {
                        // LNClass is read from the General property table. A missing table or
                        // value throws into the catch below, which leaves bIsProtectionLN false.
                        if ((nso.Dso.GetPropertyTable("General").GetPropertyValue("LNClass")).ToString() == "GGIO" && IsProtectionFnOnlyGGIO(nso.Caption) == false)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                    //Retrieve the properties from LN
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false)
                    {
                        // This tool depends on the FunctionID and the FunctionRevision in the property of LN.
                        if (nso.Dso.HasProperty("FunctionID", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            // Either property found sets bIsProtectionLN, so a revision alone is
                            // enough. strFunctionData grows into the resource file name: ID F7
                            // with revision 3 gives F7_3.resources.
                            strFunctionID = (string)nso.Dso.GetPropertyValue("FunctionID", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionID;
                        }

                        if (nso.Dso.HasProperty("FunctionRevision", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionData + "_" + strFunctionRev + ".resources";
                        }
                    }
                }
                catch
                {
                    new PCMToolException(_resourceManager.GetString("invalidProperties"));
                    bIsProtectionLN = false;
                }
                string xFilepath = string.Empty;


                if (bIsProtectionLN)
                {

                    // The XML name uses the ID only, followed by an underscore (F7_.xml), while
                    // the resource name carries the revision.
                    xFilepath = Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_.xml");

                    // Resource folder fallback in this method: Language Support\<lang>\IEC, then
                    // the description directory itself, then its EN subfolder. The last choice is
                    // kept even when the file is not there, and the check below then fails.
                    resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter());

                    if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                    {
                        resourceFileDirectory = GetDescriptionFileDirectory(nso);
                        if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                        {
                            resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), "EN");
                        }
                    }
                }

                // All three conditions must hold. Otherwise null is returned, and a
                // PCMToolException is created only for non-LD0 nodes whose caption names a
                // protection function.
                if ((bIsProtectionLN) && File.Exists(xFilepath) && File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                {
                    try
                    {

                        // The same file is opened twice: the document supplies the full text and
                        // tree, and the reader streams through it to collect Parameter attributes.
                        xDoc.Load(xFilepath);
                        xReader = new XmlTextReader(xFilepath);
                        xReader.XmlResolver = null;
                        // Base name F7_3 matches the resource file checked above.
                        rm = ResourceManager.CreateFileBasedResourceManager(strFunctionID + "_" + strFunctionRev, resourceFileDirectory, null);

                    }
                    catch
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                        return null;
                    }

                    PST.MenuBuilder objMenuBuilder = new PST.MenuBuilder();
                    string _strAttribute = string.Empty;
                    // For Modbus LAN object types, parameter identifiers are rewritten before the
                    // menu is built; other types use the document as loaded.
                    if (nso.PCMObjectType.Name.Contains("Modbus LAN"))
                    { //If modbus and FN is in semi auto mode check base on the Spatel AAiN0 ect
                        xReaderLNParameters = string.Empty;
                        xReaderLNParameters = xDoc.InnerXml;
                        while (xReader.Read())
                        {
                            if (xReader.Prefix.Equals("commonSA") && xReader.LocalName.Equals("Parameter") && xReader.NodeType != XmlNodeType.EndElement)
                            {
                                // GetAttribute(0) takes the first attribute by position, not by
                                // name, so the attribute order in the description file matters.
                                _strAttribute = xReader.GetAttribute(0);
                                // CheckSPATEL searches _tempDDEF, which this method does not fill.
                                // Only mappings that an earlier GetLanguageMappedParametersForLNs
                                // call loaded through TrimSPATEL apply; with none loaded, the text
                                // stays unchanged.
                                if (CheckSPATEL(_strAttribute, nso) == true)
                                {
                                    // String.Replace changes every occurrence of the attribute
                                    // text anywhere in the document, not only in this Parameter
                                    // element.
                                    xReaderLNParameters = xReaderLNParameters.Replace(_strAttribute, _strSpatel);
                                }
                            }
                        }
                        // The rewritten text is parsed again, so a substitution that breaks the
                        // XML makes LoadXml throw out of this method.
                        xDocTemp.LoadXml(xReaderLNParameters);
                        objParameterMenu = objMenuBuilder.GetMenu(xDocTemp, rm);
                    }
                    else
                    {
                        objParameterMenu = objMenuBuilder.GetMenu(xDoc, rm);
                    }
                    // Same cast and empty-caption rule as in GetMenu.
                    if (((PST.ParameterMenu)objParameterMenu).Caption != null && ((PST.ParameterMenu)objParameterMenu).Caption == "")
                    {
                        ((PST.ParameterMenu)objParameterMenu).Caption = nso.Caption;
                    }
                    rm = null; xReader.Close(); //Release
                    xDoc = null;
                    return objParameterMenu;
                }
                else
                {
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false && IsProtectionFn(nso.Caption))
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// GetLanguageMappedParametersForLNs
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="resourceFileDirectory"></param>
        /// <returns></returns>
        public IParameterTypeData[] GetLanguageMappedParametersForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory)
        {
            // Returns the parameter list of a protection-function logical node, chosen by the same
            // caption, GGIO and LD0 rules as the LN menu. For Modbus LAN object types, only
            // parameters whose identifier maps through the Modbus case table are returned, each
            // with that identifier replaced by the mapped value; other types get every parameter.
            // Nodes that are not logical nodes make it throw.
            XmlTextReader xReader = null;
            ResourceManager rm = null;
            resourceFileDirectory = string.Empty;
            string strFunctionRev = string.Empty;
            string strFunctionRevIn = string.Empty;
            string strFunctionID = string.Empty;
            bool bIsProtectionLN = false;
            string strLNFNName = string.Empty;

            if (nso.Dso.DataStructureObjectType == DataStructureObjectType.LogicalNode)
            {
                try
                {
                    if (IsProtectionFn(nso.Caption, ref strLNFNName))
                    {
                        if ((nso.Dso.GetPropertyTable("General").GetPropertyValue("LNClass")).ToString() == "GGIO" && IsProtectionFnOnlyGGIO(nso.Caption) == false)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                    //Retrieve the properties from LN
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false)
                    {
                        // This tool depends on the FunctionID and the FunctionRevision in the property of LN.
                        if (nso.Dso.HasProperty("FunctionID", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            // strFunctionRevIn keeps the ID alone, while strFunctionID becomes the
                            // resource file name: ID F7 with revision 3 gives F7 and
                            // F7_3.resources.
                            strFunctionRevIn = (string)nso.Dso.GetPropertyValue("FunctionID", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionID = strFunctionRevIn;
                        }

                        if (nso.Dso.HasProperty("FunctionRevision", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionID = strFunctionID + "_" + strFunctionRev + ".resources";
                        }
                    }
                }
                catch
                {
                    new PCMToolException(_resourceManager.GetString("invalidProperties"));
                    bIsProtectionLN = false;
                }


                string xFilepath = string.Empty;

                // Given LN is L0 of SIPR or not
                if (bIsProtectionLN)
                {
                    xFilepath = Path.Combine(GetDescriptionFileDirectory(nso), strFunctionRevIn + "_.xml");

                    resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter());

                    // Here the fallback goes to EN and then EN\IEC, unlike the menu builder above.
                    // The last folder is kept even if the file is missing there.
                    if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionID)))
                    {
                        resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), "EN");

                        if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionID)))
                        {
                            resourceFileDirectory = Path.Combine(Path.Combine(GetDescriptionFileDirectory(nso), "EN"), "IEC");
                        }
                    }
                }

                if ((bIsProtectionLN) && File.Exists(xFilepath) && File.Exists(Path.Combine(resourceFileDirectory, strFunctionID)))
                {
                    try
                    {
                        xReader = new XmlTextReader(xFilepath);
                        xReader.XmlResolver = null;
                        rm = ResourceManager.CreateFileBasedResourceManager(strFunctionRevIn + "_" + strFunctionRev, resourceFileDirectory, null);
                    }
                    catch (Exception exception)
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath") + exception.Message);
                    }

                    ArrayList _list = new ArrayList();
                    if (nso.PCMObjectType.Name.Contains("Modbus LAN"))
                    {
                        // A null table, as left by a wizard run with no mapping, is replaced with
                        // an empty one so that the reload below can run.
                        if (_htDDEF == null)
                        {
                            _htDDEF = new Hashtable();
                        }
                        // Only an empty table is reloaded from the IED. A table already filled by
                        // the MODBUS wizard in this session is used as it is.
                        if (_htDDEF.Count < 1)
                        {
                            DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject _nso = nso;
                            // Climbs from the logical node to its nearest IED ancestor, whose data
                            // object holds the mapping text written by the MODBUS wizard handler.
                            while (_nso.Dso.DataStructureObjectType != DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType.IED)
                            {
                                _nso = _nso.GetParent();
                            }
                            string DDEF;
                            DDEF = Convert.ToString(_nso.Dso.GetPropertyValue("_htDDEF"));

                            // The stored text begins with a comma, so piece 0 is empty and the
                            // loop starts at 1. Example: ",A:1,B:2" gives the pieces "", "A:1" and
                            // "B:2", and the entries A→1 and B→2.
                            string[] arrDDEF = DDEF.Split(new Char[] { ',' });

                            // Use For Loop to maintain Cases and delimiter in separately..
                            for (int j = 1; j < arrDDEF.Length; j++)
                            {
                                // Extract CaseX:Default Value From  arrDDEF
                                string[] arrCaseValue = arrDDEF[j].Split(new Char[] { ':' });
                                // Pieces that do not contain exactly one ':' are skipped. A key
                                // repeated in the text makes Hashtable.Add throw out of this
                                // method.
                                if (arrCaseValue.Length == 2)
                                {
                                    // add Case in Hashtable
                                    _htDDEF.Add(arrCaseValue[0], arrCaseValue[1]);
                                }
                            }
                        }
                        // Normalizes every key into _tempDDEF anew. This runs on every Modbus call.
                        TrimSPATEL();
                    }
                    while (xReader.Read())
                    {
                        //Create a Parameter and parameter Data
                        if (xReader.Prefix.Equals("commonSA")
                        && xReader.LocalName.Equals("Parameter")
                        && xReader.NodeType != XmlNodeType.EndElement)
                        {
                            xReaderLNParameters = string.Empty;
                            // The first attribute is read by position before ReadInnerXml moves
                            // the reader on.
                            string _strAttribute = xReader.GetAttribute(0);
                            xReaderLNParameters = xReader.ReadInnerXml();
                            // For Modbus LAN, a parameter is kept only when CheckSPATEL finds its
                            // identifier, and that identifier's text in the inner XML is then
                            // replaced by the _strSpatel set during that call. Parameters without
                            // a mapping are dropped.
                            if (CheckSPATEL(_strAttribute, nso) && nso.PCMObjectType.Name.Contains("Modbus LAN"))
                            {
                                xReaderLNParameters = xReaderLNParameters.Replace(_strAttribute, _strSpatel);
                                _list.Add(new PST.ParameterData(xReader.GetAttribute("cases"), xReaderLNParameters, rm, nso));
                            }
                            else if (!(nso.PCMObjectType.Name.Contains("Modbus LAN")))
                            {
                                // Other object types keep every parameter with its XML unchanged.
                                _list.Add(new PST.ParameterData(xReader.GetAttribute("cases"), xReaderLNParameters, rm, nso));
                            }
                        }
                    }
                    rm = null;
                    xReader.Close(); //Release
                    return (IParameterTypeData[])_list.ToArray(typeof(IParameterTypeData));
                }
                else
                {
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false && IsProtectionFn(nso.Caption))
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                    }
                    return null;
                }
            }
            // Nodes that are not logical nodes end here with an exception.
            throw new Exception("Given nso was not of type LN.");
        }

        /// <summary>
        /// GetMenusForLNs
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="resourceFileDirectory"></param>
        /// <returns></returns>
        public IParameterMenu GetMenusForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory)
        {
            // Builds the LN menu by the same steps as GetLanguageMappedMenusForLNs. The only
            // difference is the resource folder fallback, which here goes to EN and then EN\IEC
            // instead of the description directory and then EN.
            XmlTextReader xReader = null;
            XmlDocument xDoc = new XmlDocument();
            XmlDocument xDocTemp = new XmlDocument();
            xDoc.XmlResolver = null;
            xDocTemp.XmlResolver = null;
            ResourceManager rm = null;
            IParameterMenu objParameterMenu = null;
            string strFunctionID = string.Empty;
            resourceFileDirectory = string.Empty;
            string strFunctionRev = string.Empty;
            string strFunctionData = string.Empty;
            string strLNFNName = string.Empty;
            bool bIsProtectionLN = false;

            if (nso.Dso.DataStructureObjectType == DataStructureObjectType.LogicalNode)
            {
                try
                {
                    if (IsProtectionFn(nso.Caption, ref strLNFNName))
                    {
                        if ((nso.Dso.GetPropertyTable("General").GetPropertyValue("LNClass")).ToString() == "GGIO" && IsProtectionFnOnlyGGIO(nso.Caption) == false)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                    //Retrieve the properties from LN
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false)
                    {
                        // This tool depends on the FunctionID and the FunctionRevision in the property of LN.
                        if (nso.Dso.HasProperty("FunctionID", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionID = (string)nso.Dso.GetPropertyValue("FunctionID", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionID;
                        }

                        if (nso.Dso.HasProperty("FunctionRevision", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionData + "_" + strFunctionRev + ".resources";
                        }
                    }
                }
                catch
                {
                    new PCMToolException(_resourceManager.GetString("invalidProperties"));
                    bIsProtectionLN = false;
                }
                string xFilepath = string.Empty;

                if (bIsProtectionLN)
                {
                    xFilepath = Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_.xml");

                    resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter());

                    if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                    {
                        resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), "EN");
                        if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                        {
                            resourceFileDirectory = Path.Combine(Path.Combine(GetDescriptionFileDirectory(nso), "EN"), "IEC");
                        }
                    }
                }

                if ((bIsProtectionLN) && File.Exists(xFilepath) && File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                {
                    try
                    {
                        xDoc.Load(xFilepath);
                        xReader = new XmlTextReader(xFilepath);
                        xReader.XmlResolver = null;
                        rm = ResourceManager.CreateFileBasedResourceManager(strFunctionID + "_" + strFunctionRev, resourceFileDirectory, null);
                    }
                    catch
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                        return null;
                    }

                    PST.MenuBuilder objMenuBuilder = new PST.MenuBuilder();
                    string _strAttribute = string.Empty;
                    // As in the other LN menu builder, only mappings already present in _tempDDEF
                    // are applied here.
                    if (nso.PCMObjectType.Name.Contains("Modbus LAN"))
                    {
                        xReaderLNParameters = string.Empty;
                        xReaderLNParameters = xDoc.InnerXml;
                        while (xReader.Read())
                        {
                            if (xReader.Prefix.Equals("commonSA") && xReader.LocalName.Equals("Parameter") && xReader.NodeType != XmlNodeType.EndElement)
                            {
                                _strAttribute = xReader.GetAttribute(0);
                                if (CheckSPATEL(_strAttribute, nso) == true)
                                {
                                    xReaderLNParameters = xReaderLNParameters.Replace(_strAttribute, _strSpatel);
                                }
                            }
                        }
                        xDocTemp.LoadXml(xReaderLNParameters);
                        objParameterMenu = objMenuBuilder.GetMenu(xDocTemp, rm);
                    }
                    else
                    {
                        objParameterMenu = objMenuBuilder.GetMenu(xDoc, rm);
                    }
                    if (((PST.ParameterMenu)objParameterMenu).Caption != null && ((PST.ParameterMenu)objParameterMenu).Caption == "")
                    {
                        ((PST.ParameterMenu)objParameterMenu).Caption = nso.Caption;
                    }
                    rm = null; xReader.Close(); //Release
                    xDoc = null;
                    return objParameterMenu;
                }
                else
                {
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false && IsProtectionFn(nso.Caption))
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// GetParametersForLNs
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="resourceFileDirectory"></param>
        /// <returns></returns>
        public IParameterTypeData[] GetParametersForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory)
        {
            // Gives the same result as the language-mapped variant, including its exception for
            // nodes that are not logical nodes.
            return GetLanguageMappedParametersForLNs(nso, out resourceFileDirectory);
        }

        /// <summary>
        /// Copies _htDDEF into an emptied _tempDDEF, stripping up to three leading zeros from the
        /// pieces before and after the first 'S' of each key. Key 002S010 becomes 2S10, and 0000S1
        /// becomes 0S1. Keys without 'S' are skipped, and anything after a second 'S' is dropped.
        /// </summary>
        public void TrimSPATEL()
        {
            _tempDDEF.Clear();
            // _htDDEF is enumerated directly, so it must not be null when this is called.
            foreach (DictionaryEntry r in _htDDEF)
            {
                // trim from 0s
                int i = 0; bool go = true;
                if (r.Key.ToString().Contains("S"))
                {
                    string[] sanitizeSPATEL = r.Key.ToString().Split("S".ToCharArray());
                    try
                    {
                        for (i = 0; i < 3; i++)
                        {
                            if (go == true)
                            {
                                // Substring(0, 1) throws once a piece has become empty before
                                // three zeros are removed, and the catch then skips that key. Key
                                // 0S5 is skipped this way, while 000S5 ends the loop with an empty
                                // piece and becomes S5.
                                if (sanitizeSPATEL[1].Substring(0, 1) == "0")
                                {
                                    sanitizeSPATEL[1] = sanitizeSPATEL[1].Remove(0, 1);
                                    continue;
                                }
                                else
                                {
                                    go = false;
                                    break;
                                }
                            }
                        }

                        i = 0; go = true;

                        for (i = 0; i < 3; i++)
                        {
                            if (go == true)
                            {
                                if (sanitizeSPATEL[0].Substring(0, 1) == "0")
                                {
                                    sanitizeSPATEL[0] = sanitizeSPATEL[0].Remove(0, 1);
                                    continue;
                                }
                                else
                                {
                                    go = false;
                                    break;
                                }
                            }
                        }
                        // Add throws for two raw keys that normalize alike, such as 01S1 and 1S01.
                        // The catch keeps the first value.
                        _tempDDEF.Add(sanitizeSPATEL[0] + "S" + sanitizeSPATEL[1], r.Value.ToString());
                    }
                    catch
                    { } // do nothing
                }

            }
        }

        /// <summary>
        /// Normalizes the attribute with TrimAttribute and compares it exactly against each
        /// _tempDDEF key. On a match the value is stored in _strSpatel and true is returned; with
        /// no match _strSpatel keeps its earlier value.
        /// </summary>
        private bool CheckSPATEL(string _strAttribute, DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            _strAttribute = this.TrimAttribute(_strAttribute);
            // A linear search; the enumeration order does not matter because Hashtable keys are
            // unique.
            foreach (DictionaryEntry r in _tempDDEF)
            {
                if (r.Key.ToString() == _strAttribute)
                {
                    _strSpatel = r.Value.ToString();

                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Applies the same zero stripping as TrimSPATEL to one identifier, so attributes and
        /// mapping keys are compared in the same form: 010S002 becomes 10S2. If the text has no
        /// 'S', or a piece empties out early, the exception is swallowed and the input comes back
        /// unchanged.
        /// </summary>
        public string TrimAttribute(string _strAttribute)
        {
            int i = 0; bool go = true;
            string[] sanitizeSPATEL = _strAttribute.Split("S".ToCharArray());
            try
            {
                for (i = 0; i < 3; i++)
                {
                    if (go == true)
                    {
                        if (sanitizeSPATEL[1].Substring(0, 1) == "0")
                        {
                            sanitizeSPATEL[1] = sanitizeSPATEL[1].Remove(0, 1);
                            continue;
                        }
                        else
                        {
                            go = false;
                            break;
                        }
                    }
                }

                i = 0; go = true;

                for (i = 0; i < 3; i++)
                {
                    if (go == true)
                    {
                        if (sanitizeSPATEL[0].Substring(0, 1) == "0")
                        {
                            sanitizeSPATEL[0] = sanitizeSPATEL[0].Remove(0, 1);
                            continue;
                        }
                        else
                        {
                            go = false;
                            break;
                        }
                    }
                }
                _strAttribute = sanitizeSPATEL[0] + "S" + sanitizeSPATEL[1];
            }
            catch
            { } // do nothing

            return _strAttribute;
        }


        /// <summary>
        /// This procedure checks whether the given name has the function type.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsProtectionFn(string lnName)
        {
            // Decides from the end of the caption whether the node names a known function number.
            // Only two positions are tested: the suffix is 3 characters long when the
            // third-from-last character is a digit, else 2 when the second-from-last is, else 1.
            // The list has no one-digit entries, so a one-character suffix never matches.
            string[] _strArrayFunType = { "50", "51", "52", "53", "54", "55", "56", "57", "58",
                                                "59", "60", "61", "62", "63", "64", "65", "66", "67", 
                                                "68", "69", "70", "71", "72", "73",
                                                "74", "75", "76", "77", "78", "79", "80", "81", "82",
                                                "83", "84", "85", "86", "87", "88", "89", "93", "95", "98",
                                                "150", "151", "152", "153", "154", "155", "160", "161", "162", "163", "164", "165",
                                                "180", "190", "191", "192", "193", "194", "195", "196", "197", "198", "199","200",
                                                "201","202","203","204","205","206","207","210","211","212","213","214","215","216","217",
                                                "220", "221", "222", "223", "224", "225", "226", "227", "230", "231", "232", 
                                                "233", "234", "235", "236", "237","250", "99", "270", "271", "272", "273", "274","275","276",
                                                "277","278", "280", "281", "282", "283", "284", "285", "286", "287", "288","260","91",
                                                "290","291","292","293"};

            foreach (string str in _strArrayFunType)
            {
                int trimlength = 0;
                // To check whether modbus FN is added in LD, insert index should be 3
                if (Char.IsNumber(lnName, lnName.Length - 3))
                {
                    trimlength = 3;
                }
                else if(Char.IsNumber(lnName, lnName.Length - 2))
                {
                    trimlength = 2;
                }
                else
                {
                     trimlength = 1;
                }
                // Example: in PTOC51, 'C' is third from last and '5' second from last, so the
                // suffix is 51, which is listed; FN150 gives 150. A1051 gives 051, which does not
                // match. A caption shorter than three characters makes Char.IsNumber throw.
                if (lnName.Substring(lnName.Length - trimlength) == str)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// IsProtectionFnOnlyGGIO
        /// </summary>
        /// <param name="lnName"></param>
        /// <returns></returns>
        private bool IsProtectionFnOnlyGGIO(string lnName)
        {
            // Same suffix rule with a smaller list; callers let a GGIO-class node through only
            // when its number is in this list.
            string[] _strArrayFunType = { "93", "150", "151", "152", "153", "154", "155", 
                                                "160", "161", "162", "163", "164", "165","99"};

            foreach (string str in _strArrayFunType)
            {
                int trimlength = 0;
                // To check whether modbus FN is added in LD, insert index should be 3
                if (Char.IsNumber(lnName, lnName.Length - 3))
                {
                    trimlength = 3;
                }
                else if (Char.IsNumber(lnName, lnName.Length - 2))
                {
                    trimlength = 2;
                }
                else
                {
                    trimlength = 1;
                }
                if (lnName.Substring(lnName.Length - trimlength) == str)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// This procedure checks whether the given name has the function type and returns the instance name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsProtectionFn(string lnName, ref string instanceName)
        {
            // Same list and suffix rule as the single-argument overload, and it also writes the
            // matched number into instanceName; with no match, instanceName is left as passed. The
            // two lists must be kept identical for the overloads to agree.
            string[] _strArrayFunType = { "50", "51", "52", "53", "54", "55", "56", "57", "58",
                                                "59", "60", "61", "62", "63", "64", "65", "66", "67", 
                                                "68", "69", "70", "71", "72", "73",
                                                "74", "75", "76", "77", "78", "79", "80", "81", "82",
                                                "83", "84", "85", "86", "87", "88", "89", "93", "95", "98",
                                                "150", "151", "152", "153", "154", "155", "160", "161", "162", "163", "164", "165",
                                                "180", "190", "191", "192", "193", "194", "195", "196", "197", "198", "199","200",
                                                "201","202","203","204","205","206","207","210","211","212","213","214","215","216","217",
                                                "220", "221", "222", "223", "224", "225", "226", "227", "230", "231", "232", 
                                                "233", "234", "235", "236", "237", "250", "99", "270", "271", "272", "273", "274","275","276",
                                                "277","278", "280", "281", "282", "283", "284", "285", "286", "287", "288","260","91",
                                                "290","291","292","293"};

            foreach (string str in _strArrayFunType)
            {
                int trimlength = 0;
                // To check whether modbus FN is added in LD, insert index should be 3
                if (Char.IsNumber(lnName, lnName.Length - 3))
                {
                    trimlength = 3;
                }
                else if (Char.IsNumber(lnName, lnName.Length - 2))
                {
                    trimlength = 2;
                }
                else
                {
                    trimlength = 1;
                }
                if (lnName.Substring(lnName.Length - trimlength) == str)
                {
                    instanceName = str;
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// This procedure checks whether the given LD has the user /datatype type.
        /// Parameters are in XML change this while adding parameters in XML for LD0 
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="xReader"></param>
        /// <returns></returns>
        private DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer.IParameterTypeData[] GetLNPFTParameters(IPCMNavigatorStructureObject nso, out string resourceFileDirectory, DataStructureObjectType LNorFNType)
        {
            // Reads a logical node's parameter list like GetLanguageMappedParametersForLNs, but
            // without the protection-function caption check or Modbus substitution. Each
            // ParameterData gets null where the other builders pass the file-based resource
            // manager.
            XmlTextReader xReader = null;

            resourceFileDirectory = string.Empty;
            string strFunctionRev = string.Empty;
            string strFunctionID = string.Empty;
            bool bIsProtectionLN = false;
            string xFilepath = "";
            string strFunctionData = "";

            if (nso.Dso.DataStructureObjectType == DataStructureObjectType.LogicalNode)
            {
                try
                {
                    // If the length of custom field with LD0 is more than 7 then it is UserDefinedLD0
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false)
                    {
                        // This tool depends on the FunctionID and the FunctionRevision in the property of LN.
                        if (nso.Dso.HasProperty("FunctionID", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionID = (string)nso.Dso.GetPropertyValue("FunctionID", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionID;
                        }

                        if (nso.Dso.HasProperty("FunctionRevision", "DRAVEVIOParameterDataPropertyTable"))
                        {
                            strFunctionRev = (string)nso.Dso.GetPropertyValue("FunctionRevision", "DRAVEVIOParameterDataPropertyTable");
                            bIsProtectionLN = true;
                            strFunctionData = strFunctionData + "_" + strFunctionRev + ".resources";
                        }
                    }
                }
                catch
                {
                    new PCMToolException(_resourceManager.GetString("invalidProperties"));
                    bIsProtectionLN = false;
                }


                if (bIsProtectionLN)
                {
                    xFilepath = Path.Combine(GetDescriptionFileDirectory(nso), strFunctionID + "_.xml");
                    resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), GetRelativeResourcePathOfParameter());

                    if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                    {
                        resourceFileDirectory = Path.Combine(GetDescriptionFileDirectory(nso), "EN");
                        if (!File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                        {
                            resourceFileDirectory = Path.Combine(Path.Combine(GetDescriptionFileDirectory(nso), "EN"), "IEC");
                        }
                    }
                }

                if ((bIsProtectionLN) && File.Exists(xFilepath) && File.Exists(Path.Combine(resourceFileDirectory, strFunctionData)))
                {
                    try
                    {
                        xReader = new XmlTextReader(xFilepath);
                        xReader.XmlResolver = null;
                        ResourceManager rm = ResourceManager.CreateFileBasedResourceManager(strFunctionID + "_" + strFunctionRev, resourceFileDirectory, null);
                    }
                    catch (Exception exception)
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath") + exception.Message);
                    }

                    ArrayList _list = new ArrayList();

                    while (xReader.Read())
                    {
                        //Create a Parameter and parameter Data
                        if (xReader.Prefix.Equals("commonSA")
                        && xReader.LocalName.Equals("Parameter")
                        && xReader.NodeType != XmlNodeType.EndElement)
                        {
                            _list.Add(new PST.ParameterData(xReader.GetAttribute("cases"), xReader.ReadInnerXml(), null, nso));
                        }
                    }

                    xReader.Close(); //Release
                    return (IParameterTypeData[])_list.ToArray(typeof(IParameterTypeData));
                }
                else
                {
                    if (nso.GetParent().Caption.ToUpper().Contains("LD0") == false)
                    {
                        new PCMToolException(_resourceManager.GetString("invalidPath"));
                    }
                    return null;
                }
            }
            throw new Exception("Given nso was not of type LN.");
        }
        #endregion

        #region Import Common Method
        /// <summary>
        /// ImportFile
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="iedName"></param>
        /// <param name="sclFileName"></param>
        /// <returns></returns>
        private bool ImportFile(IPCMNavigatorStructureObject nso, string iedName, string sclFileName)
        {
            // Defaults to true, as the success case does not set it.
            bool success = true;
            // Imports an SCL file into the node's tree and returns whether it succeeded. Station
            // nodes use the kernel's SCLImport tool. Communication nodes first try a handler
            // reached by reflection with explicit update options, then fall back to the
            // IPCMSCLHandler interface. Errors are shown in message boxes rather than thrown, and
            // any other structure type imports nothing yet counts as success.
            bool isImported = false;
            Guid NSOFullPath;
            IPCMKernel kernel = null;
            string strIpAddress = "";
            Helper objHelper = new Helper();
            
            // An empty IED name stops the import before any tool is looked up.
            if (iedName == "")
            {
                MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" +
                    _resourceManager.GetString("iedNameEmpty"), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Writes the current IEDType back unchanged and saves the IP address so it can be
                // restored on the fetched-again node after import. A failure here is shown, and
                // the import still goes ahead.
                if (nso.Dso.HasProperty("IEDType"))
                {
                    nso.Dso.SetPropertyValue("IEDType", nso.Dso.GetPropertyValue("IEDType"));
                }
                if (nso.Dso.HasProperty("IP"))
                {
                    strIpAddress = nso.Dso.GetPropertyValue("IP").ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Helper.GetInnerErrors(ex),
                _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The Guid, kernel and structure type are captured before importing because the node
            // is looked up again afterwards by this Guid.
            NSOFullPath = nso.GuidValue;
            // Set local members for future refernce
            kernel = nso.Kernel;
            DataStructureType nsoType = nso.StructureType;

            if (nso.StructureType == DataStructureType.Station)
            {
                // Looks up the tool by name. A tool that does not implement ISCLImport makes this
                // cast throw, and nothing here catches it.
                ISCLImport sclImport = (ISCLImport)nso.Kernel.GetToolDescriptorInstance("SCLImport");

                if (sclImport == null)
                {
                    MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" +
                        _resourceManager.GetString("sclImportToolNotFound"), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                try
                {
                    //import with 01SCLTool 
                    sclImport.Import(sclFileName, iedName, nso);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" +
                        Helper.GetInnerErrors(ex), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    success = false;
                }
            }
            else if (nso.StructureType == DataStructureType.Communication)
            {
                try
                {
                    // Attempt uptake with new SCL Tool
                    object UpdateImport;
                    object DontImportUnknown;
                    object UseSCLNames;
                    object nvSCLImportOptions;
                    object nvSCLHandler;
                    
                    UpdateImport = null;
                    DontImportUnknown = null;
                    UseSCLNames = null;
                    nvSCLImportOptions = null;
                    nvSCLHandler = null;

                    // Everything from here to the handler lookup runs inside the outer try. A
                    // missing assembly or type gives a null that then throws, and the outer catch
                    // switches to the interface-based import below.
                    Assembly compatibleAssembly = Assembly.LoadWithPartialName("DRAVEVIO.PCM.SCLHandlerCommon");
                    Type HandlerImportType = compatibleAssembly.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumImportType");
                    Type ObjectTypeHandlingType = compatibleAssembly.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumObjectTypeHandling");
                    Type TechKeyDesignationType = compatibleAssembly.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumTechKeyDesignation");
                    
                    if (HandlerImportType.IsEnum == true)
                    {
                        // Enum members are static fields, so FieldInfo.GetValue ignores its
                        // argument and returns the enum value. If a type is not an enum, its
                        // option stays null.
                        UpdateImport = HandlerImportType.GetField("Update").GetValue("Update");
                    }
                    
                    if (ObjectTypeHandlingType.IsEnum == true)
                    {
                        DontImportUnknown = ObjectTypeHandlingType.GetField("DontImportUnknown").GetValue("DontImportUnknown");
                    }

                    if (TechKeyDesignationType.IsEnum == true)
                    {
                        UseSCLNames = TechKeyDesignationType.GetField("UseSCLNames").GetValue("UseSCLNames");
                    }

                    // CreateInstance picks the SCLImportOptions constructor from these arguments,
                    // so their count and order must match that constructor's parameters.
                    object[] SCLImportOptionsConstructor = new object[]{UpdateImport,UseSCLNames,
                        DontImportUnknown,null,false,true};

                    nvSCLImportOptions = compatibleAssembly.CreateInstance(
                        "DRAVEVIO.PCM.SCLHandlerCommon.SCLImportOptions",
                        true,
                        BindingFlags.Default,
                        null, 
                        SCLImportOptionsConstructor, 
                        null,
                        null);

                    nvSCLHandler = nso.Kernel.GetToolDescriptorInstance("SCLHandler");
                    
                    // A null handler returns false at once, without trying the interface route.
                    if (nvSCLHandler == null)
                    {
                        MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" + 
                            _resourceManager.GetString("sclHandlerNotFound"), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    try
                    {
                        // Sets the process-wide current directory to the application base folder
                        // before importing and leaves it there afterwards.
                        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                        // If the import call itself throws, the error is shown and false is
                        // returned. Only failures before this call fall back to the interface
                        // route.
                        nvSCLHandler.GetType().InvokeMember("ImportSCL", BindingFlags.Default | BindingFlags.InvokeMethod, null, nvSCLHandler, new object[] { nso, sclFileName, nvSCLImportOptions });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" +
                            Helper.GetInnerErrors(ex), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        success = false;
                        return false;
                    }
                    
                    isImported = true;
                }
                catch
                {
                    // Failed to find new version of SCL Tool or try to import with it
                    isImported = false;
                }

                if (!isImported)
                {
                    // Fallback route: the same named tool, fetched as IPCMSCLHandler. The cast is
                    // outside any try, so a tool of another type makes it throw.
                    IPCMSCLHandler sclHandler = (IPCMSCLHandler)nso.Kernel.GetToolDescriptorInstance("SCLHandler");
                    
                    if (sclHandler == null)
                    {
                        MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" + 
                            _resourceManager.GetString("sclHandlerNotFound"), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    try
                    {
                        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                        sclHandler.ImportSCL(nso, sclFileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(_resourceManager.GetString("operationWasCanceled") + "\n\n" +
                            Helper.GetInnerErrors(ex), _resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        success = false;
                    }
                }
            }

            // After a successful import, the node is fetched again from its navigator structure by
            // Guid. A missing node or data object creates an incompleteNso error and returns
            // false.
            if (success == true)
            {
                IPCMNavigatorStructureObject nso_obj_Updated;
                nso_obj_Updated = kernel.Navigator.GetStructure(nsoType).GetObject(NSOFullPath);
                if (nso_obj_Updated == null || nso_obj_Updated.Dso == null)
                {
                    new PCMToolException(_resourceManager.GetString("incompleteNso"), Category.Error);
                    return false;
                }
                // The saved IP is written back only when the fresh node has an IP property, and
                // any error while doing so is ignored.
                if (nso_obj_Updated != null)
                {
                    try
                    {
                        if (!String.IsNullOrEmpty(strIpAddress))
                        {
                            if (nso_obj_Updated.Dso.HasProperty("IP"))
                            {
                                nso_obj_Updated.Dso.SetPropertyValue("IP", strIpAddress);
                            }    
                        }
                    }
                    catch
                    {
                    }
                }
                if ((nso_obj_Updated.Dso != null) && (nso_obj_Updated.Dso.HasProperty("SCLIedType")))
                {
                    string sclIEC = (string)nso_obj_Updated.Dso.GetPropertyValue("SCLIedType");
                }
            }
            return success;
        }
        #endregion

        #region IPCMSCLHandler Members

        /// <summary>
        /// ExportSCL
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="fileName"></param>
        /// <param name="includePrivateSectionsInExport"></param>
        public void ExportSCL(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso, string fileName, bool includePrivateSectionsInExport)
        {
            // Every ExportSCL overload throws, and the ImportSCL overloads below do nothing;
            // imports go through ImportFile instead.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ExportSCL
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="fileName"></param>
        public void ExportSCL(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso, string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ExportSCL
        /// </summary>
        /// <param name="nso"></param>
        public void ExportSCL(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ImportSCL
        /// </summary>
        /// <param name="nso"></param>
        /// <param name="fileName"></param>
        public void ImportSCL(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso, string fileName)
        {
        }

        /// <summary>
        /// ImportSCL
        /// </summary>
        /// <param name="nso"></param>
        public void ImportSCL(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
        }

        #endregion
        #region GetDirectory
        ///<summary>
        /// getInstance icon file directory of ObjectType.
        /// </summary>
        /// <returns></returns>
        private string GetIconFileDirectory()
        {
            // Joins this assembly's folder with the relative path stored in the
            // iconFileReleativePath resource. On any failure the result is an empty string, and
            // the Icon getter then fails in Image.FromFile.
            string strConfusedFile = _resourceManager.GetString("iconFileReleativePath");
            string strIconFileDirectory = string.Empty;
            string strParameterObjectPath = string.Empty;
            try
            {
                strParameterObjectPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                strIconFileDirectory = Path.Combine(strParameterObjectPath, strConfusedFile);
            }
            catch
            {
                return strIconFileDirectory;
            }
            return strIconFileDirectory;
        }

        ///<summary>
        /// getInstance description directory.
        /// </summary>
        /// <returns></returns>
        private string GetDescriptionFileDirectory(IPCMNavigatorStructureObject nso)
        {
            // The description folder is the parameterDesReleativePath resource under the folder of
            // the assembly that implements the parent IED's object type, so child nodes find files
            // installed with that IED type. Any failure, such as a node with no IED ancestor,
            // creates a PCMToolException and returns an empty string, which makes callers'
            // Path.Combine results relative to the current directory.
            string strParameterObjectPath = "";
            string strFN_DirectoryPath = "";
            string strRelativeResourcePathOfParameter1 = _resourceManager.GetString("parameterDesReleativePath");
            try
            {
                // getInstance the parameter object path. Parameter folder must be at the same place as the object type assembly of the parent IED.
                string strObjectTypeLocation = nso.Kernel.GetObjectTypeDescriptorInstance(GetParentIEDNso(nso).PCMObjectType.Name).GetType().Assembly.Location;
                strFN_DirectoryPath = Path.GetDirectoryName(strObjectTypeLocation);

                // Parameter directory path.
                strParameterObjectPath = Path.Combine(strFN_DirectoryPath, strRelativeResourcePathOfParameter1);

            }
            catch
            {
                new PCMToolException("Failed to read parameters path");
            }
            return strParameterObjectPath;
        }
        ///<summary>
        /// getInstance description directory.
        /// </summary>
        /// <returns></returns>
        private string GetDescriptionFileDirectory()
        {
            // Same relative folder, but under this assembly's own folder; GetParameterDescriptions
            // and GetLanguage use it where no node is at hand.
            string strParameterObjectPath = "";
            string strFN_DirectoryPath = "";
            string strRelativeResourcePathOfParameter1 = _resourceManager.GetString("parameterDesReleativePath");
            try
            {
                // This is where my tool is located.
                strFN_DirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                strParameterObjectPath = Path.Combine(strFN_DirectoryPath, strRelativeResourcePathOfParameter1);
            }
            catch
            {
                new PCMToolException("Failed to read parameters path");
            }
            return strParameterObjectPath;
        }
        #endregion        
        #region GetParentIEDNso

        /// <summary>
        /// This function returns parent IED nso of given nso. 
        /// It returns null if IED is not found in tree directory. 
        /// </summary>
        /// <param name="selectedNso"></param>
        /// <returns></returns>
        public IPCMNavigatorStructureObject GetParentIEDNso(IPCMNavigatorStructureObject selectedNso)
        {
            // Returns the node itself when it is an IED, otherwise its nearest IED ancestor. The
            // climb stops with null at the root or at an IEDGroup, and any exception, such as a
            // node without a data object, also gives null.
            IPCMNavigatorStructureObject parentNso = selectedNso;
            try
            {
                while (parentNso.Dso.DataStructureObjectType != DataStructureObjectType.IED)
                {
                    parentNso = parentNso.GetParent();
                    if (parentNso == null || parentNso.Dso.DataStructureObjectType == DataStructureObjectType.IEDGroup)
                    {
                        parentNso = null;
                        break;
                    }
                }
            }
            catch
            {
                parentNso = null;
            }
            return parentNso;
        }
        #endregion
        #region LanguageSupport


        /// <summary>
        /// Methods takes no parameters were retrieves the current thread culture 
        /// and matches the supported localized strings
        /// </summary>
        /// <returns>string lnaguage culture</returns>
        private string GetLanguage()
        {
            // Maps the current culture's two-letter language to a folder name, accepted only when
            // <description dir>\Language Support\<language> exists; otherwise, or for an unlisted
            // language, the result is "en". Example: a de-CH culture gives "de" when that de
            // folder exists, else "en".
            _culture = CultureInfo.CurrentCulture;
            String _language = "en";
            try
            {
                _language = _culture.TwoLetterISOLanguageName;
                switch (_language.ToLower())
                {
                    // English
                    case "en":
                        // The folder check uses this assembly's description directory, not a
                        // node's, even though callers combine the result with a node's directory.
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\en")))
                            _language = "en";
                        else
                            _language = "en";
                        break;
                    // German
                    case "de":
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\de")))
                            _language = "de";
                        else
                            _language = "en";
                        break;
                    // Italian
                    case "it":
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\it")))
                            _language = "it";
                        else
                            _language = "en";
                        break;
                    // Czech
                    case "cz":
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\cz")))
                            _language = "cz";
                        else
                            _language = "en";
                        break;
                    // Chinese
                    case "zh":
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\zh")))
                            _language = "zh";
                        else
                            _language = "en";
                        break;
                    // Russian
                    case "ru":
                        if (Directory.Exists(Path.Combine(GetDescriptionFileDirectory(), @"Language Support\ru")))
                            _language = "ru";
                        else
                            _language = "en";
                        break;
                    default:
                    _language = "en";
                        break;
                }
            }
            catch
            {
            }
            // Only the texts fall back to English; the calling thread's culture stays as it is.
            if (_language == "" || _language=="en")
            {
                _language = "en";
            }
            return _language;
        }
        #endregion
    }
}
