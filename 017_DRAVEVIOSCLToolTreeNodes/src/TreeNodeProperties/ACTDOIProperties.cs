/*
 * Holds the addressing values of an ACT data object instance and shows them in a property grid.
 * The values form five groups (general, phase A, B, C and neutral), each with a channel number, a
 * data category, a data number and off and on event codes. Each group setter stores its value and
 * then raises ShortAddressChanged with a freshly built ShortAddress, so listeners get a string
 * that already includes the change. Neither address string is cached: ShortAddress is a 27-field
 * comma-separated list and ShortAddressMODBUS is a 22-field list, and both are rebuilt from the
 * current fields on every read.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// Class representing the properties of a data object instance of common data class ACT.
    /// </summary>
    public class ACTDOIProperties : DOIProperties
    {
        #region Settings

        /// <summary>
        /// Written as the second field of ShortAddressMODBUS and nowhere else, so that string never
        /// carries DataType.
        /// </summary>
        private const string _subType = "BIT_WITH_SPA_EVENT";

        #endregion

        #region Fields

        /// <summary>
        /// Starts empty rather than null, so ShortAddress can be built before any type is set; it
        /// then holds an empty field, as in "&lt;class&gt;,,0,…".
        /// </summary>
        private string _dataType = string.Empty;

        /// <summary>
        /// Each of the five groups below uses the same five values in the same order. That order
        /// sets their place in ShortAddress, so a new group or value must be added to both address
        /// getters.
        /// </summary>
        private int _generalChannelNumber;
        private DOTypeDataCategory _generalDataCategory;
        private int _generalDataNumber;
        private int _generalOffEvent;
        private int _generalOnEvent;

        private int _phaseAChannelNumber;
        private DOTypeDataCategory _phaseADataCategory;
        private int _phaseADataNumber;
        private int _phaseAOffEvent;
        private int _phaseAOnEvent;

        private int _phaseBChannelNumber;
        private DOTypeDataCategory _phaseBDataCategory;
        private int _phaseBDataNumber;
        private int _phaseBOffEvent;
        private int _phaseBOnEvent;

        private int _phaseCChannelNumber;
        private DOTypeDataCategory _phaseCDataCategory;
        private int _phaseCDataNumber;
        private int _phaseCOffEvent;
        private int _phaseCOnEvent;

        private int _neutralChannelNumber;
        private DOTypeDataCategory _neutralDataCategory;
        private int _neutralDataNumber;
        private int _neutralOffEvent;
        private int _neutralOnEvent;

        #endregion

        #region Constructor

        /// <summary>
        /// The only constructor, so every instance starts from an existing DOIProperties. The group
        /// fields keep their defaults (0 and the first enum value) until set.
        /// </summary>
        public ACTDOIProperties(DOIProperties doiProperties)
        {
            // Uses the base-class helper so that inherited values such as CommonDataClass are in
            // place before either address string is read.
            SetBaseDOIProperties(doiProperties);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Marked read-only for the property grid, so only code can change it. Its setter does not
        /// raise ShortAddressChanged, even though ShortAddress includes DataType.
        /// </summary>
        [Browsable(true)]
        [Category("Data Type")]
        [ReadOnly(true)]
        public string DataType
        {
            get { return _dataType; }
            // No notification here: listeners see a new DataType only when a group setter or a
            // reader fetches ShortAddress again.
            set { _dataType = value; }
        }

        #region General Properties

        /// <summary>
        /// Category names the grid section. All five values of a group share one name, so they
        /// appear together.
        /// </summary>
        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAChannelNumber
        {
            get { return _generalChannelNumber; }
            // The null-conditional call skips notification when no handler is attached. No
            // old-versus-new check is made, so assigning the same value still raises the event.
            set { _generalChannelNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get { return _generalDataCategory; }
            // Written on separate lines but behaves like the other setters: store first, then
            // raise, so the event argument reflects the new category.
            set
            {
                _generalDataCategory = value;
                ShortAddressChanged?.Invoke(ShortAddress);
            }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPADataNumber
        {
            get { return _generalDataNumber; }
            set { _generalDataNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAOffEventCode
        {
            get { return _generalOffEvent; }
            set { _generalOffEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAOnEventCode
        {
            get { return _generalOnEvent; }
            set { _generalOnEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }
        #endregion
        #region Phase A Properties

        /// <summary>
        /// Phase A mirrors the general group field for field and fills positions 8 to 12 of
        /// ShortAddress.
        /// </summary>
        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAChannelNumber
        {
            get { return _phaseAChannelNumber; }
            set { _phaseAChannelNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get { return _phaseADataCategory; }
            set
            {
                _phaseADataCategory = value;
                ShortAddressChanged?.Invoke(ShortAddress);
            }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPADataNumber
        {
            get { return _phaseADataNumber; }
            set { _phaseADataNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAOffEventCode
        {
            get { return _phaseAOffEvent; }
            set { _phaseAOffEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAOnEventCode
        {
            get { return _phaseAOnEvent; }
            set { _phaseAOnEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }
        #endregion
        #region Phase B Properties

        /// <summary>
        /// Phase B fills positions 13 to 17 of ShortAddress and uses alMODBUSTEL[2] in the MODBUS
        /// string.
        /// </summary>
        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPAChannelNumber
        {
            get { return _phaseBChannelNumber; }
            set { _phaseBChannelNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get { return _phaseBDataCategory; }
            set
            {
                _phaseBDataCategory = value;
                ShortAddressChanged?.Invoke(ShortAddress);
            }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPADataNumber
        {
            get { return _phaseBDataNumber; }
            set { _phaseBDataNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPAOffEventCode
        {
            get { return _phaseBOffEvent; }
            set { _phaseBOffEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPAOnEventCode
        {
            get { return _phaseBOnEvent; }
            set { _phaseBOnEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }
        #endregion

        #region Phase C Properties

        /// <summary>
        /// Phase C fills positions 18 to 22 of ShortAddress and uses alMODBUSTEL[3] in the MODBUS
        /// string.
        /// </summary>
        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPAChannelNumber
        {
            get { return _phaseCChannelNumber; }
            set { _phaseCChannelNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get { return _phaseCDataCategory; }
            set
            {
                _phaseCDataCategory = value;
                ShortAddressChanged?.Invoke(ShortAddress);
            }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPADataNumber
        {
            get { return _phaseCDataNumber; }
            set { _phaseCDataNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPAOffEventCode
        {
            get { return _phaseCOffEvent; }
            set { _phaseCOffEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPAOnEventCode
        {
            get { return _phaseCOnEvent; }
            set { _phaseCOnEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }
        #endregion
        #region Neutral Properties

        /// <summary>
        /// Neutral is the last group: positions 23 to 27 of ShortAddress and alMODBUSTEL[4] in the
        /// MODBUS string.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
        public int NeutralSPAChannelNumber
        {
            get { return _neutralChannelNumber; }
            set { _neutralChannelNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get { return _neutralDataCategory; }
            set
            {
                _neutralDataCategory = value;
                ShortAddressChanged?.Invoke(ShortAddress);
            }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        public int NeutralSPADataNumber
        {
            get { return _neutralDataNumber; }
            set { _neutralDataNumber = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        public int NeutralSPAOffEventCode
        {
            get { return _neutralOffEvent; }
            set { _neutralOffEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        public int NeutralSPAOnEventCode
        {
            get { return _neutralOnEvent; }
            // Like every group setter, the new on event code goes out at once through
            // ShortAddressChanged.
            set { _neutralOnEvent = value; ShortAddressChanged?.Invoke(ShortAddress); }
        }
        #endregion

        /// <summary>
        /// Hidden from the grid because it is derived. It overrides the base property, so callers
        /// that hold the base type get this ACT layout.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // The string is CommonDataClass, then DataType, then per group: channel, category
                // text, data number, off code, on code. That is 2 + 5×5 = 27 comma-separated
                // fields. For example, a general group with channel 3, number 12, off 10 and on 11
                // gives "…,3,<category>,12,10,11,…". Categories go through ConvertEnumTypes rather
                // than the enum's own name.
                string address = CommonDataClass + "," +
                                 DataType + "," +
                                 GeneralSPAChannelNumber.ToString() + "," +
                                 ConvertEnumTypes.GetStringFromDOTypeDataCategory(GeneralSPADataCategory) + "," +
                                 GeneralSPADataNumber.ToString() + "," +
                                 GeneralSPAOffEventCode.ToString() + "," +
                                 GeneralSPAOnEventCode.ToString() + "," +
                                 PhaseASPAChannelNumber.ToString() + "," +
                                 ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseASPADataCategory) + "," +
                                 PhaseASPADataNumber.ToString() + "," +
                                 PhaseASPAOffEventCode.ToString() + "," +
                                 PhaseASPAOnEventCode.ToString() + "," +
                                 PhaseBSPAChannelNumber.ToString() + "," +
                                 ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBSPADataCategory) + "," +
                                 PhaseBSPADataNumber.ToString() + "," +
                                 PhaseBSPAOffEventCode.ToString() + "," +
                                 PhaseBSPAOnEventCode.ToString() + "," +
                                 PhaseCSPAChannelNumber.ToString() + "," +
                                 ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCSPADataCategory) + "," +
                                 PhaseCSPADataNumber.ToString() + "," +
                                 PhaseCSPAOffEventCode.ToString() + "," +
                                 PhaseCSPAOnEventCode.ToString() + "," +
                                 NeutralSPAChannelNumber.ToString() + "," +
                                 ConvertEnumTypes.GetStringFromDOTypeDataCategory(NeutralSPADataCategory) + "," +
                                 NeutralSPADataNumber.ToString() + "," +
                                 NeutralSPAOffEventCode.ToString() + "," +
                                 NeutralSPAOnEventCode.ToString();

                // No field is escaped, so a comma inside CommonDataClass or DataType would shift
                // every later field for anyone splitting on commas.
                return address;
            }
        }

        /// <summary>
        /// Also hidden and rebuilt on each read. It shares CommonDataClass with ShortAddress but
        /// not its layout, so the two strings must not be parsed the same way.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Per group this writes an alMODBUSTEL entry, the channel, the on code and then
                // the off code. That puts on before off, the reverse of ShortAddress, and leaves
                // out data category and data number, giving 2 + 5×4 = 22 fields. Indexes 0 to 4
                // are read directly, so alMODBUSTEL must hold at least five entries when this
                // getter runs.
                string address = CommonDataClass + "," + _subType + "," +
                           //format general
                             alMODBUSTEL[0] + "," +
                             GeneralSPAChannelNumber.ToString() + "," +
                             GeneralSPAOnEventCode.ToString() + "," +
                             GeneralSPAOffEventCode.ToString() + "," +
                           //format phaseA
                             alMODBUSTEL[1] + "," +
                             PhaseASPAChannelNumber.ToString() + "," +
                             PhaseASPAOnEventCode.ToString() + "," +
                             PhaseASPAOffEventCode.ToString() + "," +
                           //format phaseB
                             alMODBUSTEL[2] + "," +
                             PhaseBSPAChannelNumber.ToString() + "," +
                             PhaseBSPAOnEventCode.ToString() + "," +
                             PhaseBSPAOffEventCode.ToString() + "," +
                           //format phaseC
                             alMODBUSTEL[3] + "," +
                             PhaseCSPAChannelNumber.ToString() + "," +
                             PhaseCSPAOnEventCode.ToString() + "," +
                             PhaseCSPAOffEventCode.ToString() + "," +
                           //format neutral
                             alMODBUSTEL[4] + "," +
                             NeutralSPAChannelNumber.ToString() + "," +
                             NeutralSPAOnEventCode.ToString() + "," +
                             NeutralSPAOffEventCode.ToString();
                // Returned as built. Reading the property raises no event, unlike the setters.
                return address;
            }
        }



        #endregion
    }
}
