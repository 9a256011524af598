/*
 * Holds the editable settings for one WYE data object, shown in a property grid grouped by
 * category. These are a channel, data category and data number for each of phases A, B and C and
 * for the neutral, plus unit, multiplier and limit values. Every accepted change raises
 * ShortAddressChanged with the recomputed ShortAddress. That string packs all values into 24
 * comma-separated fields, and ShortAddressMODBUS builds a 28-field variant from alMODBUSTEL
 * entries instead. The public IsPropertyBagChange flag sets how the address setters behave. While
 * it is false they store values silently. While it is true, as it is initially, they accept edits
 * only for the simple WYE data types.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using System.ComponentModel;
using System.Drawing.Design;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class WYEDOIProperties : DOIProperties
    {
        private const string _subType = "WYE_FULL";

        /// <summary>
        /// Starts empty, so while IsPropertyBagChange is true all address edits are ignored until
        /// DataType is set to one of the simple WYE values.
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
        /// Both unit settings start as NoUnit. The multipliers and limits start at their type
        /// defaults, so the limits begin at 0.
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
        /// Copies the shared base settings from the given object via SetBaseDOIProperties; every
        /// WYE-specific value starts at its field default.
        /// </summary>
        public WYEDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        [Category("Phase A Addresses")]
        [Browsable(true)]
        public int PhaseASPAChannelNumber
        {
            get
            {
                return _phaseAChannelNumber;
            }
            set
            {
                // When IsPropertyBagChange is false the value is stored and no change event is
                // raised. Stored data therefore needs the flag cleared before it is assigned, or
                // it runs into the data-type check below.
                if (!IsPropertyBagChange)
                {
                    _phaseAChannelNumber = value;
                    return;
                }
                // Edits are accepted only when DataType begins with "WYE_simple_U" or
                // "WYE_simple_I" or equals "WYE_simple". For any other value, including the
                // initial empty string, the assignment is dropped without an error or an event.
                if (_dataType.StartsWith("WYE_simple_U") || _dataType.StartsWith("WYE_simple_I") || _dataType == "WYE_simple")
                {
                    _phaseAChannelNumber = value;
                    // With no subscriber attached the event is skipped; otherwise it receives the
                    // full ShortAddress text, rebuilt after the new value is stored.
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same two-mode rule as the channel setter: silent store when the flag is false,
        /// otherwise only for the simple WYE data types, followed by the change event.
        /// </summary>
        [Browsable(true)]
        [Category("Phase A Addresses")]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get
            {
                return _phaseADataCategory;
            }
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase A data number follows the same flag and data-type rule; its value becomes field 4
        /// of ShortAddress.
        /// </summary>
        [Category("Phase A Addresses")]
        [Browsable(true)]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase B channel, field 5 of ShortAddress, follows the same flag and data-type rule as
        /// phase A.
        /// </summary>
        [Category("Phase B Addresses")]
        [Browsable(true)]
        public int PhaseBSPAChannelNumber
        {
            get
            {
                return _phaseBChannelNumber;
            }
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase B data category, field 6, is written to ShortAddress as text through
        /// ConvertEnumTypes rather than as a number.
        /// </summary>
        [Category("Phase B Addresses")]
        [Browsable(true)]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase B data number, field 7, follows the same flag and data-type rule.
        /// </summary>
        [Category("Phase B Addresses")]
        [Browsable(true)]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase C channel, field 8 of ShortAddress, follows the same flag and data-type rule.
        /// </summary>
        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPAChannelNumber
        {
            get
            {
                return _phaseCChannelNumber;
            }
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase C data category, field 9, is also converted to text for ShortAddress.
        /// </summary>
        [Category("Phase C Addresses")]
        [Browsable(true)]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Phase C data number, field 10, follows the same flag and data-type rule.
        /// </summary>
        [Category("Phase C Addresses")]
        [Browsable(true)]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Neutral channel, field 11 of ShortAddress, follows the same flag and data-type rule as
        /// the phases.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
        public int NeutralSPAChannelNumber
        {
            get
            {
                return _neutralChannelNumber;
            }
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Neutral data category, field 12, is converted to text like the phase categories.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Neutral data number, field 13, is the last address field before the unit and limit
        /// fields begin.
        /// </summary>
        [Browsable(true)]
        [Category("Neutral Addresses")]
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
                    if (ShortAddressChanged != null)
                    {
                        ShortAddressChanged(ShortAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Read-only in the grid, but code can still assign it. The setter ignores
        /// IsPropertyBagChange, always stores the value and always raises the event, and the stored
        /// value decides whether the address setters accept edits.
        /// </summary>
        [Category("Data Type")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// The unit and multiplier setters store every value whatever the flag and data type, and
        /// raise the change event. Their enum values go into ShortAddress as integers.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(true)]
        public SIUnit PhaseSIUnit
        {
            get
            {
                return _phaseSIUnit;
            }
            set
            {
                _phaseSIUnit = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        public Multiplier PhaseMultiplier
        {
            get
            {
                return _phaseMultilier;
            }
            set
            {
                _phaseMultilier = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// Fixed at 0 and read-only, so field 16 of both address strings is always 0.
        /// </summary>
        [ReadOnly(true)]
        [Category("Miscelleneous")]
        [Browsable(true)]
        public int PhaseNumOfDec => 0;

        /// <summary>
        /// The limits are stored as typed, with no check that the minimum stays below the maximum,
        /// and raise the change event.
        /// </summary>
        [Browsable(true)]
        [Category("Miscelleneous")]
        public long PhaseMinLim
        {
            get
            {
                return _phaseMinLim;
            }
            set
            {
                _phaseMinLim = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        public long PhaseMaxLim
        {
            get
            {
                return _phaseMaxLim;
            }
            set
            {
                _phaseMaxLim = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// Neutral unit, field 17, is written as the enum's integer value.
        /// </summary>
        [Browsable(true)]
        [Category("Miscelleneous")]
        public SIUnit NeuSIUnit
        {
            get
            {
                return _neuUnit;
            }
            set
            {
                _neuUnit = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// Neutral multiplier, field 18, is written as an integer too.
        /// </summary>
        [Browsable(true)]
        [Category("Miscelleneous")]
        public Multiplier NeuMultiplier
        {
            get
            {
                return _neuMultilier;
            }
            set
            {
                _neuMultilier = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// Fixed at 0, like PhaseNumOfDec; it is field 19.
        /// </summary>
        [ReadOnly(true)]
        [Category("Miscelleneous")]
        [Browsable(true)]
        public int NeuNumOfDec => 0;

        /// <summary>
        /// Neutral limits fill fields 22 and 23, the last two of the string.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(true)]
        public long NeuMinLim
        {
            get
            {
                return _neuMinLim;
            }
            set
            {
                _neuMinLim = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        [Browsable(true)]
        [Category("Miscelleneous")]
        public long NeuMaxLim
        {
            get
            {
                return _neuMaxLim;
            }
            set
            {
                _neuMaxLim = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// The 24 fields, in order, are class, data type, then channel, category and number for A,
        /// B, C and neutral (fields 2 to 13), then phase unit, multiplier and decimals, neutral
        /// unit, multiplier and decimals, then phase min and max and neutral min and max.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress => CommonDataClass + "," + DataType + "," + PhaseASPAChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseASPADataCategory) + "," + PhaseASPADataNumber + "," + PhaseBSPAChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBSPADataCategory) + "," + PhaseBSPADataNumber + "," + PhaseCSPAChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCSPADataCategory) + "," + PhaseCSPADataNumber + "," + NeutralSPAChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(NeutralSPADataCategory) + "," + NeutralSPADataNumber + "," + (int)PhaseSIUnit + "," + (int)PhaseMultiplier + "," + PhaseNumOfDec + "," + (int)NeuSIUnit + "," + (int)NeuMultiplier + "," + NeuNumOfDec + "," + PhaseMinLim + "," + PhaseMaxLim + "," + NeuMinLim + "," + NeuMaxLim;

        /// <summary>
        /// Replaces the four address triples with alMODBUSTEL entries 0 to 3, each followed by the
        /// fixed values 1, 0, 1. This gives 2 + 4×4 + 10 = 28 fields, and the collection must hold
        /// at least four entries. The phase and neutral address properties are not used here.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS => CommonDataClass + "," + DataType + "," + alMODBUSTEL[0] + "," + 1 + ",0," + 1 + "," + alMODBUSTEL[1] + "," + 1 + ",0," + 1 + "," + alMODBUSTEL[2] + "," + 1 + ",0," + 1 + "," + alMODBUSTEL[3] + "," + 1 + ",0," + 1 + "," + (int)PhaseSIUnit + "," + (int)PhaseMultiplier + "," + PhaseNumOfDec + "," + (int)NeuSIUnit + "," + (int)NeuMultiplier + "," + NeuNumOfDec + "," + PhaseMinLim + "," + PhaseMaxLim + "," + NeuMinLim + "," + NeuMaxLim;

        /// <summary>
        /// Public field that starts true, which puts the address setters into grid-edit mode;
        /// setting it false makes them store values without checks or events.
        /// </summary>
        public bool IsPropertyBagChange = true;
    }
}
