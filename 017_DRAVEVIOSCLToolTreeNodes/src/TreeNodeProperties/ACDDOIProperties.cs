/*
 * Holds the SPA address settings of an ACD data object for editing in a property grid. They
 * consist of a data type, five address groups (general, phases A, B and C, and neutral), each with
 * a channel, data category, data number and off and on event codes, plus two direction strings.
 * Every address setter stores its value and then passes the rebuilt ShortAddress to the inherited
 * ShortAddressChanged callback when one is attached. ShortAddress and ShortAddressMODBUS are
 * rebuilt from the fields on every read and are hidden from the grid.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class ACDDOIProperties : DOIProperties
    {
        private const string _subType = "BIT_WITH_SPA_EVENT";

        /// <summary>
        /// The inherited part comes from an existing DOIProperties. The fields of this class start
        /// at their defaults: 0 for numbers, InputData (the zero value) for categories, and empty
        /// strings.
        /// </summary>
        public ACDDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        private string _dataType = string.Empty;
        /// <summary>
        /// Shown read-only in the grid. Its setter raises no ShortAddressChanged, even though
        /// DataType is field 1 of ShortAddress.
        /// </summary>
        [ReadOnly(true), Category("Data Type"), Browsable(true)]
        public string DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }

        #region General properties

        /// <summary>
        /// This is field 2 of ShortAddress and field 3 of ShortAddressMODBUS. Like every address
        /// setter here, it checks for null before calling ShortAddressChanged to avoid a
        /// NullReferenceException when no one is listening. It also notifies even when the value is
        /// unchanged.
        /// </summary>
        private int _generalChannelNumber;
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPAChannelNumber
        {
            get
            {
                return _generalChannelNumber;
            }
            set
            {
                _generalChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 3 of ShortAddress, written as text through ConvertEnumTypes. No data
        /// category appears in ShortAddressMODBUS.
        /// </summary>
        private DOTypeDataCategory _generalDataCategory;
        [Category("General Addresses"), Browsable(true)]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get
            {
                return _generalDataCategory;
            }
            set
            {
                _generalDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 4 of ShortAddress. No data number appears in ShortAddressMODBUS.
        /// </summary>
        private int _generalDataNumber;
        [Browsable(true), Category("General Addresses")]
        public int GeneralSPADataNumber
        {
            get
            {
                return _generalDataNumber;
            }
            set
            {
                _generalDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 5 of ShortAddress and field 5 of ShortAddressMODBUS. In MODBUS the off
        /// code comes after the on code.
        /// </summary>
        private int _generalOffEvent;
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPAOffEventCode
        {
            get
            {
                return _generalOffEvent;
            }
            set
            {
                _generalOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 6 of ShortAddress and field 4 of ShortAddressMODBUS.
        /// </summary>
        private int _generalOnEvent;
        [Browsable(true), Category("General Addresses")]
        public int GeneralSPAOnEventCode
        {
            get
            {
                return _generalOnEvent;
            }
            set
            {
                _generalOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        #endregion

        #region Phase A properties
        /// <summary>
        /// This is field 7 of ShortAddress and field 7 of ShortAddressMODBUS. Each group is shifted
        /// by five places in ShortAddress and by four in ShortAddressMODBUS.
        /// </summary>
        private int _phaseAChannelNumber;
        [Browsable(true), Category("Phase A Addresses")]
        public int PhaseASPAChannelNumber
        {
            get
            {
                return _phaseAChannelNumber;
            }
            set
            {
                _phaseAChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 8 of ShortAddress.
        /// </summary>
        private DOTypeDataCategory _phaseADataCategory;
        [Browsable(true), Category("Phase A Addresses")]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get
            {
                return _phaseADataCategory;
            }
            set
            {
                _phaseADataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 9 of ShortAddress.
        /// </summary>
        private int _phaseADataNumber;
        [Browsable(true), Category("Phase A Addresses")]
        public int PhaseASPADataNumber
        {
            get
            {
                return _phaseADataNumber;
            }
            set
            {
                _phaseADataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 10 of ShortAddress and field 9 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseAOffEvent;
        [Browsable(true), Category("Phase A Addresses")]
        public int PhaseASPAOffEventCode
        {
            get
            {
                return _phaseAOffEvent;
            }
            set
            {
                _phaseAOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 11 of ShortAddress and field 8 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseAOnEvent;
        [Browsable(true), Category("Phase A Addresses")]
        public int PhaseASPAOnEventCode
        {
            get
            {
                return _phaseAOnEvent;
            }
            set
            {
                _phaseAOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        #endregion

        #region Phase B properties
        /// <summary>
        /// This is field 12 of ShortAddress and field 11 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseBChannelNumber;
        [Browsable(true), Category("Phase B Addresses")]
        public int PhaseBSPAChannelNumber
        {
            get
            {
                return _phaseBChannelNumber;
            }
            set
            {
                _phaseBChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 13 of ShortAddress.
        /// </summary>
        private DOTypeDataCategory _phaseBDataCategory;
        [Browsable(true), Category("Phase B Addresses")]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get
            {
                return _phaseBDataCategory;
            }
            set
            {
                _phaseBDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 14 of ShortAddress.
        /// </summary>
        private int _phaseBDataNumber;
        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPADataNumber
        {
            get
            {
                return _phaseBDataNumber;
            }
            set
            {
                _phaseBDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 15 of ShortAddress and field 13 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseBOffEvent;
        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPAOffEventCode
        {
            get
            {
                return _phaseBOffEvent;
            }
            set
            {
                _phaseBOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 16 of ShortAddress and field 12 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseBOnEvent;
        [Browsable(true), Category("Phase B Addresses")]
        public int PhaseBSPAOnEventCode
        {
            get
            {
                return _phaseBOnEvent;
            }
            set
            {
                _phaseBOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        #endregion

        #region Phase C properties
        /// <summary>
        /// This is field 17 of ShortAddress and field 15 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseCChannelNumber;
        [Browsable(true), Category("Phase C Addresses")]
        public int PhaseCSPAChannelNumber
        {
            get
            {
                return _phaseCChannelNumber;
            }
            set
            {
                _phaseCChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 18 of ShortAddress.
        /// </summary>
        private DOTypeDataCategory _phaseCDataCategory;
        [Browsable(true), Category("Phase C Addresses")]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get
            {
                return _phaseCDataCategory;
            }
            set
            {
                _phaseCDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 19 of ShortAddress.
        /// </summary>
        private int _phaseCDataNumber;
        [Category("Phase C Addresses"), Browsable(true)]
        public int PhaseCSPADataNumber
        {
            get
            {
                return _phaseCDataNumber;
            }
            set
            {
                _phaseCDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 20 of ShortAddress and field 17 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseCOffEvent;
        [Browsable(true), Category("Phase C Addresses")]
        public int PhaseCSPAOffEventCode
        {
            get
            {
                return _phaseCOffEvent;
            }
            set
            {
                _phaseCOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        /// <summary>
        /// This is field 21 of ShortAddress and field 16 of ShortAddressMODBUS.
        /// </summary>
        private int _phaseCOnEvent;
        [Browsable(true), Category("Phase C Addresses")]
        public int PhaseCSPAOnEventCode
        {
            get
            {
                return _phaseCOnEvent;
            }
            set
            {
                _phaseCOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }
        #endregion

        #region Neutral properties

        /// <summary>
        /// This is field 22 of ShortAddress and field 19 of ShortAddressMODBUS, which is that
        /// string's last group.
        /// </summary>
        private int _neutralChannelNumber;
        [Browsable(true), Category("Neutral Addresses")]
        public int NeutralSPAChannelNumber
        {
            get
            {
                return _neutralChannelNumber;
            }
            set
            {
                _neutralChannelNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 23 of ShortAddress.
        /// </summary>
        private DOTypeDataCategory _neutralDataCategory;
        [Category("Neutral Addresses"), Browsable(true)]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get
            {
                return _neutralDataCategory;
            }
            set
            {
                _neutralDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 24 of ShortAddress.
        /// </summary>
        private int _neutralDataNumber;
        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPADataNumber
        {
            get
            {
                return _neutralDataNumber;
            }
            set
            {
                _neutralDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 25 of ShortAddress and field 21 of ShortAddressMODBUS, its final field.
        /// </summary>
        private int _neutralOffEvent;
        [Browsable(true), Category("Neutral Addresses")]
        public int NeutralSPAOffEventCode
        {
            get
            {
                return _neutralOffEvent;
            }
            set
            {
                _neutralOffEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 26 of ShortAddress and field 20 of ShortAddressMODBUS.
        /// </summary>
        private int _neutralOnEvent;
        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPAOnEventCode
        {
            get
            {
                return _neutralOnEvent;
            }
            set
            {
                _neutralOnEvent = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        #endregion

        #region Direction properties

        /// <summary>
        /// This is the last field, 28, of ShortAddress. It is declared before
        /// SPAParameterForDirection but written after it, and it is absent from ShortAddressMODBUS.
        /// </summary>
        private string _bitNumber = string.Empty;
        [Category("Dicectional Addresses"), Browsable(true)]
        public string BitNumberForDirection
        {
            get
            {
                return _bitNumber;
            }
            set
            {
                _bitNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This is field 27 of ShortAddress, placed just before BitNumberForDirection.
        /// </summary>
        private string _SPAParameter = string.Empty;
        [Browsable(true), Category("Dicectional Addresses")]
        public string SPAParameterForDirection
        {
            get
            {
                return _SPAParameter;
            }
            set
            {
                _SPAParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        #endregion


        #region Overriden properties
        /// <summary>
        /// This string has 29 comma-joined fields with no escaping, so a comma inside a string
        /// field would shift every later position. With default values the string ends in "0,,"
        /// because both direction strings are empty.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                return CommonDataClass + "," +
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
                       NeutralSPAOnEventCode.ToString() + "," +
                       SPAParameterForDirection + "," +
                       BitNumberForDirection;
           }
        }

        /// <summary>
        /// This string has 22 fields. It starts with CommonDataClass and the literal subtype text,
        /// and each of the five groups is preceded by element 0 of the inherited alMODBUSTEL and
        /// gives channel, then on code, then off code.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                return CommonDataClass + ",BIT_WITH_SPA_EVENT," +
                       alMODBUSTEL[0] + "," +
                       GeneralSPAChannelNumber.ToString() + "," +
                       GeneralSPAOnEventCode.ToString() + "," +
                       GeneralSPAOffEventCode.ToString() + "," +
                       alMODBUSTEL[0] + "," +
                       PhaseASPAChannelNumber.ToString() + "," +
                       PhaseASPAOnEventCode.ToString() + "," +
                       PhaseASPAOffEventCode.ToString() + "," +
                       alMODBUSTEL[0] + "," +
                       PhaseBSPAChannelNumber.ToString() + "," +
                       PhaseBSPAOnEventCode.ToString() + "," +
                       PhaseBSPAOffEventCode.ToString() + "," +
                       alMODBUSTEL[0] + "," +
                       PhaseCSPAChannelNumber.ToString() + "," +
                       PhaseCSPAOnEventCode.ToString() + "," +
                       PhaseCSPAOffEventCode.ToString() + "," +
                       alMODBUSTEL[0] + "," +
                       NeutralSPAChannelNumber.ToString() + "," +
                       NeutralSPAOnEventCode.ToString() + "," +
                       NeutralSPAOffEventCode.ToString();
            }
        }
        #endregion
    }
}
