/*
 * Property object for a WYE data object instance. It copies the shared DOI values from a given
 * DOIProperties and adds SPA addresses for phases A, B, C and neutral, a data type string, and
 * unit, multiplier, decimal and limit details for phase and neutral values. The twelve address
 * setters are gated by the public field IsPropertyBagChange. While it is true, which is the
 * default, a value is stored only if DataType starts with "WYE_simple_U" or "WYE_simple_I" or
 * equals "WYE_simple"; otherwise it is dropped silently. Code filling in addresses must therefore
 * set DataType first or set IsPropertyBagChange to false.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using System.ComponentModel;
using System.Drawing.Design;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class WYEDOIProperties : DOIProperties
    {

        /// <summary>
        /// Starts empty, so while IsPropertyBagChange is left true, every address assignment is
        /// discarded until DataType is given a matching value.
        /// </summary>
        private string _dataType = string.Empty;

        private int _phaseAChannelNumber;

        private DOTypeDataCategory _phaseADataCategory;

        private int _phaseADataNumber;

        private int _phaseBChannelNumber;

        private DOTypeDataCategory _phaseBDataCategory;

        private int _phaseBDataNumber;

        private int _phaseCChannelNumber;

        private DOTypeDataCategory _phaseCDataCategory;

        private int _phaseCDataNumber;

        private int _neutralChannelNumber;

        private DOTypeDataCategory _neutralDataCategory;

        private int _neutralDataNumber;

        /// <summary>
        /// Units start as NoUnit, while the multiplier fields take their enum's default value.
        /// </summary>
        private SIUnit _phaseSIUnit = SIUnit.NoUnit;

        private Multiplier _phaseMultilier;

        private long _phaseMinLim;

        private long _phaseMaxLim;

        private SIUnit _neuUnit = SIUnit.NoUnit;

        private Multiplier _neuMultilier;

        private long _neuMinLim;

        private long _neuMaxLim;

        /// <summary>
        /// The IsPropertyBagChange initializer runs before this body, so the gate is already on
        /// when the constructor returns.
        /// </summary>
        public WYEDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        [Category("Phase A Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseASPAChannelNumber
        {
            get
            {
                return _phaseAChannelNumber;
            }
            // With the gate off, the value is stored unconditionally and the data type is not
            // consulted.
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseAChannelNumber = value;
                    return;
                }
                // For example, a DataType of "WYE_simple_I" or "WYE_simple" stores the value. A
                // DataType of "WYE" or an empty DataType keeps the old value and raises no error.
                // StartsWith with a string argument compares using the current culture, and a null
                // DataType throws here.
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseAChannelNumber = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get
            {
                return _phaseADataCategory;
            }
            // Same gate as PhaseASPAChannelNumber. The same three checks are repeated in each of
            // the twelve address setters, so changing the accepted data types means editing all
            // twelve.
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseADataCategory = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseADataCategory = value;
                }
            }
        }

        [Category("Phase A Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseASPADataNumber
        {
            get
            {
                return _phaseADataNumber;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseADataNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseADataNumber = value;
                }
            }
        }

        [Category("Phase B Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseBSPAChannelNumber
        {
            get
            {
                return _phaseBChannelNumber;
            }
            // The Phase B address setters apply the same gate. A dropped value leaves the field at
            // its previous value, which is 0 if it was never set.
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseBChannelNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseBChannelNumber = value;
                }
            }
        }

        [Category("Phase B Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get
            {
                return _phaseBDataCategory;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseBDataCategory = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseBDataCategory = value;
                }
            }
        }

        [Category("Phase B Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseBSPADataNumber
        {
            get
            {
                return _phaseBDataNumber;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseBDataNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseBDataNumber = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        [ReadOnly(true)]
        public int PhaseCSPAChannelNumber
        {
            get
            {
                return _phaseCChannelNumber;
            }
            // Phase C follows the same rule. If DataType changes between assignments, some phases
            // can end up updated and others not.
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseCChannelNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseCChannelNumber = value;
                }
            }
        }

        [Category("Phase C Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get
            {
                return _phaseCDataCategory;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseCDataCategory = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseCDataCategory = value;
                }
            }
        }

        [Category("Phase C Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseCSPADataNumber
        {
            get
            {
                return _phaseCDataNumber;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _phaseCDataNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseCDataNumber = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPAChannelNumber
        {
            get
            {
                return _neutralChannelNumber;
            }
            // Neutral addresses are gated the same way as the phase addresses.
            set
            {
                if (!IsPropertyBagChange)
                {
                    _neutralChannelNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _neutralChannelNumber = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get
            {
                return _neutralDataCategory;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _neutralDataCategory = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _neutralDataCategory = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Neutral Addresses")]
        [ReadOnly(true)]
        public int NeutralSPADataNumber
        {
            get
            {
                return _neutralDataNumber;
            }
            set
            {
                if (!IsPropertyBagChange)
                {
                    _neutralDataNumber = value;
                    return;
                }
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _neutralDataNumber = value;
                }
            }
        }

        [Category("Data Type")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string DataType
        {
            get
            {
                return _dataType;
            }
            // Changing DataType does not replay values that were rejected earlier; those are lost
            // and must be assigned again after the change.
            set
            {
                _dataType = value;
            }
        }

        /// <summary>
        /// The unit, multiplier and limit setters are not gated: they always store the value,
        /// whatever DataType or IsPropertyBagChange hold.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public SIUnit PhaseSIUnit
        {
            get
            {
                return _phaseSIUnit;
            }
            set
            {
                _phaseSIUnit = value;
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public Multiplier PhaseMultiplier
        {
            get
            {
                return _phaseMultilier;
            }
            set
            {
                _phaseMultilier = value;
            }
        }

        /// <summary>
        /// Always 0, with no setter and no backing field.
        /// </summary>
        [ReadOnly(true)]
        [Category("Miscelleneous")]
        [Browsable(true)]
        public int PhaseNumOfDec => 0;

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public long PhaseMinLim
        {
            get
            {
                return _phaseMinLim;
            }
            set
            {
                _phaseMinLim = value;
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public long PhaseMaxLim
        {
            get
            {
                return _phaseMaxLim;
            }
            set
            {
                _phaseMaxLim = value;
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public SIUnit NeuSIUnit
        {
            get
            {
                return _neuUnit;
            }
            set
            {
                _neuUnit = value;
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public Multiplier NeuMultiplier
        {
            get
            {
                return _neuMultilier;
            }
            set
            {
                _neuMultilier = value;
            }
        }

        [ReadOnly(true)]
        [Category("Miscelleneous")]
        [Browsable(true)]
        public int NeuNumOfDec => 0;

        /// <summary>
        /// Neutral limits, like the phase limits, start at 0, and no setter checks that the minimum
        /// stays at or below the maximum.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public long NeuMinLim
        {
            get
            {
                return _neuMinLim;
            }
            set
            {
                _neuMinLim = value;
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public long NeuMaxLim
        {
            get
            {
                return _neuMaxLim;
            }
            set
            {
                _neuMaxLim = value;
            }
        }

        /// <summary>
        /// A public field, not a property. Only the twelve address setters read it, so changing it
        /// has no effect on DataType, unit, multiplier or limit values.
        /// </summary>
        public bool IsPropertyBagChange = true;
    }
}
