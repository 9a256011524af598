/*
 * Holds the editable properties of a DOI tree node: a base class with the common data class,
 * telegram lists and a change callback, plus two subclasses holding address parameters. Each
 * subclass constructor copies the common fields from an existing DOIProperties. Every subclass
 * setter stores its value and then, if a handler is attached, calls ShortAddressChanged with the
 * freshly rebuilt ShortAddress. ShortAddress and ShortAddressMODBUS build comma-separated strings
 * whose field order is fixed by the getter, starting with CommonDataClass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class DOIProperties : CommonProperties
    {
       /// <summary>
       /// Starts as an empty string, not null. It is the first comma-separated field of every short
       /// address built in this file.
       /// </summary>
       private string _commonDataClass =string.Empty; //Mandatory Attribute

       //Private memeber variable which will be set, when the address specification parameters are set as SPA parameters.
       private bool _isMODBUSMapped = false;

       /// <summary>
       /// Each instance gets its own new list. SetBaseDOIProperties does not copy it, so a subclass
       /// instance built from another object starts with an empty list.
       /// </summary>
       public ArrayList alSPATEL = new ArrayList();
       /// <summary>
       /// LPLDOIProperties.ShortAddressMODBUS reads element 0 of this list, so it must hold at
       /// least one entry before that getter runs; otherwise indexing the ArrayList throws
       /// ArgumentOutOfRangeException.
       /// </summary>
       public ArrayList alMODBUSTEL = new ArrayList();

       /// <summary>
        /// Constructor to initialize the variables
        /// </summary>
        public DOIProperties()
        {
            // Derived constructors run this first and then call SetBaseDOIProperties, which
            // overwrites "DOI" with the source object's Description.
            Description= "DOI";
        }

        #region Set DOI Properties
        /// <summary>
        /// Copies only Caption, CommonDataClass, Description and ChildDescription from the source.
        /// The telegram lists, IsMODBUSMapped and ShortAddressChanged are not copied, so the new
        /// object has empty lists, a false flag and no handler until the caller sets them.
        /// </summary>
        protected void SetBaseDOIProperties(DOIProperties doiProperties)
        {
            Caption = doiProperties.Caption;
            CommonDataClass = doiProperties.CommonDataClass;
            Description = doiProperties.Description;
            ChildDescription = doiProperties.ChildDescription;
        }
        #endregion Set DOI Properties

        #region Public Properties

        /// <summary>
        /// This property is to set the Common Data Class
        /// </summary>
        [Category("Basic"),
        Browsable(true),
        Description(""),
        ReadOnly(true)]
        public string CommonDataClass
        {
            get { return _commonDataClass; }
            // Unlike the address setters in the subclasses, this setter does not invoke
            // ShortAddressChanged. A change here reaches a listener only inside the string sent by
            // the next address-field change.
            set { _commonDataClass = value; }
        }

         /// <summary>
         /// This property to set ShortAddress
         /// </summary>
        [Browsable(false)]
        public virtual string ShortAddress
        {
            get
            {
                // The base class has no address fields, so it returns an empty string; subclasses
                // override this to build their own comma-separated address.
                return "";
            }
        }
        /// <summary>
        /// This property to set ShortAddress
        /// </summary>
        [Browsable(false)]
        public virtual string ShortAddressMODBUS
        {
            get
            {
                // Only LPLDOIProperties overrides this, so RSSDOIProperties and the base class
                // return an empty string here.
                return "";
            }            
        }

        /// <summary>
        /// This property to set isMODBUSMapped
        /// </summary>
        [Browsable(false)]
        public Boolean IsMODBUSMapped
        {
            // Hidden from the property grid by Browsable(false); it is a plain flag, and no setter
            // here raises ShortAddressChanged for it.
            get { return _isMODBUSMapped; }
            set { _isMODBUSMapped = value; }
        }


        //Added for Address Value UI
        public delegate void ShortAddressChangedDelegate(string sAddress);

        /// <summary>
        /// This is a public delegate field, not an event. It is null until something is attached,
        /// which is why every setter checks it first. Assigning with = replaces any handler already
        /// attached, while += combines them.
        /// </summary>
        public ShortAddressChangedDelegate ShortAddressChanged;

        #endregion Public Properties
    }
}

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    #region Sub Logical Nodes

    #region RSS Interlock Module

    /// <summary>
    /// SPA address parameters in four groups. General and Phase A each hold channel, data category,
    /// data number, a reversed flag and off/on event codes; Phase B and Phase C hold only channel,
    /// category and number.
    /// </summary>
    public class RSSDOIProperties : DOIProperties
    {
        #region Constructor
        public RSSDOIProperties(DOIProperties doiProperties)
        {
            // Copies the common fields from the given object; the address fields below keep their
            // defaults until set.
            SetBaseDOIProperties(doiProperties);
        }
        #endregion Constructor

        #region RSS properties

        /// <summary>
        /// Until set, the int fields are 0, the bool fields false and the DOTypeDataCategory fields
        /// the enum's zero value. Those defaults appear as-is in ShortAddress.
        /// </summary>
        private int _generalChannelNumber;
        private DOTypeDataCategory _generalDataCategory;
        private int _generalDataNumber;
        private bool _generalUseReversed;
        private int _generalSPAOffEvent;
        private int _generalSPAOnEvent;
        private int _phsAChannelNumber;
        private DOTypeDataCategory _phaADataCategory;
        private int _phsADataNumber;
        private bool _phsAUseReversed;
        private int _phsASPAOffEvent;
        private int _phsASPAOnEvent;
        private int _phsBChannelNumber;
        private DOTypeDataCategory _phsBDataCategory;
        private int _phsBDataNumber;
        private int _phsCChannelNumber;
        private DOTypeDataCategory _phsCDatacategory;
        private int _phsCDatanumber;

        [Category("General Addresses"),
        Browsable(true)]
        public int GeneralSPAChannelNumber
        {
            get { return _generalChannelNumber; }
            set 
            { 
                // The value is stored before the handler runs, so the ShortAddress passed to it
                // already contains the new value. The handler is called even when the new value
                // equals the old one, and it receives the whole address, not just this field.
                _generalChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("General Addresses"),
       Browsable(true)]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get { return _generalDataCategory; }
            set 
            { 
                _generalDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("General Addresses"),
        Browsable(true)]
        public int GeneralSPADataNumber
        {
            get { return _generalDataNumber; }
            set 
            { 
                _generalDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("General Addresses"),
       Browsable(true)]
        public bool GeneralUseReversed
        {
            get { return _generalUseReversed; }
            set 
            { 
                _generalUseReversed = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("General Addresses"),
        Browsable(true)]
        public int GeneralSPAOffEventCode
        {
            get { return _generalSPAOffEvent; }
            set 
            { 
                _generalSPAOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("General Addresses"),
        Browsable(true)]
        public int GeneralSPAOnEventCode
        {
            get { return _generalSPAOnEvent; }
            set 
            { 
                _generalSPAOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// The Phase A setters follow the same store-then-notify pattern as the General group; the
        /// Category attribute groups them under their own heading in the property grid.
        /// </summary>
        [Category("Phase A Addresses"),
        Browsable(true)]
        public int PhaseASPAChannelNumber
        {
            get { return _phsAChannelNumber; }
            set 
            { 
                _phsAChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase A Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get { return _phaADataCategory; }
            set 
            { 
                _phaADataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase A Addresses"),
       Browsable(true)]
        public int PhaseASPADataNumber
        {
            get { return _phsADataNumber; }
            set 
            { 
                _phsADataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase A Addresses"),
       Browsable(true)]
        public bool PhsAUseReversed
        {
            get { return _phsAUseReversed; }
            set 
            { 
                _phsAUseReversed = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase A Addresses"),
        Browsable(true)]
        public int PhaseASPAOffEventCode
        {
            get { return _phsASPAOffEvent; }
            set 
            { 
                _phsASPAOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase A Addresses"),
        Browsable(true)]
        public int PhaseASPAOnEventCode
        {
            get { return _phsASPAOnEvent; }
            set 
            { 
                _phsASPAOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// Phase B has no reversed flag and no event codes, so only three of its values appear in
        /// ShortAddress.
        /// </summary>
        [Category("Phase B Addresses"),
        Browsable(true)]
        public int PhaseBSPAChannelNumber
        {
            get { return _phsBChannelNumber; }
            set 
            { 
                _phsBChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase B Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get { return _phsBDataCategory; }
            set 
            { 
                _phsBDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase B Addresses"),
        Browsable(true)]
        public int PhaseBSPADataNumber
        {
            get { return _phsBDataNumber; }
            set 
            { 
                _phsBDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// Phase C mirrors Phase B: channel, category and number only.
        /// </summary>
        [Category("Phase C Addresses"),
        Browsable(true)]
        public int PhaseCSPAChannelNumber
        {
            get { return _phsCChannelNumber; }
            set 
            { 
                _phsCChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase C Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get { return _phsCDatacategory; }
            set 
            { 
                _phsCDatacategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        [Category("Phase C Addresses"),
        Browsable(true)]
        public int PhaseCSPADataNumber
        {
            get { return _phsCDatanumber; }
            set 
            { 
                _phsCDatanumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        #endregion
        /// <summary>
        /// This property gets the short address of all the address specification parameters for SPA Address
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Builds 19 fields in this order: CommonDataClass, six General values, six Phase A
                // values, then three each for Phase B and Phase C. Ints are written with ToString,
                // bools as "True" or "False", and the enum fields through ConvertEnumTypes. For
                // example, a GeneralSPAChannelNumber of 5 becomes the second field "5". Code that
                // reads this string by position depends on this exact order.
                string m_SAddress =
                           CommonDataClass
                           + "," + GeneralSPAChannelNumber.ToString()
                           + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(GeneralSPADataCategory)
                           + "," + GeneralSPADataNumber.ToString()
                           + "," + GeneralUseReversed.ToString()
                           + "," + GeneralSPAOffEventCode.ToString()
                           + "," + GeneralSPAOnEventCode.ToString()
                           + "," + PhaseASPAChannelNumber.ToString()
                           + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseASPADataCategory)
                           + "," + PhaseASPADataNumber.ToString()
                           + "," + PhsAUseReversed.ToString()
                           + "," + PhaseASPAOffEventCode.ToString()
                           + "," + PhaseASPAOnEventCode.ToString()
                           + "," + PhaseBSPAChannelNumber.ToString()
                           + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBSPADataCategory)
                           + "," + PhaseBSPADataNumber.ToString()
                           + "," + PhaseCSPAChannelNumber.ToString()
                           + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCSPADataCategory)
                           + "," + PhaseCSPADataNumber.ToString();
                return m_SAddress;
            }
        }
    }
    #endregion

    #region LPLD LN - LPHD subtype
    /// <summary>
    /// Holds three text values (vendor, software revision and description), each paired with a flag
    /// marking it as a SPA parameter. Every setter notifies ShortAddressChanged the same way as in
    /// RSSDOIProperties.
    /// </summary>
    public class LPLDOIProperties : DOIProperties
    {
        #region Constructor
        public LPLDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }
        #endregion

        #region Public Properties
        private const string _subType = "PLATE_FIXED";
        
        /// <summary>
        /// Each flag is false until set and is written as "True" or "False" just before its text
        /// value in both address strings.
        /// </summary>
        private bool _vendorParameter;
        private bool _softwareRevisionParameter;
        private bool _descriptionParameter;

        /// <summary>
        /// These start empty. Both address getters call ToString on the string properties, so
        /// setting any of them to null makes those getters throw NullReferenceException.
        /// </summary>
        private string _vendor = string.Empty;
        private string _softwareRevision = string.Empty;
        private string _description = string.Empty;

        /// <summary>
        /// This property is to set the Vendor form LPLD LN - LPHD 
        /// </summary>
        [Browsable(true),
        Category("Vendor")]
        public string Vendor
        {
            get { return _vendor; }
            set 
            { 
                // Stores the value first, then sends the rebuilt SPA short address to any attached
                // handler.
                _vendor = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This property is to set the Vendor as a SPA Parameter
        /// </summary>
        [Category("Vendor"),
        Browsable(true)]
        public bool VendorAsaSPAParameter
        {
            get { return _vendorParameter; }
            set 
            { 
                _vendorParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This property is to set the Software Revision form LPLD LN - LPHD 
        /// </summary>
        [Category("Software Revision"),
        Browsable(true)]
        public string SoftwareRevision
        {
            get { return _softwareRevision; }
            set 
            { 
                _softwareRevision = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This property is to set the Software Revision as a SPA parameter
        /// </summary>
        [Category("Software Revision"),
        Browsable(true)]
        public bool SoftwareRevisionAsaSPAParameter
        {
            get { return _softwareRevisionParameter; }
            set 
            { 
                _softwareRevisionParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This property is to set the description form LPLD LN - LPHD 
        /// </summary>
        [Category("Description"),
        Browsable(true)]
        public string UserDescription
        {
            get { return _description; }
            set 
            { 
                _description = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This property is to set the description as a SPA parameter
        /// </summary>
        [Category("Description"),
        Browsable(true)]
        public bool DescriptionAsaSPAParameter
        {
            get { return _descriptionParameter; }
            set 
            { 
                _descriptionParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This property gets the short address of all the address specification parameters for SPA Address
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Each flag comes just before its value. With CommonDataClass "LPL",
                // VendorAsaSPAParameter true, Vendor "V1" and everything else at its default, the
                // result is "LPL,True,V1,False,,False,".
                string m_SAddress =
                        CommonDataClass
                           + "," + VendorAsaSPAParameter.ToString()
                           + "," + Vendor.ToString()
                           + "," + SoftwareRevisionAsaSPAParameter.ToString()
                           + "," + SoftwareRevision.ToString()
                           + "," + DescriptionAsaSPAParameter.ToString()
                           + "," + UserDescription.ToString();

                return m_SAddress;
            }
        }

        /// <summary>
        /// This property gets the short address of all the address specification parameters for MODBUS Address
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Same layout as ShortAddress, but with the literal "PLATE_FIXED" and the first
                // alMODBUSTEL entry inserted after CommonDataClass. Concatenating that object with
                // "" writes its ToString text, or nothing if the entry is null. With "LPL", entry
                // 3 and all other values at their defaults, the result is
                // "LPL,PLATE_FIXED,3,False,,False,,False,".
                string m_MAddress =
                    
                        CommonDataClass
                        + ",PLATE_FIXED"
                           + "," + alMODBUSTEL[0] + ""
                           + "," + VendorAsaSPAParameter.ToString()
                           + "," + Vendor.ToString()
                           + "," + SoftwareRevisionAsaSPAParameter.ToString()
                           + "," + SoftwareRevision.ToString()
                           + "," + DescriptionAsaSPAParameter.ToString()
                           + "," + UserDescription.ToString();

                return m_MAddress;
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
