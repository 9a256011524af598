/*
 * Holds the address settings of an ACT data object instance for display in a property grid, on top
 * of what it inherits from DOIProperties. The constructor passes an existing DOIProperties to the
 * inherited SetBaseDOIProperties, and the ACT values are filled in afterwards through the public
 * setters. Twenty-five address fields fall into five groups (general, phase A, B, C and neutral),
 * each holding a channel number, a data category, a data number and off and on event codes. Every
 * property carries System.ComponentModel attributes that show it in the grid, under its group's
 * category, as read-only.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// Class representing the properties of a data object instance of common data class ACT.
    /// </summary>
    public class ACTDOIProperties : DOIProperties
    {
        #region Fields

        /// <summary>
        /// Starts empty rather than null, so DataType returns a string even if no caller ever sets
        /// it.
        /// </summary>
        private string _dataType = string.Empty;

        /// <summary>
        /// General group: the ints start at zero and the category at the default value of
        /// DOTypeDataCategory, so an address that was never set looks the same as one explicitly
        /// set to zero.
        /// </summary>
        private int _generalChannelNumber;
        private DOTypeDataCategory _generalDataCategory;
        private int _generalDataNumber;
        private int _generalOffEvent;
        private int _generalOnEvent;

        /// <summary>
        /// Phase A group, holding the same five kinds of value as the general group, with the same
        /// zero defaults.
        /// </summary>
        private int _phaseAChannelNumber;
        private DOTypeDataCategory _phaseADataCategory;
        private int _phaseADataNumber;
        private int _phaseAOffEvent;
        private int _phaseAOnEvent;

        /// <summary>
        /// Phase B group; nothing in this class checks that its numbers differ from those of the
        /// other groups.
        /// </summary>
        private int _phaseBChannelNumber;
        private DOTypeDataCategory _phaseBDataCategory;
        private int _phaseBDataNumber;
        private int _phaseBOffEvent;
        private int _phaseBOnEvent;

        /// <summary>
        /// Phase C group, laid out like phases A and B.
        /// </summary>
        private int _phaseCChannelNumber;
        private DOTypeDataCategory _phaseCDataCategory;
        private int _phaseCDataNumber;
        private int _phaseCOffEvent;
        private int _phaseCOnEvent;

        /// <summary>
        /// Neutral group, the fifth and last set of five address values.
        /// </summary>
        private int _neutralChannelNumber;
        private DOTypeDataCategory _neutralDataCategory;
        private int _neutralDataNumber;
        private int _neutralOffEvent;
        private int _neutralOnEvent;
        #endregion

        #region Constructor

        /// <summary>
        /// Only the inherited part is set here, so a caller must assign DataType and the five
        /// address groups itself or they keep their defaults.
        /// </summary>
        public ACTDOIProperties(DOIProperties doiProperties)
        {
            // This constructor does not check doiProperties for null; what happens then is left to
            // SetBaseDOIProperties.
            SetBaseDOIProperties(doiProperties);
        }
        #endregion

        #region Properties

        /// <summary>
        /// ReadOnly(true) only stops editing in a property grid; the public setter still lets code
        /// change the value, and the class offers no other way to assign it.
        /// </summary>
        [Browsable(true)]
        [Category("Data Type")]
        [ReadOnly(true)]
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        #region General Properties

        /// <summary>
        /// The category string groups entries in the grid, so the five properties that share
        /// "General Addresses" appear together; a different spelling on one of them would put it in
        /// a group of its own.
        /// </summary>
        [Browsable(true)]
        [Category("General Addresses")]
        [ReadOnly(true)]
        public int GeneralSPAChannelNumber
        {
            get { return _generalChannelNumber; }
            set { _generalChannelNumber = value; }
        }

        /// <summary>
        /// Typed as the enum DOTypeDataCategory, so the grid shows a member name rather than a bare
        /// number.
        /// </summary>
        [Browsable(true)]
        [Category("General Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get { return _generalDataCategory; }
            // The setter stores any value without checking it, including an integer cast to the
            // enum that matches no defined member.
            set
            {
                _generalDataCategory = value;
            }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        [ReadOnly(true)]
        public int GeneralSPADataNumber
        {
            get { return _generalDataNumber; }
            set { _generalDataNumber = value; }
        }

        /// <summary>
        /// Off and on event codes are plain ints with no range check, so negative values are stored
        /// as given.
        /// </summary>
        [Browsable(true)]
        [Category("General Addresses")]
        [ReadOnly(true)]
        public int GeneralSPAOffEventCode
        {
            get { return _generalOffEvent; }
            set { _generalOffEvent = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        [ReadOnly(true)]
        public int GeneralSPAOnEventCode
        {
            get { return _generalOnEvent; }
            set { _generalOnEvent = value; }
        }
        #endregion
        #region Phase A Properties

        /// <summary>
        /// Phase A repeats the general group property by property; a change to one group's
        /// attributes or types needs repeating in the other four to keep the grid layout uniform.
        /// </summary>
        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public int PhaseASPAChannelNumber
        {
            get { return _phaseAChannelNumber; }
            set { _phaseAChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get { return _phaseADataCategory; }
            set
            {
                _phaseADataCategory = value;
            }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public int PhaseASPADataNumber
        {
            get { return _phaseADataNumber; }
            set { _phaseADataNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public int PhaseASPAOffEventCode
        {
            get { return _phaseAOffEvent; }
            set { _phaseAOffEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public int PhaseASPAOnEventCode
        {
            get { return _phaseAOnEvent; }
            set { _phaseAOnEvent = value; }
        }
        #endregion
        #region Phase B Properties

        /// <summary>
        /// Phase B properties follow the same pattern, shown under "Phase B Addresses".
        /// </summary>
        [Browsable(true)]
        [Category("Phase B Addresses")]
        [ReadOnly(true)]
        public int PhaseBSPAChannelNumber
        {
            get { return _phaseBChannelNumber; }
            set { _phaseBChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get { return _phaseBDataCategory; }
            set
            {
                _phaseBDataCategory = value;
            }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        [ReadOnly(true)]
        public int PhaseBSPADataNumber
        {
            get { return _phaseBDataNumber; }
            set { _phaseBDataNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        [ReadOnly(true)]
        public int PhaseBSPAOffEventCode
        {
            get { return _phaseBOffEvent; }
            set { _phaseBOffEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        [ReadOnly(true)]
        public int PhaseBSPAOnEventCode
        {
            get { return _phaseBOnEvent; }
            set { _phaseBOnEvent = value; }
        }
        #endregion

        #region Phase C Properties

        /// <summary>
        /// Phase C properties follow the same pattern, shown under "Phase C Addresses".
        /// </summary>
        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public int PhaseCSPAChannelNumber
        {
            get { return _phaseCChannelNumber; }
            set { _phaseCChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get { return _phaseCDataCategory; }
            set
            {
                _phaseCDataCategory = value;
            }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public int PhaseCSPADataNumber
        {
            get { return _phaseCDataNumber; }
            set { _phaseCDataNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public int PhaseCSPAOffEventCode
        {
            get { return _phaseCOffEvent; }
            set { _phaseCOffEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public int PhaseCSPAOnEventCode
        {
            get { return _phaseCOnEvent; }
            set { _phaseCOnEvent = value; }
        }
        #endregion
        #region Neutral Properties

        /// <summary>
        /// Neutral properties close the list under "Neutral Addresses", again with the channel
        /// number first.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPAChannelNumber
        {
            get { return _neutralChannelNumber; }
            set { _neutralChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get { return _neutralDataCategory; }
            set
            {
                _neutralDataCategory = value;
            }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPADataNumber
        {
            get { return _neutralDataNumber; }
            set { _neutralDataNumber = value; }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPAOffEventCode
        {
            get { return _neutralOffEvent; }
            set { _neutralOffEvent = value; }
        }

        /// <summary>
        /// Last of the twenty-six properties; like the others it only reads and writes its backing
        /// field, with no change notification, so a grid already showing this object will not
        /// refresh by itself when the value changes.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPAOnEventCode
        {
            get { return _neutralOnEvent; }
            set { _neutralOnEvent = value; }
        }
        #endregion
        #endregion
    }
}
