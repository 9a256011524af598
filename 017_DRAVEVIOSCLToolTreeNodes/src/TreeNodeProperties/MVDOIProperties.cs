/*
 * Holds the properties of an MV data object instance for a property grid: SPA address parts plus
 * SI unit, multiplier, number of decimals and minimum and maximum limits. Each setter stores its
 * value and then hands the recomputed ShortAddress to ShortAddressChanged when a handler is
 * attached. ShortAddress and ShortAddressMODBUS are rebuilt from the fields on every read, and
 * both carry the fixed DataType text MV_SIMPLE as their second field.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class MVDOIProperties : DOIProperties
    {
        const string _subType = "MV_LIMIT_CHECK";
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        /// <summary>
        /// Explicitly starts at NoUnit; the other fields start at zero or at the enum member whose
        /// value is zero.
        /// </summary>
        private SIUnit _siUnit = SIUnit.NoUnit;
        private Multiplier _multiplier;
        private int _numOfDec;
        private double _minLim;
        private double _maxLim;
        private DRAVEVIO.SCLTool.Utilities.SCLToolException _sclToolMsgBox = new DRAVEVIO.SCLTool.Utilities.SCLToolException();

        /// <summary>
        /// Fills the inherited state from an existing DOIProperties through SetBaseDOIProperties.
        /// </summary>
        public MVDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        [Category("Data Type")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string DataType
        {
            get
            {
                return "MV_SIMPLE";
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set
            {
                _channelNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set
            {
                _dataCategory = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }    
        [Category("Addresses")] [Browsable(true)]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set
            {
                _dataNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Miscelleneous")]
        [Browsable(true)]
        public SIUnit SIUnit
        {
            get { return _siUnit; }
            set
            {
                _siUnit = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Browsable(true)]
        [Category("Miscelleneous")]
        public Multiplier Multiplier
        {
            get { return _multiplier; }
            set
            {
                _multiplier = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Read-only in the grid but still settable from code, and a set raises ShortAddressChanged
        /// like the other properties.
        /// </summary>
        [Category("Miscelleneous")] [Browsable(true)] [ReadOnly(true)]
        public int NumOfDec
        {
            get { return _numOfDec; }
            set
            {
                _numOfDec = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Browsable(true)] [Category("Miscelleneous")]
        public double MinLim
        {
            get { return _minLim; }
            set
            {
                _minLim = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Miscelleneous")] [Browsable(true)]
        public double MaxLim
        {
            get { return _maxLim; }
            set
            {
                _maxLim = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Unit and multiplier are written as their numeric enum values, not names, and the
                // limits use the invariant culture so the decimal separator is always a point:
                // MinLim 2.5 and MaxLim 10 end the string with "2.5,10" even where the current
                // culture writes "2,5". The result has ten comma-separated fields.
                return CommonDataClass + "," + DataType + "," + SPAChannelNumber.ToString() + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPADataCategory) + "," +
                       SPADataNumber.ToString() + "," + ((int)SIUnit).ToString() + "," +
                       ((int)Multiplier).ToString() + "," + NumOfDec.ToString() + "," + MinLim.ToString(CultureInfo.InvariantCulture) +
                       "," + MaxLim.ToString(CultureInfo.InvariantCulture);
            }
        }
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Same layout as ShortAddress except that channel, category and number are
                // replaced by the first alMODBUSTEL entry and a fixed "1", giving nine fields.
                return CommonDataClass + "," + DataType + "," + alMODBUSTEL[0] + "," + "1" + "," +
                    ((int)SIUnit).ToString() + "," + ((int)Multiplier).ToString() + "," + NumOfDec.ToString()
                    + "," + MinLim.ToString(CultureInfo.InvariantCulture) + "," + MaxLim.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
