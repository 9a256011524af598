/*
 * Holds the editable values of a DOI whose data type is the fixed "DEL_SIMPLE": three phase
 * address groups, AB, BC and CA, each made of a channel number, a data category and a data number,
 * plus SI unit, multiplier and two limits. Every setter stores its value and then raises
 * ShortAddressChanged with a freshly built ShortAddress, so subscribers always receive the string
 * after the edit. ShortAddress flattens all values into sixteen comma-separated fields.
 * ShortAddressMODBUS gives the same sequence with "DEL_FULL" inserted as the third field.
 */
using System;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// DEL Properties
    /// </summary>
    public class DELDOIProperties : DOIProperties
    {
        private const string _subType = "DEL_FULL";
        /// <summary>
        /// Each phase group starts with both ints at 0 and its category at the enum's zero value,
        /// and these values appear in the address strings until the user edits them.
        /// </summary>
        private int _phaseABChannelNumber = 0;
        private DOTypeDataCategory _phaseABDataCategory;
        private int _phaseABDataNumber = 0;
        private int _phaseBCChannelNumber = 0;
        private DOTypeDataCategory _phaseBCDataCategory;
        private int _phaseBCDataNumber = 0;
        private int _phaseCAChannelNumber = 0;
        private DOTypeDataCategory _phaseCADataCategory;
        private int _phaseCADataNumber = 0;
        private string _phaseScale = string.Empty;
        /// <summary>
        /// Written into both address strings as its integer enum value, not its name; _multiplier
        /// likewise starts at its enum's zero value.
        /// </summary>
        private SIUnit _siUnit = SIUnit.NoUnit;
        private Multiplier _multiplier;
        private long _minLim = 0;
        private long _maxLim = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doiProperties"></param>
        public DELDOIProperties(DOIProperties doiProperties)
        {
            // The given object goes to SetBaseDOIProperties, while the phase, unit and limit
            // fields declared here keep their defaults.
            base.SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// PhaseAB ChannelNumber for SPA
        /// </summary>
        [Browsable(true), Category("Phase AB Addresses")]
        public int PhaseASPAChannelNumber
        {
            // The AB channel number, despite the "PhaseA" name, becomes the third field of
            // ShortAddress.
            get { return _phaseABChannelNumber; }
            set
            {
                _phaseABChannelNumber = value;
                // The value is stored before the raise, so the handler receives a string that
                // already contains it; with no subscriber, the set only stores.
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PHaseAB for SPA
        /// </summary>
        [Category("Phase AB Addresses"), Browsable(true)]
        public DOTypeDataCategory PhaseABSPADataCategory
        {
            // Converted to text by ConvertEnumTypes.GetStringFromDOTypeDataCategory as the fourth
            // field of ShortAddress.
            get { return _phaseABDataCategory; }
            set
            {
                _phaseABDataCategory = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PhaseAB DataNumber for SPa
        /// </summary>
        [Browsable(true), Category("Phase AB Addresses")]
        public int PhaseASPABDataNumber
        {
            // The AB data number, the fifth field.
            get { return _phaseABDataNumber; }
            set
            {
                _phaseABDataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PhaseBC ChannelNumber for SPA
        /// </summary>
        [Browsable(true), Category("Phase BC Addresses")]
        public int PhaseBCSPAChannelNumber
        {
            // The BC channel, category and data number fill the sixth to eighth fields.
            get { return _phaseBCChannelNumber; }
            set
            {
                _phaseBCChannelNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PHaseBC for SPA
        /// </summary>
        [Browsable(true), Category("Phase BC Addresses")]
        public DOTypeDataCategory PhaseBCSPADataCategory
        {
            get { return _phaseBCDataCategory; }
            set
            {
                _phaseBCDataCategory = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PhaseBC DataNumber for SPa
        /// </summary>
        [Browsable(true), Category("Phase BC Addresses")]
        public int PhaseBCSPADataNumber
        {
            get { return _phaseBCDataNumber; }
            set
            {
                _phaseBCDataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PhaseCA ChannelNumber for SPA
        /// </summary>
        [Browsable(true), Category("Phase CA Addresses")]
        public int PhaseCASPAChannelNumber
        {
            // The CA channel, category and data number fill the ninth to eleventh fields.
            get { return _phaseCAChannelNumber; }
            set
            {
                _phaseCAChannelNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PHaseCA for SPA
        /// </summary>
        [Browsable(true), Category("Phase CA Addresses")]
        public DOTypeDataCategory PhaseCASPADataCategory
        {
            get { return _phaseCADataCategory; }
            set
            {
                _phaseCADataCategory = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// PhaseCA DataNumber for SPa
        /// </summary>
        [Browsable(true), Category("Phase CA Addresses")]
        public int PhaseCASPADataNumber
        {
            get { return _phaseCADataNumber; }
            set
            {
                _phaseCADataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Data Type
        /// </summary>
        [Browsable(true), Category("Data Type"), ReadOnly(true)]
        public string DataType
        {
            // A constant with no setter, so it raises no event; it is the second field of both
            // address strings.
            get { return "DEL_SIMPLE"; }
        }

        /// <summary>
        /// SI Unit
        /// </summary>
        [Browsable(true), Category("Miscelleneous")]
        public SIUnit SIUnit
        {
            // Cast to int for the twelfth field.
            get { return _siUnit; }
            set
            {
                _siUnit = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Multiplier
        /// </summary>
        [Browsable(true), Category("Miscelleneous")]
        public Multiplier Multiplier
        {
            // Cast to int for the thirteenth field.
            get { return _multiplier; }
            set
            {
                _multiplier = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// NumOfDec shall be removed in the future. Readonly for now to show the user how many decimals will be displayed but 
        /// the scaling from SPA true value to IEC 61850 needs to be redone.
        /// </summary>
        [Browsable(true), Category("Miscelleneous"), ReadOnly(true)]
        public int NumOfDec
        {
            // A constant with no setter, so the fourteenth field is always "0".
            get { return 0; }
        }

        /// <summary>
        /// Min limit if 0 is given no reporting will be done.
        /// </summary>
        [Browsable(true), Category("Miscelleneous")]
        public long MinLim
        {
            // The fifteenth field, written as plain long digits.
            get { return _minLim; }
            set
            {
                _minLim = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Max limit if 0 is given default value will be used.
        /// </summary>
        [Browsable(true), Category("Miscelleneous")]
        public long MaxLim
        {
            // The sixteenth and last field.
            get { return _maxLim; }
            set
            {
                _maxLim = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// ShortAddressSPA property
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Joins the values in a fixed order: CommonDataClass, DataType, the AB, BC and CA
                // triples, unit, multiplier, NumOfDec, MinLim and MaxLim. For example, AB channel
                // 3 and AB data number 12 give "3" in the third field and "12" in the fifth, with
                // the category text between them. Fields are positional, so any reordering here
                // changes what each position means for readers of the string.
                string retString = CommonDataClass + "," +
                                    DataType + "," +
                                    PhaseASPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseABSPADataCategory) + "," +
                                    PhaseASPABDataNumber + "," +
                                    PhaseBCSPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBCSPADataCategory) + "," +
                                    PhaseBCSPADataNumber + "," +
                                    PhaseCASPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCASPADataCategory) + "," +
                                    PhaseCASPADataNumber + "," +
                                    (int)this.SIUnit + "," +
                                    (int)this.Multiplier + "," +
                                    NumOfDec + "," +
                                    MinLim + "," +
                                    MaxLim;
                return retString;
            }
        }

        /// <summary>
        /// ShortAddressMODBUS property.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Uses the same order as ShortAddress with "DEL_FULL" added after DataType, which
                // gives seventeen fields. No setter raises an event with this string.
                string retString = CommonDataClass + "," + DataType + "," + "DEL_FULL" + "," +
                                    PhaseASPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseABSPADataCategory) + "," +
                                    PhaseASPABDataNumber + "," +
                                    PhaseBCSPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBCSPADataCategory) + "," +
                                    PhaseBCSPADataNumber + "," +
                                    PhaseCASPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCASPADataCategory) + "," +
                                    PhaseCASPADataNumber + "," +
                                    (int)this.SIUnit + "," +
                                    (int)this.Multiplier + "," +
                                    NumOfDec + "," +
                                    MinLim + "," +
                                    MaxLim;
                return retString;
            }
        }

    }
}
